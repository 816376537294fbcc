// Stand-in for WRM's PropertyTree control (WRM.Windows.Forms: PropertyTree, PropertyPane, PaneNode),
// an options-dialog control with a tree of page names on the left and the chosen page on the right,
// as 013 PhotoAlbumOptionsForm uses it. Written from that caller: panes are added as tree nodes, and
// selecting a node (by click or SelectedPaneNode) shows its pane.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace WRM.Windows.Forms
{
	/// <summary>A page of the tree: a panel named by its Text.</summary>
	public class PropertyPane : Panel
	{
		public int ImageIndex = -1;
		public int SelectedImageIndex = -1;
	}

	/// <summary>The tree node of a pane.</summary>
	public class PaneNode : TreeNode
	{
		private PropertyPane pane;

		internal PaneNode(PropertyPane pane, int imageIndex, int selectedImageIndex) : base(pane.Text, imageIndex, selectedImageIndex)
		{
			this.pane = pane;
			pane.TextChanged += new EventHandler(pane_TextChanged);
		}

		// The designer names a pane after adding it, so the node follows the pane's Text.
		private void pane_TextChanged(object sender, EventArgs e)
		{
			Text = pane.Text;
		}

		public PropertyPane PropertyPane { get { return pane; } }
	}

	public class PaneNodeCollection
	{
		private PropertyTree tree;
		private ArrayList nodes = new ArrayList();

		internal PaneNodeCollection(PropertyTree tree) { this.tree = tree; }

		public int Count { get { return nodes.Count; } }
		public PaneNode this[int index] { get { return (PaneNode)nodes[index]; } }

		/// <summary>Adds the pane as a top-level node at position index of the tree.</summary>
		public PaneNode Add(PropertyPane pane, int index, int imageIndex, int selectedImageIndex)
		{
			PaneNode node = new PaneNode(pane, imageIndex, selectedImageIndex);
			index = Math.Max(0, Math.Min(index, nodes.Count));
			nodes.Insert(index, node);
			tree.AddPane(node, index);
			return node;
		}
	}

	public class PropertyTree : Control
	{
		private TreeView treeView = new TreeView();
		private Splitter splitter = new Splitter();
		private Panel content = new Panel();
		private PaneNodeCollection paneNodes;

		public PropertyTree()
		{
			paneNodes = new PaneNodeCollection(this);
			content.Dock = DockStyle.Fill;
			splitter.Dock = DockStyle.Left;
			treeView.Dock = DockStyle.Left;
			treeView.Width = 184;
			treeView.HideSelection = false;
			treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			Controls.Add(content);
			Controls.Add(splitter);
			Controls.Add(treeView);
		}

		public PaneNodeCollection PaneNodes { get { return paneNodes; } }
		public ImageList ImageList { get { return treeView.ImageList; } set { treeView.ImageList = value; } }
		public int Indent { get { return treeView.Indent; } set { treeView.Indent = value; } }
		public int SelectedImageIndex { get { return treeView.SelectedImageIndex; } set { treeView.SelectedImageIndex = value; } }
		public bool ShowLines { get { return treeView.ShowLines; } set { treeView.ShowLines = value; } }
		public bool ShowPlusMinus { get { return treeView.ShowPlusMinus; } set { treeView.ShowPlusMinus = value; } }
		public bool ShowRootLines { get { return treeView.ShowRootLines; } set { treeView.ShowRootLines = value; } }
		public Color SplitterColor { get { return splitter.BackColor; } set { splitter.BackColor = value; } }
		public int SplitterLeft { get { return treeView.Width; } set { treeView.Width = value; } }

		/// <summary>The node whose pane is shown.</summary>
		public PaneNode SelectedPaneNode
		{
			get { return treeView.SelectedNode as PaneNode; }
			set { treeView.SelectedNode = value; }
		}

		internal void AddPane(PaneNode node, int index)
		{
			treeView.Nodes.Insert(index, node);
			node.PropertyPane.Dock = DockStyle.Fill;
			node.PropertyPane.Visible = false;
			content.Controls.Add(node.PropertyPane);
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			PaneNode selected = e.Node as PaneNode;
			for (int i = 0; i < paneNodes.Count; i++)
				paneNodes[i].PropertyPane.Visible = paneNodes[i] == selected;
		}
	}
}
