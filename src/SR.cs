/*
 * The assembly's localizable strings, read from SR.resx.
 */
using System.Resources;

namespace Infragistics.Win.AppStyling.Runtime
{
	internal static class SR
	{
		private static ResourceManager resources = new ResourceManager( typeof( SR ) );

		internal static string GetString( string name )
		{
			return resources.GetString( name );
		}
	}
}
