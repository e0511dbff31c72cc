/*
 * A style set of an application style library, known by its key.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	internal class StyleSetSettings
	{
		private string key;

		internal StyleSetSettings( string key )
		{
			this.key = key;
		}

		internal string Key
		{
			get
			{
				return this.key;
			}
		}
	}
}
