/*
 * The style-designer dialog's services on the library being edited: deleting a style set after the
 * user confirms it, and painting the preview of an appearance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	internal class AppStylistSupport
	{
		private ApplicationStyleLibrary applicationStyleLibrary;

		internal AppStylistSupport( ApplicationStyleLibrary applicationStyleLibrary )
		{
			this.applicationStyleLibrary = applicationStyleLibrary;
		}

		/// <summary>
		/// Asks the user, in a message box owned by owner, and on Yes removes the set from the library.
		/// </summary>
		internal bool DeleteStyleSet( StyleSetSettings styleSet, Form owner )
		{
			string text = string.Format( SR.GetString( "AppStylistSupport_DeleteStyleSet_Text" ), styleSet.Key );
			DialogResult result = MessageBox.Show( owner, text, SR.GetString( "AppStylistSupport_DeleteStyleSet_Caption" ),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			if ( result != DialogResult.Yes )
			{
				return false;
			}
			this.applicationStyleLibrary.StyleSets.Remove( styleSet );
			return true;
		}

		/// <summary>
		/// Fills rect with the appearance's back colour and frames it with its border colour.
		/// </summary>
		internal void DrawAppearancePreview( Appearance appearance, Graphics graphics, Rectangle rect )
		{
			using ( Brush brush = new SolidBrush( appearance.BackColor ) )
			{
				graphics.FillRectangle( brush, rect );
			}
			using ( Pen pen = new Pen( appearance.BorderColor ) )
			{
				graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
			}
		}
	}
}
