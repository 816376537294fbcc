using System;
using System.Collections;
using System.Windows.Forms;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Summary description for TreeViewManager.
	/// </summary>
	public class TreeViewManager
	{
		/// <summary>
		/// Saves a windows treeview to a disk
		/// </summary>
		/// <param name="tree">the treeview</param>
		/// <param name="filename">the path to where it being saved</param>
		/// <returns>0 if success, -1 if fails</returns>
		public static int SaveTreeView(TreeView tree, string filename)
		{
			ArrayList al = new ArrayList();

			// iterate the tree and save each node
			foreach(TreeNode tn in tree.Nodes)
			{
				saveNode(tn, al);
			} // end of for

			// now serial the arraylist
			Stream streamWrite = File.Open(filename, FileMode.Create, FileAccess.Write);
			IFormatter serializer = new BinaryFormatter();
			try
			{
			    serializer.Serialize(streamWrite, al);
			}
			catch (SerializationException e)
			{
				MessageBox.Show(string.Format("Serialization failed : {0}", e.Message));
				streamWrite.Close();
				return -1;
			}	
			
			// close the file
			streamWrite.Close();
			return 0;
		}

		/// <summary>
		/// Save a single node to disk
		/// </summary>
		/// <param name="tn">the tree node itself</param>
		/// <param name="al">the container which holds the tree nodes.</param>
		private static void saveNode(TreeNode tn, ArrayList al)
		{
			// create a hashtable because it can be serialized
			Hashtable ht = new Hashtable();

			// construct the hash table, with key/value pairs
			ht.Add("Tag", tn.Tag);
			ht.Add("Text", tn.Text);
			ht.Add("FullPath", tn.FullPath);
			ht.Add("SelectedImageIndex", tn.SelectedImageIndex);
			ht.Add("ImageIndex", tn.ImageIndex);

			// add the hashtable to the arraylist, and recurse
			// until all nodes done.
			al.Add(ht);
			foreach(TreeNode tnChild in tn.Nodes)
			{	
				saveNode(tnChild, al);
			} // end of for
		} // end of write

		/// <summary>
		/// Loads a treeview from disk
		/// </summary>
		/// <param name="tree">the treeview</param>
		/// <param name="filename">the path to where it being loaded from.</param>
		/// <returns></returns>
		public static int LoadTreeView(TreeView tree, string filename)
		{
			if (!File.Exists(filename)) 
				return -2; // error, treeview file doesn't exist yet

			Stream streamRead = File.Open(filename, FileMode.Open);
			IFormatter formatReader = new BinaryFormatter();
			object o = null;
			
			try
			{
			    o = formatReader.Deserialize(streamRead);
			}
			catch (SerializationException)
			{
				streamRead.Close();
				return -1;
			}	
			streamRead.Close();
			ArrayList arNodes = o as ArrayList;

			// iterate our saved nodes and recreate them
			foreach (object obj in arNodes)
			{
				// create a new node as perhaps a child of another node
				Hashtable ht = obj as Hashtable;
				TreeNode tn = new TreeNode(ht["Text"].ToString());
				tn.Tag = ht["Tag"];
				tn.ImageIndex = Convert.ToInt32(ht["ImageIndex"].ToString());
				tn.SelectedImageIndex = Convert.ToInt32(ht["SelectedImageIndex"].ToString());
				
				string fullpath = ht["FullPath"].ToString();
				string [] parts = fullpath.Split(tree.PathSeparator.ToCharArray());
						
				// add the nore to the parent if we need to
				if (parts.Length > 1)
				{
					TreeNode tnSearch = null;
					// search the treeview.nodes collection to find 
					// our parent node.
					TreeNodeCollection tnc = tree.Nodes;
					searchNode(parts, ref tnSearch, tnc);		

					// add the node to the parent.
					if (tnSearch != null)
					{
						tnSearch.Nodes.Add(tn);
					}

				}
				else
				{
					tree.Nodes.Add(tn);
				}

			}

			return 0; //ok
		}

		/// <summary>
		/// Search the treeview for the node with matching string to be found
		/// </summary>
		/// <param name="parts">the parTs of the name to search (eg Tree.Parent.ChildX would be 3 parts)</param>
		/// <param name="parentNode">the parent noder to add the new node to (if we find parent)</param>
		/// <param name="nodes">the node collection to search</param>
		private static void searchNode(string [] parts, ref TreeNode parentNode, TreeNodeCollection nodes)
		{
			// the very last string actaully contains the text, so only need
			// to check upto value parts.Length -2.
			TreeNodeCollection level = nodes;
			parentNode = null;
			for (int i = 0; i < parts.Length - 1; i++)
			{
				TreeNode match = null;
				foreach (TreeNode t in level)
				{
					if (t.Text.Equals(parts[i]))
						match = t;
				}
				if (match == null)
				{
					parentNode = null;
					return;
				}
				// step one level deeper along the path.
				parentNode = match;
				level = match.Nodes;
			}
		}

	}
} // end of namespace
