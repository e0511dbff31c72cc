/*
 * Event data naming a style set, for StyleSetList.StyleSetSelectionCommitted.
 */
using System;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// StyleSetSelectionCommitted uses this handler type, and e.StyleSet carries the committed set.
	/// </summary>
	internal delegate void StyleSetSelectionCommittedEventHandler( object sender, StyleSetEventArgs e );

	internal class StyleSetEventArgs : EventArgs
	{
		private StyleSetSettings styleSet;

		internal StyleSetEventArgs( StyleSetSettings styleSet )
		{
			this.styleSet = styleSet;
		}

		internal StyleSetSettings StyleSet
		{
			get
			{
				return this.styleSet;
			}
		}
	}
}
