/*
 * Hosts the controls as the style-designer dialog would: a StyleSetList of a small library, with a
 * Delete button, and a list view of resources that shows each one's appearance preview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinListView;

static class Program
{
	[STAThread]
	static void Main()
	{
		// Three sets are keyed Office, Blue and Dark, and Blue is made the default. As the tests
		// show, the default is listed in bold with a "(Default)" suffix.
		ApplicationStyleLibrary library = new ApplicationStyleLibrary();
		foreach ( string key in new[] { "Office", "Blue", "Dark" } )
			library.StyleSets.Add( new StyleSetSettings( key ) );
		library.DefaultStyleSet = "Blue";
		AppStylistSupport support = new AppStylistSupport( library );

		Form form = new Form { Text = "Style sets", ClientSize = new Size( 500, 340 ) };
		StyleSetList styleSets = new StyleSetList { AppStylistSupport = support, Location = new Point( 10, 10 ) };
		styleSets.ApplicationStyleLibrary = library;
		// The handler treats a null set as "none".
		styleSets.StyleSetSelectionCommitted += ( s, e ) => form.Text = "Committed: " + ( e.StyleSet == null ? "none" : e.StyleSet.Key );
		styleSets.StyleSetSelectionCancelled += ( s, e ) => form.Text = "Cancelled";
		// When no set is selected, this selects the first one and raises a commit, so the title
		// starts as "Committed: Office".
		styleSets.VerifyHasSelectedStyleSet();

		Button delete = new Button { Text = "Delete", Location = new Point( 10, 314 ) };
		// A Yes/No box asks first. On Yes the set is removed and the selection moves to the set
		// above, or below when the first set was deleted.
		delete.Click += ( s, e ) => styleSets.DeleteStyleSet();

		ResourceSettings[] resources = { new ResourceSettings( "Label" ), new ResourceSettings( "Button" ), new ResourceSettings( "Grid" ) };
		resources[0].Appearance.BackColor = Color.LightYellow;
		resources[1].Appearance.BackColor = Color.SteelBlue;
		resources[1].Appearance.BorderColor = Color.Navy;
		resources[2].Appearance.BackColor = Color.Silver;
		resources[2].Appearance.BorderColor = Color.Black;
		// The sort orders the resources as Button, Grid, Label.
		Array.Sort( resources, new ResourceSettingsComparer() );
		UltraListView listView = new UltraListView { Location = new Point( 300, 10 ), Size = new Size( 190, 300 ) };
		foreach ( ResourceSettings resource in resources )
			listView.Items.Add( new UltraListViewItem( resource.Name, resource ) );
		// The filter paints each item's 16 by 16 image area with its resource's back colour,
		// framed in its border colour.
		listView.DrawFilter = new ResourcePreviewDrawFilterForListViews( support );

		form.Controls.AddRange( new Control[] { styleSets, delete, listView } );
		Application.Run( form );
	}
}
