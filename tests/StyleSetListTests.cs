/*
 * xUnit tests drive a StyleSetList over an ApplicationStyleLibrary and check what its inner
 * UltraTree shows and which commit or cancel events it raises. xUnit builds a new instance for
 * each test, so the library, list and event log start empty every time. The tests of the list call
 * Show first, which fills the library and wires the event log. Input is simulated by calling the
 * tree's protected mouse and key handlers through reflection, at positions computed from the
 * tree's row height. Delete confirmations are answered by a timer that clicks the message box
 * button while MessageBox.Show blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Xunit;

public class StyleSetListTests
{
	private readonly ApplicationStyleLibrary library = new ApplicationStyleLibrary();
	private readonly StyleSetList list = new StyleSetList();
	private readonly List<string> events = new List<string>();

	/// <summary>
	/// The list's first child control is the tree that shows the sets.
	/// </summary>
	private UltraTree Tree { get { return (UltraTree)this.list.Controls[0]; } }

	/// <summary>
	/// The default set is the second key, or null when fewer than two keys are given. The support
	/// is set before the library is handed to the list, and each event is logged as text so tests
	/// compare the sequence.
	/// </summary>
	private StyleSetList Show( params string[] keys )
	{
		foreach ( string key in keys )
			this.library.StyleSets.Add( new StyleSetSettings( key ) );
		this.library.DefaultStyleSet = keys.Length > 1 ? keys[1] : null;
		this.list.AppStylistSupport = new AppStylistSupport( this.library );
		this.list.ApplicationStyleLibrary = this.library;
		this.list.StyleSetSelectionCommitted += ( s, e ) => this.events.Add( "committed " + e.StyleSet.Key );
		this.list.StyleSetSelectionCancelled += ( s, e ) => this.events.Add( "cancelled" );
		return this.list;
	}

	private StyleSetSettings Set( int index ) { return this.library.StyleSets[index]; }

	private static void Raise( Control control, string method, EventArgs e )
	{
		// The handlers are protected, so reflection is used to raise input without a visible
		// window.
		typeof( Control ).GetMethod( method, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( control, new object[] { e } );
	}

	private void Click( int row )
	{
		// The Y position lands 3 pixels inside the given row: with a font 13 pixels high, the row
		// height is 17, so row 1 gives y = 20 and 20 / 17 = 1. A row past the last node hits no
		// node.
		MouseEventArgs e = new MouseEventArgs( MouseButtons.Left, 1, 10, row * ( this.Tree.Font.Height + 4 ) + 3, 0 );
		Raise( this.Tree, "OnMouseDown", e );
		Raise( this.Tree, "OnMouseUp", e );
	}

	/// <summary>Runs delete, answering the confirmation with answer; returns the boxes seen.</summary>
	private int Delete( string answer )
	{
		int boxes = 0;
		// MessageBox.Show runs a modal loop on this thread, and a Windows Forms timer ticks inside
		// that loop. Each tick looks for a button whose text, with the "&" mnemonic marks removed,
		// equals answer, clicks it and counts one box. When no box is shown, no tick runs before
		// DeleteStyleSet returns, so the count stays 0.
		Timer timer = new Timer { Interval = 200 };
		timer.Tick += ( s, e ) =>
		{
			foreach ( Form form in Application.OpenForms )
				foreach ( Control control in form.Controls )
					if ( control is Button && control.Text.Replace( "&", "" ) == answer )
					{
						boxes++;
						( (Button)control ).PerformClick();
						// Only one button is clicked per tick.
						return;
					}
		};
		timer.Start();
		this.list.DeleteStyleSet();
		timer.Dispose();
		return boxes;
	}

	[Fact]
	public void ListsEverySetWithTheDefaultBoldAndSuffixed()
	{
		this.Show( "Office", "Blue" );
		TreeNodesCollection nodes = this.Tree.Nodes;
		Assert.Equal( 2, nodes.Count );
		Assert.Equal( "Office", nodes[0].Text );
		Assert.Null( nodes[0].Override.NodeAppearance );
		Assert.Equal( "Blue (Default)", nodes[1].Text );
		Assert.Equal( DefaultableBoolean.True, nodes[1].Override.NodeAppearance.FontData.Bold );
		Assert.Same( this.Set( 1 ), nodes[1].Tag );
	}

	[Fact]
	public void ClickOrEnterCommitsAndReselectingCancels()
	{
		// Clicking B commits it; clicking B again while it is selected cancels; row 5 hits no node
		// and logs nothing; Enter on C commits C.
		this.Show( "A", "B", "C" );
		this.Click( 1 );
		Assert.Same( this.Set( 1 ), this.list.SelectedStyleSet );
		this.Click( 1 );
		this.Click( 5 );
		this.Tree.Nodes[2].Selected = true;
		Raise( this.Tree, "OnKeyPress", new KeyPressEventArgs( '\r' ) );
		Assert.Equal( new[] { "committed B", "cancelled", "committed C" }, this.events );
		Assert.Same( this.Set( 2 ), this.list.SelectedStyleSet );
	}

	[Fact]
	public void RebuildKeepsTheSelectedSetWhileItIsInTheLibrary()
	{
		this.Show( "A", "B" );
		// Inserting at the front moves B from index 1 to index 2. Rebuilding the list must still
		// find B there, and make it the active and selected node.
		this.list.SelectedStyleSet = this.Set( 1 );
		this.library.StyleSets.Insert( 0, new StyleSetSettings( "New" ) );
		this.list.ApplicationStyleLibrary = this.library;
		Assert.Equal( 3, this.Tree.Nodes.Count );
		Assert.Same( this.Tree.Nodes[2], this.Tree.ActiveNode );
		Assert.True( this.Tree.Nodes[2].Selected );

		// Removing B (index 2) and refreshing leaves no node active or selected, because the
		// selected set is no longer in the library.
		this.library.StyleSets.RemoveAt( 2 );
		this.list.RefreshList();
		Assert.Null( this.Tree.ActiveNode );
		Assert.Empty( this.Tree.SelectedNodes );
	}

	[Fact]
	public void DeleteOnYesRemovesTheSetAndSelectsTheOneAbove()
	{
		this.Show( "A", "B", "C" );
		// Deleting C on Yes leaves A and B, and the selection moves up to B.
		this.list.SelectedStyleSet = this.Set( 2 );
		Assert.Equal( 1, this.Delete( "Yes" ) );
		Assert.Equal( 2, this.library.StyleSets.Count );
		Assert.Equal( 2, this.Tree.Nodes.Count );
		Assert.Same( this.Set( 1 ), this.list.SelectedStyleSet );
		Assert.True( this.Tree.Nodes[1].Selected );
	}

	[Fact]
	public void DeletingTheFirstSetSelectsTheOneBelow()
	{
		this.Show( "A", "B" );
		StyleSetSettings below = this.Set( 1 );
		// VerifyHasSelectedStyleSet selects A, so the delete removes A and selects B below it.
		this.list.VerifyHasSelectedStyleSet();
		this.Delete( "Yes" );
		Assert.Same( below, this.list.SelectedStyleSet );
		Assert.Same( below, this.Tree.ActiveNode.Tag );
	}

	[Fact]
	public void DeleteOnNoOrWithoutSelectionChangesNothing()
	{
		this.Show( "A", "B" );
		// With nothing selected, no confirmation box appears and 0 is returned. Once A is
		// selected, answering No keeps everything.
		Assert.Equal( 0, this.Delete( "No" ) );
		this.list.SelectedStyleSet = this.Set( 0 );
		Assert.Equal( 1, this.Delete( "No" ) );
		Assert.Equal( 2, this.library.StyleSets.Count );
		Assert.Equal( 2, this.Tree.Nodes.Count );
		Assert.Same( this.Set( 0 ), this.list.SelectedStyleSet );
	}

	[Fact]
	public void VerifyHasSelectedStyleSetPicksTheFirstSetOnlyWhenNoneIs()
	{
		// With an empty library there is nothing to pick, so the selection stays null.
		this.Show();
		this.list.VerifyHasSelectedStyleSet();
		Assert.Null( this.list.SelectedStyleSet );

		this.library.StyleSets.Add( new StyleSetSettings( "A" ) );
		this.library.StyleSets.Add( new StyleSetSettings( "B" ) );
		this.list.RefreshList();
		this.list.VerifyHasSelectedStyleSet();
		this.list.SelectedStyleSet = this.Set( 1 );
		this.list.VerifyHasSelectedStyleSet();
		// The second Verify call logs nothing, because B is already selected.
		Assert.Equal( new[] { "committed A", "committed B" }, this.events );
		Assert.True( this.Tree.Nodes[1].Selected );
	}

	[Fact]
	public void ResetDefaultStyleSetNodeAppearanceGivesAFreshBoldAppearance()
	{
		// The same appearance is returned until a reset, even after it has been changed. The reset
		// makes a new appearance that is bold again.
		Infragistics.Win.Appearance first = this.list.DefaultStyleSetNodeAppearance;
		first.FontData.Bold = DefaultableBoolean.False;
		Assert.Same( first, this.list.DefaultStyleSetNodeAppearance );
		this.list.ResetDefaultStyleSetNodeAppearance();
		Assert.NotSame( first, this.list.DefaultStyleSetNodeAppearance );
		Assert.Equal( DefaultableBoolean.True, this.list.DefaultStyleSetNodeAppearance.FontData.Bold );
	}

	[Fact]
	public void ListViewPaintsEachResourcePreviewThroughTheDrawFilter()
	{
		ResourceSettings resource = new ResourceSettings( "Button" );
		resource.Appearance.BackColor = Color.Red;
		resource.Appearance.BorderColor = Color.Blue;
		// Item 0's image area is the rectangle at (2, 2), 16 by 16. Point (10, 10) is inside it
		// and so is filled red, and point (2, 10) lies on its left edge, which is framed blue.
		// Item 1's value is not a ResourceSettings, so its area at (2, 22) is left white, which is
		// checked at (10, 30).
		UltraListView listView = new UltraListView { Size = new Size( 100, 60 ), BackColor = Color.White };
		listView.Items.Add( new UltraListViewItem( "Button", resource ) );
		listView.Items.Add( new UltraListViewItem( "Other", "not a resource" ) );
		listView.DrawFilter = new ResourcePreviewDrawFilterForListViews( new AppStylistSupport( this.library ) );
		using ( Bitmap bitmap = new Bitmap( 100, 60 ) )
		{
			listView.DrawToBitmap( bitmap, new Rectangle( 0, 0, 100, 60 ) );
			Assert.Equal( Color.Red.ToArgb(), bitmap.GetPixel( 10, 10 ).ToArgb() );
			Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 2, 10 ).ToArgb() );
			Assert.Equal( Color.White.ToArgb(), bitmap.GetPixel( 10, 30 ).ToArgb() );
		}
	}

	[Fact]
	public void ComparerOrdersResourcesByName()
	{
		ResourceSettings[] resources = { new ResourceSettings( "Label" ), new ResourceSettings( "Button" ), new ResourceSettings( "Grid" ) };
		// Sorting puts Label, Button, Grid into name order.
		Array.Sort( resources, new ResourceSettingsComparer() );
		Assert.Equal( new[] { "Button", "Grid", "Label" }, Array.ConvertAll( resources, r => r.Name ) );
	}
}
