/*
 * An application style library: its style sets, and the key of the set used by default.
 */
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling.Runtime
{
	internal class ApplicationStyleLibrary
	{
		private List<StyleSetSettings> styleSets = new List<StyleSetSettings>();
		private string defaultStyleSet;

		internal List<StyleSetSettings> StyleSets
		{
			get
			{
				return this.styleSets;
			}
		}

		internal string DefaultStyleSet
		{
			get
			{
				return this.defaultStyleSet;
			}
			set
			{
				this.defaultStyleSet = value;
			}
		}
	}
}
