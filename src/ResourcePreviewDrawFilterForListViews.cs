/*
 * A draw filter that replaces the image of each list view item whose Value is a ResourceSettings
 * with a preview of that resource's appearance, drawn by AppStylistSupport into the image
 * element's rectangle.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Draw filter that draws an appearance preview in place of the images of list view items.
	/// </summary>
	internal class ResourcePreviewDrawFilterForListViews : IUIElementDrawFilter
	{
		private AppStylistSupport appStylistSupport;

		internal ResourcePreviewDrawFilterForListViews( AppStylistSupport appStylistSupport )
		{
			this.appStylistSupport = appStylistSupport;
		}

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			// Only image elements are filtered, and only before they draw, so text and other parts
			// paint normally.
			if (drawParams.Element is ImageUIElement)
				return DrawPhase.BeforeDrawElement;

			return DrawPhase.None;
		}

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			// The owning item is found from the element's context; elements of other controls or
			// with no item keep their normal image.
			UltraListViewItem item = drawParams.Element.GetContext( typeof( UltraListViewItem ) ) as UltraListViewItem;
			if ( item == null )
			{
				return false;
			}
			ResourceSettings resource = item.Value as ResourceSettings;
			if ( resource == null )
			{
				return false;
			}

			this.appStylistSupport.DrawAppearancePreview( resource.Appearance, drawParams.Graphics, drawParams.Element.Rect );
			
			// Returning true reports the element as drawn, so the image itself is not painted.
			return true;
		}
	}
}
