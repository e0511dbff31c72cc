/*
 * Orders ResourceSettings objects by Name using string CompareTo, for sorting resources by name.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	#region ResourceSettingsComparer
	internal class ResourceSettingsComparer : IComparer
	{ 
		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			ResourceSettings xRes = x as ResourceSettings;
			ResourceSettings yRes = y as ResourceSettings;

			// If either argument is null or not a ResourceSettings, the as casts yield null and
			// this line throws.
			return xRes.Name.CompareTo( yRes.Name );
		}

		#endregion
    }
    #endregion ResourceSettingsComparer
}
