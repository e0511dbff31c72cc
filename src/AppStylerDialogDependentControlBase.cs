/*
 * Base of the style-designer dialog's controls that depend on the dialog's AppStylistSupport.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	internal class AppStylerDialogDependentControlBase : UserControl
	{
		private AppStylistSupport appStylistSupport;

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal AppStylistSupport AppStylistSupport
		{
			get
			{
				return this.appStylistSupport;
			}
			set
			{
				this.appStylistSupport = value;
			}
		}
	}
}
