/*
 * Shows the style sets of an ApplicationStyleLibrary as a flat list of root tree nodes, each
 * tagged with its StyleSetSettings, and gives the library's default set bold text and a suffix.
 * Assigning ApplicationStyleLibrary rebuilds the list: the current selection is remembered first
 * and its node is reselected afterwards by matching node tags. A mouse-up on a node, or Enter with
 * a node selected, goes through TreeNodeSelected. Choosing a different set assigns
 * SelectedStyleSet, which selects its node and raises StyleSetSelectionCommitted, while choosing
 * the current set again raises StyleSetSelectionCancelled. DeleteStyleSet picks a neighbouring
 * set, asks AppStylistSupport to delete, and on success rebuilds the list and selects that
 * neighbour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.AppStyling.Runtime
{
	internal class StyleSetList : AppStylerDialogDependentControlBase
	{
		#region Private vars

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinTree.UltraTree treStyleSets;
		/// <summary>
		/// Lazily created bold appearance shared by the default style set's node; PopulateStyleSets
		/// nulls it so each rebuild gets a fresh instance.
		/// </summary>
		private Appearance defaultStyleSetNodeAppearance;
		/// <summary>
		/// Holds the selection across a rebuild, written by StoreSelectedStyleSet and read by
		/// RestoreSelectedStyleSet.
		/// </summary>
		private StyleSetSettings storedSelectedStyleSet;
		private ApplicationStyleLibrary applicationStyleLibrary;
		/// <summary>
		/// Backing field of SelectedStyleSet; changes made through the property also move the tree
		/// selection and raise the committed event.
		/// </summary>
		private StyleSetSettings selectedStyleSet;

		private System.Windows.Forms.ImageList imageList1;
		#endregion // Private vars

		#region Constructor

		internal StyleSetList() : base()
		{
			this.InitializeComponent();

			// Runs after InitializeComponent because it changes the tree created there and adds
			// the named "ClosedFolder" and "OpenFolder" appearances that GetCategoryNode looks up.
			this.InitializeUI();
		}
		#endregion // Constructor

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StyleSetList));
			this.treStyleSets = new Infragistics.Win.UltraWinTree.UltraTree();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.treStyleSets)).BeginInit();
			this.SuspendLayout();
			// 
			// treStyleSets
			// 
			this.treStyleSets.FullRowSelect = true;
			this.treStyleSets.HideSelection = false;
			this.treStyleSets.ImageList = this.imageList1;
			this.treStyleSets.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.treStyleSets.Location = new System.Drawing.Point(16, 16);
			this.treStyleSets.Name = "treStyleSets";
			this.treStyleSets.ShowLines = false;
			this.treStyleSets.ShowRootLines = false;
			this.treStyleSets.Size = new System.Drawing.Size(240, 256);
			this.treStyleSets.TabIndex = 0;
			this.treStyleSets.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treStyleSets_KeyPress);
			this.treStyleSets.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treStyleSets_MouseUp);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Maroon;
			// 
			// StyleSetList
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.treStyleSets});
			this.Name = "StyleSetList";
			this.Size = new System.Drawing.Size(280, 304);
			this.Enter += new System.EventHandler(this.StyleSetList_Enter);
			((System.ComponentModel.ISupportInitialize)(this.treStyleSets)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion // InitializeComponent

		#region InitializeUI
		private void InitializeUI()
		{
			this.treStyleSets.Dock = DockStyle.Fill;
			this.treStyleSets.Override.AllowDelete = DefaultableBoolean.True;
			this.treStyleSets.Override.SelectionType = SelectType.Extended;
			this.treStyleSets.ScrollBounds = ScrollBounds.ScrollToLastItem;
			this.treStyleSets.HideSelection = false;

			Appearance closedFolderAppearance = this.treStyleSets.Appearances.Add( "ClosedFolder" );
			// Image indexes into imageList1, the tree's ImageList: closed folders use the first
			// image and open folders the second.
			closedFolderAppearance.Image = 0;

			Appearance openFolderAppearance = this.treStyleSets.Appearances.Add( "OpenFolder" );
			openFolderAppearance.Image = 1;
		}
		#endregion // InitializeUI

		#endregion // Windows Form Designer generated code

		#region Find node methods

		/// <summary>
		/// Searches only the given collection, not children, for a node whose text equals category;
		/// if none exists it adds one with folder appearances, so repeated calls with the same
		/// category return the same node.
		/// </summary>
		private UltraTreeNode GetCategoryNode( string category, TreeNodesCollection nodes )
		{
			foreach( UltraTreeNode node in nodes )
			{
				if (node.Text == category)
					return node;
			}
			
			UltraTreeNode newNode = nodes.Add( null, category );
			
			newNode.Override.NodeAppearance = 
				this.treStyleSets.Appearances["ClosedFolder"];
			
			newNode.Override.ExpandedNodeAppearance =
				this.treStyleSets.Appearances["OpenFolder"];
			
			return newNode;
		}

        /// <summary>
        /// Gets the node that represents the selected style set
        /// </summary>
        internal UltraTreeNode FindStyleSetNode()
        {
            return this.FindStyleSetNode(this.SelectedStyleSet);
        }

		private UltraTreeNode FindStyleSetNode( StyleSetSettings styleSet )
		{
			TreeNodesCollection nodes = this.treStyleSets.Nodes;	
			return this.FindStyleSetNode( nodes, styleSet );
		}

		/// <summary>
		/// Depth-first search comparing each node's Tag with styleSet by reference, returning the
		/// first match or null.
		/// </summary>
		private UltraTreeNode FindStyleSetNode( TreeNodesCollection nodes, StyleSetSettings styleSet )
		{
			// Without this check a null style set would match nodes with no Tag, such as category
			// nodes.
			if ( styleSet == null )
			{
				return null;
			}
			foreach( UltraTreeNode node in nodes )
			{
				if( node.Tag == styleSet )
				{
					return node;
				}
				UltraTreeNode nodeFound = FindStyleSetNode( node.Nodes, styleSet );
				if( nodeFound != null )
				{
					return nodeFound;
				}
			}
			return null;
		}

        #endregion // Find node methods
        
		#region Methods

		private void PopulateStyleSets()
		{
			this.treStyleSets.Nodes.Clear();
			// Null out the stored default style set appearance so that
			// it gets recomputed.
			//
			this.defaultStyleSetNodeAppearance = null;

			// With no library the list stays empty and the stored selection is left unchanged.
			if ( this.applicationStyleLibrary == null)
			{
				return;
			}

			// Storing after Clear still works because SelectedStyleSet reads the field, not the
			// tree.
			this.StoreSelectedStyleSet();

			TreeNodesCollection rootNodes = this.treStyleSets.Nodes;
			foreach ( StyleSetSettings styleSet in this.applicationStyleLibrary.StyleSets )
			{
                String key = styleSet.Key;
				// Matched by key string; the default set's node text becomes its key, a space and
				// the localized suffix.
				bool isDefaultStyleSet = this.ApplicationStyleLibrary.DefaultStyleSet == styleSet.Key;

				if (isDefaultStyleSet)
                    key += " " + SR.GetString("StyleSetList_DefaultStyleSet_Text");
				
                // The node key is empty; nodes are found later only by their Tag.
                UltraTreeNode newNode = rootNodes.Add("", key);

				if (isDefaultStyleSet)
				{
					newNode.Override.NodeAppearance = this.DefaultStyleSetNodeAppearance;
				}
				else
				{
					newNode.Override.ResetNodeAppearance();
				}
				
				newNode.Tag = styleSet;
			}

			// Sets ActiveNode directly, so no selection event is raised; if the stored set is no
			// longer in the library, the active node becomes null.
			this.RestoreSelectedStyleSet();
		}

		internal void RefreshList()
		{
			this.PopulateStyleSets();
		}

		private void RestoreSelectedStyleSet()
		{
			UltraTreeNode newNode = this.FindStyleSetNode( storedSelectedStyleSet );
			this.treStyleSets.ActiveNode = newNode;
			if (newNode != null)
				newNode.Selected = true;
		}

		private void StoreSelectedStyleSet()
		{
			this.storedSelectedStyleSet = this.SelectedStyleSet;
		}

		/// <summary>
		/// Ignores null nodes and untagged nodes; picking the set already selected raises the
		/// cancelled event, since the setter would do nothing for an unchanged value.
		/// </summary>
		private void TreeNodeSelected( UltraTreeNode node )
		{
			if ( node == null )
			{
				return;
			}
			if ( node.Tag == null )
			{
				return;
			}
			StyleSetSettings styleSet = node.Tag as StyleSetSettings;
			if ( this.SelectedStyleSet == styleSet )
			{
                this.OnStyleSetSelectionCancelled();
				return;
			}
			this.SelectedStyleSet = styleSet;
	
		}

		/// <summary>
		/// Keeps an existing selection; otherwise selects the first root node's set, or leaves it
		/// null when the list is empty, which raises nothing because the field is already null.
		/// </summary>
		internal void VerifyHasSelectedStyleSet()
		{
			if (this.SelectedStyleSet != null)
				return;

			if ( this.treStyleSets.Nodes.Count > 0 )
			{
				this.SelectedStyleSet = (StyleSetSettings)this.treStyleSets.Nodes[0].Tag;
			}
			else
				this.SelectedStyleSet = null;
		}

        #endregion Methods

        #region Properties

        #region ApplicationStyleLibrary
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal ApplicationStyleLibrary ApplicationStyleLibrary
		{
			get
			{
				return this.applicationStyleLibrary;
			}
			set
			{
				// Repopulates on every assignment, even when the same library is assigned again.
				this.applicationStyleLibrary = value;
                this.PopulateStyleSets();
			}
        }
        #endregion ApplicationStyleLibrary

        #region DefaultStyleSetNodeAppearance
        internal Appearance DefaultStyleSetNodeAppearance
		{
			get
			{
                if (this.defaultStyleSetNodeAppearance == null)
				{
					this.defaultStyleSetNodeAppearance = new Appearance();
					this.defaultStyleSetNodeAppearance.FontData.Bold = DefaultableBoolean.True;
				}
				return this.defaultStyleSetNodeAppearance;
			}
		}

		/// <summary>
		/// The next read of DefaultStyleSetNodeAppearance then creates a new bold appearance.
		/// </summary>
		internal void ResetDefaultStyleSetNodeAppearance()
		{
			this.defaultStyleSetNodeAppearance = null;
        }
        #endregion DefaultStyleSetNodeAppearance

        #region DeleteStyleSet
        internal void DeleteStyleSet()
		{
			// Both are needed: the set to delete comes from SelectedStyleSet, while the neighbour
			// is found from the first selected node's index.
			if ( this.SelectedStyleSet == null
				|| this.treStyleSets.SelectedNodes.Count == 0)
			{
				return;
			}

			StyleSetSettings styleSetBeingDeleted = this.SelectedStyleSet;

			// Determine which node to select after deleting the specified one
			//
			int	currentNodeIndex	= this.treStyleSets.SelectedNodes[0].Index;
			int nextNodeIndex		= 0;
			// The number of sets left after the deletion; zero means nothing remains to select.
			int remainingNodeCount	= this.treStyleSets.Nodes.Count - 1;

			StyleSetSettings nextStyleSet = null;

			if ( remainingNodeCount == 0 ) // no other style sets
				nextStyleSet = null;
			else
			{
				// Takes the node just above the deleted one, e.g. deleting index 2 of 3 gives
				// index 1; for the first node, the one below it.
				nextNodeIndex = currentNodeIndex > 0 ? currentNodeIndex - 1 : currentNodeIndex + 1;
				UltraTreeNode node = this.treStyleSets.Nodes[nextNodeIndex];
				nextStyleSet = node.Tag as StyleSetSettings;
			}

			Form dialogOwner = Utils.FindForm( this );
			// Deletion is delegated with the owning form as dialog owner; when it returns false
			// the list and selection stay as they were.
			bool deleted = this.AppStylistSupport.DeleteStyleSet( styleSetBeingDeleted, dialogOwner );
			
			if ( deleted )
			{
				// The rebuild must come first so the setter can find the neighbour's node in the
				// new tree.
				this.RefreshList();
				this.SelectedStyleSet = nextStyleSet;
			}
        }
        #endregion DeleteStyleSet

        #region SelectedStyleSet
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal StyleSetSettings SelectedStyleSet
		{
			get
			{
				return this.selectedStyleSet;
			}
			set
			{
				// Assigning the current value does nothing and raises no event.
				if ( this.selectedStyleSet != value )
				{
					this.selectedStyleSet = value;
					// If the set has no node, ActiveNode is cleared but the committed event still
					// fires.
					UltraTreeNode node = this.FindStyleSetNode( this.selectedStyleSet );
					this.treStyleSets.ActiveNode = node;
					if (node != null)
						node.Selected = true;
					this.OnStyleSetSelectionCommitted( this.selectedStyleSet );			
				}
			}
        }
        #endregion SelectedStyleSet

        #endregion Properties

        #region Events

        #region StyleSetSelectionCommitted
        internal event StyleSetSelectionCommittedEventHandler StyleSetSelectionCommitted;
		protected virtual void OnStyleSetSelectionCommitted( StyleSetSettings newSelectedStyleSet )
		{
			if ( this.StyleSetSelectionCommitted != null )
			{
				StyleSetEventArgs args = new StyleSetEventArgs( newSelectedStyleSet );
				this.StyleSetSelectionCommitted( this, args );

			}
        }
        #endregion StyleSetSelectionCommitted

        #region StyleSetSelectionCancelled
        internal event EventHandler StyleSetSelectionCancelled;
		protected virtual void OnStyleSetSelectionCancelled()
		{
			if ( this.StyleSetSelectionCancelled != null )
			{
				this.StyleSetSelectionCancelled(this, EventArgs.Empty);
			}
        }
        #endregion StyleSetSelectionCancelled

        #region TreeNodeSelected

        /// <summary>
        /// Only Enter ('\r') counts, and with extended selection only the first selected node is
        /// used.
        /// </summary>
        private void treStyleSets_KeyPress(object sender, KeyPressEventArgs e)
        {
			if ( e.KeyChar == '\r' )
			{
				UltraTree tree = sender as UltraTree;
				if ( 0 < tree.SelectedNodes.Count )
				{
					UltraTreeNode node = tree.SelectedNodes[0];
					TreeNodeSelected( node );
				}
			}
        }

        private void treStyleSets_MouseUp(object sender, MouseEventArgs e)
        {
			// Obtain the node from the point so that clicking the style set
			// that is already selected is handled as well.
			//
			UltraTree tree = sender as UltraTree;
			UltraTreeNode node = tree.GetNodeFromPoint( new Point( e.X, e.Y ) );
			// Runs for any mouse button, since e.Button is not checked.
			this.TreeNodeSelected( node );
        }

		private void StyleSetList_Enter(object sender, EventArgs e)
		{
			// Moves focus into the tree so keyboard input, including Enter, reaches it when the
			// control is entered.
			this.treStyleSets.Focus();
		}
        #endregion TreeNodeSelected
        #endregion Events
    }
}
