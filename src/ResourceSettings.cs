/*
 * A named resource of a style set and the appearance it gives.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	internal class ResourceSettings
	{
		private string name;
		private Appearance appearance = new Appearance();

		internal ResourceSettings( string name )
		{
			this.name = name;
		}

		internal string Name
		{
			get
			{
				return this.name;
			}
		}

		internal Appearance Appearance
		{
			get
			{
				return this.appearance;
			}
		}
	}
}
