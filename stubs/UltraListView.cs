/*
 * Stand-in for the maker's list view control, which can't be had: only the members this project
 * calls. Each item is a row with an image area and its text; the image area is an ImageUIElement
 * handed to the DrawFilter before it is drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	public class UltraListViewItem
	{
		public UltraListViewItem( string text, object value )
		{
			this.Text = text;
			this.Value = value;
		}

		public string Text { get; private set; }
		public object Value { get; private set; }
	}

	public class UltraListView : Control
	{
		private readonly List<UltraListViewItem> items = new List<UltraListViewItem>();

		public UltraListView()
		{
			this.BackColor = SystemColors.Window;
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
		}

		public List<UltraListViewItem> Items { get { return this.items; } }

		public IUIElementDrawFilter DrawFilter { get; set; }

		protected override void OnPaint( PaintEventArgs e )
		{
			int rowHeight = 20;
			for ( int i = 0; i < this.items.Count; i++ )
			{
				UltraListViewItem item = this.items[i];
				UIElementDrawParams drawParams = new UIElementDrawParams();
				drawParams.Element = new ImageUIElement( item, new Rectangle( 2, i * rowHeight + 2, 16, 16 ) );
				drawParams.Graphics = e.Graphics;
				// With no filter, or one that leaves the element undrawn, the item has no image to show.
				if ( this.DrawFilter != null
					&& ( this.DrawFilter.GetPhasesToFilter( ref drawParams ) & DrawPhase.BeforeDrawElement ) != 0 )
					this.DrawFilter.DrawElement( DrawPhase.BeforeDrawElement, ref drawParams );
				TextRenderer.DrawText( e.Graphics, item.Text, this.Font, new Point( 22, i * rowHeight + 3 ), this.ForeColor );
			}
			base.OnPaint( e );
		}
	}
}
