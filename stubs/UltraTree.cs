/*
 * Stand-in for the maker's tree control, which can't be had: only the members this project calls.
 * It paints its root nodes as rows (bold where the node's appearance says so), maps a point to the
 * row under it, and selects the node a mouse press lands on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public enum SelectType { Default, None, Single, Extended }

	public enum ScrollBounds { ScrollToFill, ScrollToLastItem }

	/// <summary>Settings of the whole tree or of one node.</summary>
	public class Override
	{
		public DefaultableBoolean AllowDelete { get; set; }
		public SelectType SelectionType { get; set; }
		public Appearance NodeAppearance { get; set; }
		public Appearance ExpandedNodeAppearance { get; set; }

		public void ResetNodeAppearance()
		{
			this.NodeAppearance = null;
		}
	}

	public class UltraTreeNode
	{
		private readonly UltraTree tree;
		private readonly Override nodeOverride = new Override();

		internal UltraTreeNode( UltraTree tree, string text, int index )
		{
			this.tree = tree;
			this.Text = text;
			this.Index = index;
			this.Nodes = new TreeNodesCollection( tree );
		}

		public string Text { get; set; }
		public object Tag { get; set; }
		public int Index { get; private set; }
		public TreeNodesCollection Nodes { get; private set; }
		public Override Override { get { return this.nodeOverride; } }

		/// <summary>Selecting a node makes it the only selected node.</summary>
		public bool Selected
		{
			get { return this.tree.SelectedNodes.Contains( this ); }
			set
			{
				this.tree.SelectedNodes.Clear();
				if ( value )
					this.tree.SelectedNodes.Add( this );
				this.tree.Invalidate();
			}
		}
	}

	public class TreeNodesCollection : IEnumerable
	{
		private readonly UltraTree tree;
		private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();

		internal TreeNodesCollection( UltraTree tree )
		{
			this.tree = tree;
		}

		public int Count { get { return this.nodes.Count; } }

		public UltraTreeNode this[int index] { get { return this.nodes[index]; } }

		public UltraTreeNode Add( string key, string text )
		{
			UltraTreeNode node = new UltraTreeNode( this.tree, text, this.nodes.Count );
			this.nodes.Add( node );
			this.tree.Invalidate();
			return node;
		}

		/// <summary>Removes the nodes, and with them the selection and the active node.</summary>
		public void Clear()
		{
			this.nodes.Clear();
			this.tree.ActiveNode = null;
		}

		public IEnumerator GetEnumerator()
		{
			return this.nodes.GetEnumerator();
		}
	}

	public class UltraTree : Control, ISupportInitialize
	{
		private readonly Override treeOverride = new Override();
		private readonly AppearancesCollection appearances = new AppearancesCollection();
		private readonly List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
		private readonly TreeNodesCollection nodes;
		private UltraTreeNode activeNode;

		public UltraTree()
		{
			this.nodes = new TreeNodesCollection( this );
			this.BackColor = SystemColors.Window;
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true );
		}

		/// <summary>
		/// These settings are stored but never read in this stub, which draws no connector lines,
		/// images or row highlighting options, unlike UltraTree, where they change how nodes are
		/// drawn.
		/// </summary>
		public bool FullRowSelect { get; set; }
		public bool HideSelection { get; set; }
		public ImageList ImageList { get; set; }
		public Color ImageTransparentColor { get; set; }
		public bool ShowLines { get; set; }
		public bool ShowRootLines { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public Override Override { get { return this.treeOverride; } }
		public AppearancesCollection Appearances { get { return this.appearances; } }
		public TreeNodesCollection Nodes { get { return this.nodes; } }
		public List<UltraTreeNode> SelectedNodes { get { return this.selectedNodes; } }

		/// <summary>Activating a node selects it alone; null clears the selection.</summary>
		public UltraTreeNode ActiveNode
		{
			get { return this.activeNode; }
			set
			{
				this.activeNode = value;
				this.selectedNodes.Clear();
				if ( value != null )
					value.Selected = true;
				this.Invalidate();
			}
		}

		private int RowHeight { get { return this.Font.Height + 4; } }

		public UltraTreeNode GetNodeFromPoint( Point point )
		{
			int row = point.Y / this.RowHeight;
			return point.Y >= 0 && row < this.nodes.Count ? this.nodes[row] : null;
		}

		public void BeginInit() { }

		public void EndInit() { }

		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.Focus();
			UltraTreeNode node = this.GetNodeFromPoint( e.Location );
			if ( node != null )
				this.ActiveNode = node;
			base.OnMouseDown( e );
		}

		/// <summary>
		/// Only root nodes are painted and hit-tested here, one row each. Child nodes in
		/// Nodes.Nodes are never drawn, unlike UltraTree, which shows the children of expanded
		/// nodes.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			for ( int i = 0; i < this.nodes.Count; i++ )
			{
				UltraTreeNode node = this.nodes[i];
				Rectangle row = new Rectangle( 0, i * this.RowHeight, this.Width, this.RowHeight );
				Appearance appearance = node.Override.NodeAppearance;
				bool bold = appearance != null && appearance.FontData.Bold == DefaultableBoolean.True;
				Color foreColor = this.ForeColor;
				if ( node.Selected )
				{
					e.Graphics.FillRectangle( SystemBrushes.Highlight, row );
					foreColor = SystemColors.HighlightText;
				}
				using ( Font font = new Font( this.Font, bold ? FontStyle.Bold : FontStyle.Regular ) )
					TextRenderer.DrawText( e.Graphics, node.Text, font, new Point( 4, row.Y + 2 ), foreColor );
			}
			base.OnPaint( e );
		}
	}
}
