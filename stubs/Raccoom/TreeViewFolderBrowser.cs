// Stand-in for Raccoom's TreeViewFolderBrowser (Raccoom.Windows.Forms: a folder tree control and its
// data provider), as 013 PhotoBrowser uses it. Written from that caller: Populate fills the tree with
// the RootFolder and the file-system roots, sub-folders are listed by the DataSource when a node is
// expanded, and the given folder is opened and selected. Each node is a TreeNodePath with its Path.
using System;
using System.IO;
using System.Windows.Forms;

namespace Raccoom.Windows.Forms
{
	public enum CheckboxBehaviorMode { None, SingleChecked, RecursiveChecked }

	/// <summary>A tree node standing for a folder.</summary>
	public class TreeNodePath : TreeNode
	{
		private string path;

		public TreeNodePath(string text, string path) : base(text)
		{
			this.path = path;
		}

		public string Path { get { return path; } }
	}

	/// <summary>Lists the sub-folders of a folder node.</summary>
	public class TreeViewFolderBrowserDataProvider
	{
		private const string Placeholder = "...";

		public virtual TreeNodePath CreateNode(string text, string path)
		{
			TreeNodePath node = new TreeNodePath(text, path);
			node.Nodes.Add(new TreeNode(Placeholder));
			return node;
		}

		/// <summary>Fills the node with its sub-folders, once.</summary>
		public virtual void RequestSubDirs(TreeNodePath parent)
		{
			if (parent.Nodes.Count != 1 || parent.Nodes[0] is TreeNodePath)
				return;
			parent.Nodes.Clear();
			string[] dirs;
			try
			{
				dirs = Directory.GetDirectories(parent.Path);
			}
			catch (Exception)
			{
				return;
			}
			Array.Sort(dirs, StringComparer.CurrentCultureIgnoreCase);
			foreach (string dir in dirs)
				parent.Nodes.Add(CreateNode(Path.GetFileName(dir), dir));
		}
	}

	public class TreeViewFolderBrowser : TreeView
	{
		private TreeViewFolderBrowserDataProvider dataSource;
		private Environment.SpecialFolder rootFolder = Environment.SpecialFolder.Desktop;
		private CheckboxBehaviorMode checkboxBehaviorMode = CheckboxBehaviorMode.None;

		public TreeViewFolderBrowserDataProvider DataSource { get { return dataSource; } set { dataSource = value; } }
		public Environment.SpecialFolder RootFolder { get { return rootFolder; } set { rootFolder = value; } }

		public CheckboxBehaviorMode CheckboxBehaviorMode
		{
			get { return checkboxBehaviorMode; }
			set { checkboxBehaviorMode = value; CheckBoxes = value != CheckboxBehaviorMode.None; }
		}

		/// <summary>Fills the tree and opens and selects the folder given.</summary>
		public void Populate(Environment.SpecialFolder folder)
		{
			if (dataSource == null)
				throw new InvalidOperationException("No DataSource to list folders with.");
			BeginUpdate();
			Nodes.Clear();
			string root = Environment.GetFolderPath(rootFolder);
			if (root.Length > 0 && Directory.Exists(root))
				Nodes.Add(dataSource.CreateNode(Path.GetFileName(root.TrimEnd(Path.DirectorySeparatorChar)), root));
			foreach (string drive in Directory.GetLogicalDrives())
				Nodes.Add(dataSource.CreateNode(drive, drive));
			EndUpdate();
			string target = Environment.GetFolderPath(folder);
			TreeNodeCollection level = Nodes;
			TreeNodePath found = null;
			while (target.Length > 0)
			{
				TreeNodePath next = null;
				foreach (TreeNode node in level)
				{
					TreeNodePath pathNode = node as TreeNodePath;
					if (pathNode != null && IsWithin(target, pathNode.Path) && (next == null || pathNode.Path.Length > next.Path.Length))
						next = pathNode;
				}
				if (next == null)
					break;
				found = next;
				if (String.Compare(next.Path.TrimEnd(Path.DirectorySeparatorChar), target.TrimEnd(Path.DirectorySeparatorChar), true) == 0)
					break;
				dataSource.RequestSubDirs(next);
				next.Expand();
				level = next.Nodes;
			}
			if (found != null)
				SelectedNode = found;
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			TreeNodePath node = e.Node as TreeNodePath;
			if (node != null && dataSource != null)
				dataSource.RequestSubDirs(node);
			base.OnBeforeExpand(e);
		}

		private static bool IsWithin(string path, string folder)
		{
			string dir = folder.TrimEnd(Path.DirectorySeparatorChar);
			return String.Compare(path, dir, true) == 0 || path.StartsWith(dir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}
	}
}
