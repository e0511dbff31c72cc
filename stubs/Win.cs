/*
 * Stand-in for the maker's core UI toolkit types (appearances, UI elements, draw filters), which
 * can't be had: only the members this project calls, written from those callers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	[Flags]
	public enum DrawPhase { None = 0, BeforeDrawElement = 1 }

	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }
	}

	public class Appearance
	{
		private readonly FontData fontData = new FontData();

		/// <summary>An Image, or an index into the owning control's ImageList.</summary>
		public object Image { get; set; }
		public Color BackColor { get; set; }
		public Color BorderColor { get; set; }
		public FontData FontData { get { return this.fontData; } }
	}

	/// <summary>Named appearances of a control.</summary>
	public class AppearancesCollection
	{
		private readonly Hashtable appearances = new Hashtable();

		public Appearance Add( string key )
		{
			Appearance appearance = new Appearance();
			this.appearances[key] = appearance;
			return appearance;
		}

		public Appearance this[string key] { get { return (Appearance)this.appearances[key]; } }
	}

	public static class Utils
	{
		public static Form FindForm( Control control )
		{
			return control == null ? null : control.FindForm();
		}
	}

	/// <summary>A painted part of a control, with the object it shows as its context.</summary>
	public class UIElement
	{
		private readonly object context;

		public UIElement( object context, Rectangle rect )
		{
			this.context = context;
			this.Rect = rect;
		}

		public Rectangle Rect { get; private set; }

		public object GetContext( Type type )
		{
			return type.IsInstanceOfType( this.context ) ? this.context : null;
		}
	}

	public class ImageUIElement : UIElement
	{
		public ImageUIElement( object context, Rectangle rect ) : base( context, rect ) { }
	}

	public struct UIElementDrawParams
	{
		public UIElement Element { get; set; }
		public Graphics Graphics { get; set; }
	}

	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams );
		bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams );
	}
}
