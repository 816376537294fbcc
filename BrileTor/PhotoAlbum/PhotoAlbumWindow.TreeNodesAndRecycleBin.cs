/*
 * Maintains the photo tree in treeViewPhotoList, which holds year nodes with twelve month folders,
 * photo leaves marked by the image index SEE_MASK_INVOKELIST, and a top-level recycle bin found by
 * its image index: 14 when empty, 15 when it holds entries. Photos are appended under a folder
 * after a duplicate check and a minimum-size check. Deleting puts a copy of a photo or folder into
 * the bin, and the copy's PhotoEntry tag records the original node's FullPath in NodePath.
 * Restoring reads that path back through FindTreeNodeGivenFullPath to find the destination folder,
 * rebuilds the node there and drops the bin entry. Every method except FindTreeNodeGivenFullPath
 * catches its own exceptions, logs them through fileLogger and returns false, null or nothing, so
 * a failure ends that method's work at the failing step.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections;
using BrileTor.ApplicationFramework.Documents;
using OpenLicense;
using System.Windows.Forms;
using System.Timers;
using BrileTor.ApplicationFramework;
using BrileTor.PhotoAlbumViewer;
using BrileTor.SystemFramework.Logging;
using AgentObjects;

namespace BrileTor.PhotoAlbum
{
	#region Information Comment Block

	/*
	 * File				PhotoAlbumWindow.cs
	 * 
	*/

	#endregion Information Comment Block

	public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, IMessageFilter
	{
		/// <summary>
		/// Finds the first node in yearNodes whose text equals stryear, then that node's first
		/// child whose text equals strmonth, and appends a photo leaf there. The match is on the
		/// month name as text, for example "March", so it relies on the names written by
		/// GenerateTreeViewMonthNodes.
		/// </summary>
		private bool GenerateTreeViewYearNodes(TreeNode[] yearNodes, string stryear, string strmonth, PhotoEntry tag, string name)
		{
			try {

				for (int i = 0;i < yearNodes.Length;++i)
				{
					if (yearNodes[i].Text == stryear)
					{
						for (int j = 0;j < yearNodes[i].Nodes.Count;++j)
						{
							TreeNode ChildNode = yearNodes[i].Nodes[j];
							if (ChildNode.Text == strmonth)
							{
								TreeNode newnode = new TreeNode();
								newnode.Tag = tag;
								newnode.Text = name;
								// This image index is what marks a node as a photo leaf; the copy,
								// remove and restore methods below test for it.
								newnode.ImageIndex = SEE_MASK_INVOKELIST;
								newnode.SelectedImageIndex = SEE_MASK_INVOKELIST;
								ChildNode.Nodes.Add(newnode);
								SetBoldDateForFile(tag);
								return true;
							}
						}
					}
				}

				// Returns false when no year or month matches. It also returns false when an
				// exception is logged, so callers cannot tell the two cases apart.
				return false;

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:GenerateTreeViewYearNodes - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:GenerateTreeViewYearNodes - Error");
				return false;
			}
		}

		/// <summary>
		/// Appends January to December in calendar order after any children the parent already has,
		/// with no check for existing months. If an exception occurs partway, the months added
		/// before it stay.
		/// </summary>
		private void GenerateTreeViewMonthNodes(TreeNode parent, int imageIndex)
		{
			try {

				TreeNode childnode = new TreeNode();
				childnode.Text = "January";
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "February";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "March";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "April";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "May";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "June";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "July";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "August";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "September";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "October";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "November";
				parent.Nodes.Add(childnode);

				childnode = new TreeNode();
				childnode.ImageIndex = imageIndex;
				childnode.SelectedImageIndex = imageIndex;
				childnode.Text = "December";
				parent.Nodes.Add(childnode);

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:GenerateTreeViewMonthNodes - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:GenerateTreeViewMonthNodes - Error");
			}
		}

		/// <summary>
		/// Each year goes through InsertNewYearToTreeview, which keeps the order and skips years
		/// already present. The first entry that fails to convert ends the loop, and the years
		/// added before it stay.
		/// </summary>
		private void AddYearToTreeView(TreeNode parent, ArrayList newYears, int imageIndex)
		{
			try {
				for (int i = 0;i < newYears.Count;++i)
				{
					// Convert.ToInt16 accepts only -32768 to 32767. A value such as "2004" gives
					// 2004, while a non-numeric entry throws and is caught below.
					Int32 year = Convert.ToInt16(newYears[i]);
					InsertNewYearToTreeview(parent, year, imageIndex);
				}
			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddYearToTreeView - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddYearToTreeView - Error");
			}
		}

		/// <summary>
		/// Keeps the parent's children in descending year order and adds no year twice.
		/// </summary>
		private void InsertNewYearToTreeview(TreeNode parent, Int32 newYear, int imageIndex)
		{
			try {

				Int32 count = parent.Nodes.Count;
				Int32[] prevYears = new Int32[count];

				Int32 i;

				for (i = 0;i < count;++i)
				{
					// Every existing child's text must parse as a 16-bit integer. One non-numeric
					// child makes this throw, and then no year is inserted at all.
					prevYears[i] = Convert.ToInt16(parent.Nodes[i].Text);
				}

				TreeNode childnode = new TreeNode();
				// Year nodes always use image 46, while their months use the imageIndex passed in
				// by the caller.
				childnode.ImageIndex = 46;
				childnode.SelectedImageIndex = 46;
				childnode.Text = newYear.ToString();

				// The months are built before insertion, so the node arrives in the tree complete.
				// When the year turns out to be a duplicate, the node is simply discarded.
				GenerateTreeViewMonthNodes(childnode, imageIndex);

				// With existing years [2006, 2004, 2001], inserting 2005 fails against 2006 and
				// succeeds at index 1. Inserting 2004 hits the equality at index 1 and returns
				// without adding anything.
				for (i = 0;i < prevYears.Length;++i)
				{
					if (newYear > prevYears[i])
					{
						parent.Nodes.Insert(i, childnode);
						return;
					}	

					if (newYear == prevYears[i])
		            {
						return;
		            }
				}

				// Reached only when newYear is smaller than every existing year, or when the
				// parent is empty. For example, 1999 goes to the end.
				parent.Nodes.Insert(count, childnode);

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:InsertNewYearToTreeview - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:InsertNewYearToTreeview - Error");
			}
		}
		/// <summary>
		/// Appends a leaf for the tag's file unless the file is already under the parent or in the
		/// bin, or is below the minimum size. The leaf's text is the file's name, not its full
		/// path.
		/// </summary>
		private void AddTreeNodeGivenTag(TreeNode parent, PhotoEntry tag)
		{
			try {

				FileInfo finfo = new FileInfo(tag.FileName);

				// The duplicate test also looks inside the recycle bin, so a deleted photo cannot
				// be added again until it leaves the bin.
				if (checkForDuplicates(parent, tag.FileName))
				{
					return;
				}

				// MinimumFileSize is in KiB, so a value of 10 skips files under 10240 bytes.
				// Reading Length for a missing file throws FileNotFoundException, and the handler
				// below only logs it.
				if (finfo.Length < options.MinimumFileSize * 1024)
				{
					return;
				}

				TreeNode node = new TreeNode();
				node.Tag = tag;
				node.Text = finfo.Name;
				node.ImageIndex = SEE_MASK_INVOKELIST;
				node.SelectedImageIndex = SEE_MASK_INVOKELIST;

				// Inserting at the current child count is the same as appending, so both branches
				// put the node last.
				if (parent.GetNodeCount(false) != 0)
				{
					parent.Nodes.Insert(parent.GetNodeCount(false), node);
				}
				else
				{
					parent.Nodes.Add(node);
				}
			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddTreeNodeGivenTag - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddTreeNodeGivenTag - Error");
			}
		}

		/// <summary>
		/// Works like AddTreeNodeGivenTag, except that the PhotoEntry comes from a
		/// BrileTor.PhotoBrowser.ImageEntry built for the file.
		/// </summary>
		private void AddTreeNode(TreeNode parent, String name)
		{
			try {

				FileInfo finfo = new FileInfo(name);

				if (checkForDuplicates(parent, name))
				{
					return;
				}

				if (finfo.Length < options.MinimumFileSize * 1024)
				{
					return;
				}

				// Only the entry's Tag is kept on the node. It is read before Dispose, and the
				// entry itself is not used afterwards.
				BrileTor.PhotoBrowser.ImageEntry iEntry =  new BrileTor.PhotoBrowser.ImageEntry(name);
				PhotoEntry tag = iEntry.Tag;
				iEntry.Dispose();

				TreeNode node = new TreeNode();
				node.Tag = tag;
				node.Text = finfo.Name;
				node.ImageIndex = SEE_MASK_INVOKELIST;
				node.SelectedImageIndex = SEE_MASK_INVOKELIST;

				if (parent.GetNodeCount(false) != 0)
				{
					parent.Nodes.Insert(parent.GetNodeCount(false), node);
				}
				else
				{
					parent.Nodes.Add(node);
				}
			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddTreeNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddTreeNode - Error");
			}
		}

		/// <summary>
		/// Applies only the size filter, with no duplicate check, so calling it twice for one file
		/// gives two leaves.
		/// </summary>
		private void AddTreeNodeUnique(TreeNode parent, string name)
		{
			try {

				FileInfo finfo = new FileInfo(name);

				if (finfo.Length < options.MinimumFileSize * 1024)
				{
					return;
				}

				BrileTor.PhotoBrowser.ImageEntry iEntry =  new BrileTor.PhotoBrowser.ImageEntry(name);
				PhotoEntry tag = iEntry.Tag;
				iEntry.Dispose();

				TreeNode node = new TreeNode();
				node.Tag = tag;
				node.Text = finfo.Name;
				node.ImageIndex = SEE_MASK_INVOKELIST;
				node.SelectedImageIndex = SEE_MASK_INVOKELIST;

				if (parent.GetNodeCount(false) != 0)
				{
					parent.Nodes.Insert(parent.GetNodeCount(false), node);
				}
				else
				{
					parent.Nodes.Add(node);
				}
			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddTreeNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddTreeNode - Error");
			}
		}

		/// <summary>
		/// Adds the leaf with no file access, no size check and no duplicate check. The node's text
		/// is the given name rather than a name read from disk.
		/// </summary>
		private void AddTreeNodeUnique(TreeNode parent, PhotoEntry tag, string name)
		{
			try {

				TreeNode node = new TreeNode();
				node.Tag = tag;
				node.Text = name;
				node.ImageIndex = SEE_MASK_INVOKELIST;
				node.SelectedImageIndex = SEE_MASK_INVOKELIST;

				if (parent.GetNodeCount(false) != 0)
				{
					parent.Nodes.Insert(parent.GetNodeCount(false), node);
				}
				else
				{
					parent.Nodes.Add(node);
				}
			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddTreeNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddTreeNode - Error");
			}
		}

		/// <summary>
		/// Adds the file to the folder currently selected in the tree. If the selected node is a
		/// photo leaf, the file goes into that leaf's folder instead.
		/// </summary>
		private void AddTreeNode(String name)
		{
			try {

				FileInfo finfo = new FileInfo(name);

				TreeNode parent = treeViewPhotoList.SelectedNode;

				if (parent == null)
				{
					MessageBox.Show("There is no folder selected, so there is no place to add the file to.", "Add file error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// A photo leaf cannot hold children, so its parent becomes the target. That parent
				// is null only when the leaf sits at the top level.
				if (parent.ImageIndex == SEE_MASK_INVOKELIST)
				{
					// Go up one level
					parent = parent.Parent;
				}

				if (checkForDuplicates(parent, name))
				{
					return;
				}

				if (finfo.Length < options.MinimumFileSize * 1024)
				{
					return;
				}

				BrileTor.PhotoBrowser.ImageEntry iEntry =  new BrileTor.PhotoBrowser.ImageEntry(name);
				PhotoEntry tag = iEntry.Tag;
				iEntry.Dispose();

				TreeNode node = new TreeNode();
				node.Tag = tag;
				node.Text = finfo.Name;
				node.ImageIndex = SEE_MASK_INVOKELIST;
				node.SelectedImageIndex = SEE_MASK_INVOKELIST;

				if (parent.GetNodeCount(false) != 0)
				{
					parent.Nodes.Insert(parent.GetNodeCount(false), node);
				}
				else
				{
					parent.Nodes.Add(node);
				}
			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddTreeNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddTreeNode - Error");
			}
		}

		/// <summary>
		/// Each path in fileNames goes to the same selected folder. With nothing selected, the
		/// warning box appears once per file. AddTreeNode catches its own errors, so one bad file
		/// does not stop the loop.
		/// </summary>
		private void GenerateTreeViewNodes()
		{
			try {

				for (int i = 0; i < this.fileNames.Count ; i++)
				{
					AddTreeNode((string)this.fileNames[i]);
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:GenerateTreeViewNodes - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:GenerateTreeViewNodes - Error");
			}
		}

		/// <summary>
		/// Recursively copies oldNode's children under newNode, copying text and image indexes. On
		/// the way, it stamps each child's tag with that child's current FullPath.
		/// </summary>
		private void CopyRecycleTreeNode(TreeNode newNode, TreeNode oldNode)
		{
			try {

				if (oldNode.Nodes.Count > 0)
				{
					for (int i = 0;i < oldNode.Nodes.Count;++i)
					{
						TreeNode childNode = new TreeNode();

						// Photo leaves are copied flat, while any other node is also recursed
						// into. Both branches require every child to carry a PhotoEntry tag: a
						// null tag throws at NodePath, and the remaining children at that level
						// are not copied.
						if (oldNode.Nodes[i].ImageIndex == SEE_MASK_INVOKELIST)
						{
							childNode.Text = oldNode.Nodes[i].Text;
							childNode.SelectedImageIndex = oldNode.Nodes[i].SelectedImageIndex;
							childNode.ImageIndex = oldNode.Nodes[i].ImageIndex;
							PhotoEntry tag = (PhotoEntry)oldNode.Nodes[i].Tag;
							// The tag object is shared, not cloned, so the live node's tag is also
							// updated. The path is taken while the node still sits in its original
							// place.
							tag.NodePath = oldNode.Nodes[i].FullPath; 
							childNode.Tag = tag;
						}
						else
						{
							childNode.Text = oldNode.Nodes[i].Text;
							childNode.SelectedImageIndex = oldNode.Nodes[i].SelectedImageIndex;
							childNode.ImageIndex = oldNode.Nodes[i].ImageIndex;
							PhotoEntry tag = (PhotoEntry)oldNode.Nodes[i].Tag;
							tag.NodePath = oldNode.Nodes[i].FullPath; 
							childNode.Tag = tag;
							CopyRecycleTreeNode(childNode, oldNode.Nodes[i]);
						}

						newNode.Nodes.Add(childNode);
					}
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:CopyRecycleTreeNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:CopyRecycleTreeNode - Error");
			}
		}

		/// <summary>
		/// Does the same recursive copy as CopyRecycleTreeNode, but leaves the tags untouched. The
		/// copies refer to the same PhotoEntry objects as the originals.
		/// </summary>
		private void CopyTreeNode(TreeNode newNode, TreeNode oldNode)
		{
			try {

				if (oldNode.Nodes.Count > 0)
				{
					for (int i = 0;i < oldNode.Nodes.Count;++i)
					{
						TreeNode childNode = new TreeNode();

						if (oldNode.Nodes[i].ImageIndex == SEE_MASK_INVOKELIST)
						{
							childNode.Text = oldNode.Nodes[i].Text;
							childNode.Tag = oldNode.Nodes[i].Tag;
							childNode.SelectedImageIndex = oldNode.Nodes[i].SelectedImageIndex;
							childNode.ImageIndex = oldNode.Nodes[i].ImageIndex;
						}
						else
						{
							childNode.Text = oldNode.Nodes[i].Text;
							childNode.Tag = oldNode.Nodes[i].Tag;
							childNode.SelectedImageIndex = oldNode.Nodes[i].SelectedImageIndex;
							childNode.ImageIndex = oldNode.Nodes[i].ImageIndex;
							CopyTreeNode(childNode, oldNode.Nodes[i]);
						}

						newNode.Nodes.Add(childNode);
					}
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:CopyTreeNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:CopyTreeNode - Error");
			}
		}

		/// <summary>
		/// Puts a folder and its subtree into the bin as an image-17 entry. It must run before the
		/// folder is removed, because every NodePath is read from the nodes' current positions.
		/// </summary>
		private void AddFolderToRecycleBin(TreeNode deletingNode)
		{
			try {

				TreeNode childNode = new TreeNode();
				childNode.ImageIndex = 17;
				childNode.SelectedImageIndex = 17;
				childNode.Text = deletingNode.Text;
				childNode.Tag = deletingNode.FullPath;
	            PhotoEntry tag = (PhotoEntry)deletingNode.Tag;
				// The folder's own tag is reused without a copy. Its NodePath becomes, for
				// example, "Album\2004\March", which the restore later resolves to the parent
				// "2004".
				tag.NodePath = deletingNode.FullPath;
				childNode.Tag = tag;

				CopyRecycleTreeNode(childNode, deletingNode);

				// If there is no bin node, this is null, the Add below throws, and no entry is
				// created.
				TreeNode parent = GetRecyleBinNode();
				parent.Nodes.Add(childNode);
				parent.ImageIndex = 15;
				parent.SelectedImageIndex = 15;
			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddFolderToRecycleBin - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddFolderToRecycleBin - Error");
			}

		}

		/// <summary>
		/// Puts a single photo into the bin as an image-13 entry. RemoveNodeFromFolder calls it
		/// before removing the photo node.
		/// </summary>
		private void AddToRecycleBin(TreeNode deletingNode)
		{
			try {

				TreeNode childNode = new TreeNode();
				childNode.ImageIndex = 13;
				childNode.SelectedImageIndex = 13;
				childNode.Text = deletingNode.Text;

				// A copy: every folder holding the photo shares its tag, and each bin entry keeps
				// its own folder.
	            PhotoEntry tag = (PhotoEntry)((PhotoEntry)deletingNode.Tag).Clone();
				// Records the photo's full path, such as "Album\2004\March\pic.jpg", which the
				// restore later resolves to the "March" folder.
				tag.NodePath = deletingNode.FullPath;
				childNode.Tag = tag;

				TreeNode parent = GetRecyleBinNode();
				parent.Nodes.Add(childNode);
				// The bin switches to image 15 once it holds an entry. The restore methods set it
				// back to 14 when it becomes empty.
				parent.ImageIndex = 15;
				parent.SelectedImageIndex = 15;

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:AddToRecycleBin - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:AddToRecycleBin - Error");
			}

		}

		/// <summary>
		/// Looks only at top-level nodes and returns the first one whose image is 14 or 15. Returns
		/// null when there is none, or when an error occurs.
		/// </summary>
		private TreeNode GetRecyleBinNode()
		{
			try {

				Int32 i;
				for (i=0; i<treeViewPhotoList.Nodes.Count; i++)
				{
					if (treeViewPhotoList.Nodes[i].ImageIndex == 14 || treeViewPhotoList.Nodes[i].ImageIndex == 15)
					{
						return treeViewPhotoList.Nodes[i];
					}
				}

				return null;

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:GetRecyleBinNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:GetRecyleBinNode - Error");
				return null;
			}
		}

		/// <summary>
		/// Rebuilds one bin entry in the folder named by its saved NodePath. When bDeleteNode is
		/// true, a restored entry is also removed from the bin.
		/// </summary>
		private void RestoreFromRecycleBin(TreeNode node, bool bDeleteNode)
		{
			try {
				bool restored = false;

	            // Image 17 marks a folder entry created by AddFolderToRecycleBin. Any other entry
	            // is treated as a single photo.
	            if (node.ImageIndex == 17)
	            {
	                PhotoEntry tag1 = (PhotoEntry)node.Tag;
	                TreeNode parent1 = FindTreeNodeGivenFullPath(tag1.NodePath);
					if (parent1 != null)
					{
						TreeNode childNode1 = new TreeNode();
						childNode1.ImageIndex = 11;
						childNode1.SelectedImageIndex = 11;
						childNode1.Text = node.Text;
						childNode1.Tag = node.Tag;

		                // The restored folder is given image 11, whatever image it had before
		                // deletion. Its subtree keeps the same tag objects as the bin entry.
		                CopyTreeNode(childNode1, node);

						parent1.Nodes.Add(childNode1);
						restored = true;
					}
	            }
	            else
	            {
	                PhotoEntry tag2 = (PhotoEntry)node.Tag;
	                TreeNode parent2 = FindTreeNodeGivenFullPath(tag2.NodePath);

					if (parent2 != null)
					{
		                // The leaf is named after the file in tag2.FileName rather than the bin
		                // entry's text, and it reuses the tag that was cloned when the photo was
		                // binned.
		                FileInfo finfo = new FileInfo(tag2.FileName);
						TreeNode childNode2 = new TreeNode();
						childNode2.ImageIndex = SEE_MASK_INVOKELIST;
						childNode2.SelectedImageIndex = SEE_MASK_INVOKELIST;
		                childNode2.Tag = tag2;
		                childNode2.Text = finfo.Name;
						parent2.Nodes.Add(childNode2);
						restored = true;
					}
	            }
				
				// The bin entry stays when its original place could not be found.
				if (bDeleteNode && restored)
				{
					node.Remove();

					TreeNode recycleNode = GetRecyleBinNode();
					if (recycleNode.Nodes.Count == 0)
					{
						recycleNode.ImageIndex = 14;
						recycleNode.SelectedImageIndex = 14;
					}
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:RestoreFromRecycleBin - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:RestoreFromRecycleBin - Error");
			}
		}

		/// <summary>
		/// Restores the photos selected in photoPreview rather than tree nodes. This overload
		/// handles only photo entries and has no folder case.
		/// </summary>
		private void RestoreFromRecycleBin(bool bDeleteNode)
		{
			try {

				foreach (BrileTor.PhotoBrowser.ImageEntry iEntry in photoPreview.SelectedItems)
				{
		            PhotoEntry tag2 = iEntry.Tag;
		            TreeNode parent2 = FindTreeNodeGivenFullPath(tag2.NodePath);
					if (parent2 != null)
					{
		                FileInfo finfo = new FileInfo(tag2.FileName);
						TreeNode childNode2 = new TreeNode();
						childNode2.ImageIndex = SEE_MASK_INVOKELIST;
						childNode2.SelectedImageIndex = SEE_MASK_INVOKELIST;
		                childNode2.Tag = tag2;
		                childNode2.Text = finfo.Name;
						parent2.Nodes.Add(childNode2);
					}

					if (bDeleteNode && parent2 != null)
					{
		                TreeNode recycleNode = GetRecyleBinNode();
						// Removes the first bin entry at each level with the same FileName,
						// recursing into folder entries. The bin's image goes back to 14 once it
						// has no entries left.
						RemoveNodeFromFolder(recycleNode, tag2, false);

						if (recycleNode.Nodes.Count == 0)
						{
							recycleNode.ImageIndex = 14;
							recycleNode.SelectedImageIndex = 14;
						}
					}
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:RestoreFromRecycleBin - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:RestoreFromRecycleBin - Error");
			}
		}

		private void RestoreAllFromRecycleBin()
		{
			try {

	            // With no bin node, the loop below throws on null and only logs the error.
	            TreeNode recycleNode = GetRecyleBinNode();
				// A copy of the bin's nodes is walked, so each restored entry can leave the bin at
				// once; those whose place could not be found stay.
				foreach (TreeNode node in new ArrayList(recycleNode.Nodes))
				{
					RestoreFromRecycleBin(node, true);
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:RestoreAllFromRecycleBin - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:RestoreAllFromRecycleBin - Error");
			}
		}

        /// <summary>
        /// Only two segments of the saved path are used: the second names a node searched anywhere
        /// in the tree, and the next-to-last names a node searched beneath it. For
        /// "Album\2004\March\pic.jpg" that is "2004", then "March", the folder the picture sat in.
        /// For a folder path "Album\2004\March" it is "2004", then "2004", the parent of the
        /// folder. A two-segment path "Album\Trip" names the root "Album" twice. A path with
        /// fewer than two segments throws here, outside any handler.
        /// </summary>
        private TreeNode FindTreeNodeGivenFullPath(String fullpath)
        {
			string[] strs = fullpath.Split('\\');

	        TreeNode level2Node = FindTreeNodeByName(strs[Math.Min(1, strs.Length - 2)]);
			// The second search starts at level2Node itself, so in the folder and two-segment
			// cases that node is returned directly. Names are matched by text only, so if two
			// roots contain "2004", the first in tree order wins. When level2Node is null,
			// FindTreeNode logs the error and returns null, and the restore then does nothing.
			return FindTreeNode(level2Node,strs[strs.Length - 2]);				
        }

		/// <summary>
		/// Runs FindTreeNode on each top-level node in order and returns the first match, or null
		/// if nothing matches.
		/// </summary>
		private TreeNode FindTreeNodeByName(String name)
		{
			try {

				for (int i = 0;i < treeViewPhotoList.Nodes.Count;i++)
				{
					TreeNode node = FindTreeNode(treeViewPhotoList.Nodes[i] ,name);
					if (node != null)
					{
						return node;
					}		
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:FindTreeNodeByName - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:FindTreeNodeByName - Error");
			}

			return null;

		}

		/// <summary>
		/// A depth-first search that tests the parent's own text first. Children that have children
		/// are searched recursively, and their text is tested at the start of that recursive call.
		/// </summary>
		private TreeNode FindTreeNode(TreeNode parent, String name)
		{
			try {

                if (parent.Text == name)
                {
                    return parent;
                }

                if (parent.Nodes.Count == 0)
                {
                    return null;
                }

				for (int i=0;i < parent.Nodes.Count;i++)
				{
                    try
                    {
                        // Folders without children, such as empty months, take the leaf branch and
                        // are compared by text. Their null tag then fails the name test
                        // harmlessly.
                        if (parent.Nodes[i].Nodes != null && parent.Nodes[i].Nodes.Count > 0)
                        {
                            TreeNode n = FindTreeNode(parent.Nodes[i], name);
                            if (n != null)
                            {
                                return n;
                            }
                        }
                        else
                        {
                            if (parent.Nodes[i].Text == name)
                            {
                                return parent.Nodes[i];
                            }

                            // In case the file name has been changed
                            try
                            {
                                // Lets a leaf match on PhotoEntry.Name when its displayed text
                                // differs. A tag of another type throws on the cast, and the empty
                                // catch ignores it.
                                PhotoEntry tag = (PhotoEntry)parent.Nodes[i].Tag;
                                if (tag != null && tag.Name == name)
                                {
                                    return parent.Nodes[i];
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:FindTreeNode - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:FindTreeNode - Error");
			}

			return null;

		}
		/// <summary>
		/// Searches below node for photo entries whose FileName equals path.FileName and removes
		/// them. When bMoveToRecycle is true, each removed photo is first copied into the bin.
		/// </summary>
		private void RemoveNodeFromFolder(TreeNode node, PhotoEntry path, bool bMoveToRecycle)
		{
			try {

				for (int i=0;i < node.Nodes.Count;i++)
				{
					TreeNode childNode = node.Nodes[i];
					// Image 13 lets the search also find photo entries inside the bin. Every other
					// node, including image-17 folder entries, is recursed into.
					if (childNode.ImageIndex == SEE_MASK_INVOKELIST || childNode.ImageIndex == 13)
					{
						PhotoEntry tag = (PhotoEntry)childNode.Tag;
						if (tag.FileName == path.FileName)
	                    {
							if (bMoveToRecycle)
							{
								// This copy must come before Remove, because AddToRecycleBin reads
								// the node's FullPath from its current place.
								AddToRecycleBin(node.Nodes[i]);
							}

							node.Nodes[i].Remove();
							bTreeViewModified = true;
		                    // Stops scanning this level after the first match, so at most one node
		                    // is removed per folder. Siblings after the match are not searched,
		                    // and the loop never indexes the shifted collection.
		                    break;
						}
					}
			        else
			        {
						RemoveNodeFromFolder(childNode, path, bMoveToRecycle);
			        }

				}


			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:RemoveNodeFromFolder - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:RemoveNodeFromFolder - Error");
			}
		}

		/// <summary>
		/// Applies RemoveNodeFromFolder to each top-level folder. A photo filed in several folders
		/// is removed from each of them. When bMoveToRecycle is false, the bin is searched as well,
		/// so its entries for the photo are dropped too.
		/// </summary>
		private void RemoveNodeFromTreeView(PhotoEntry path, bool bMoveToRecycle)
		{
			try {

				for (int i=0;i < treeViewPhotoList.Nodes.Count;i++)
				{
					TreeNode childNode = treeViewPhotoList.Nodes[i];
					// Top-level picture nodes are skipped, and the bin when photos move to it.
					if (childNode.ImageIndex != SEE_MASK_INVOKELIST && !(bMoveToRecycle && childNode == GetRecyleBinNode()))
					{
		                RemoveNodeFromFolder(childNode, path, bMoveToRecycle);
					}
				}

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:RemoveNodeFromTreeView - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:RemoveNodeFromTreeView - Error");
			}
		}

		/// <summary>
		/// Reports a duplicate when checkForTreeNodes finds the name under the target folder or
		/// under the bin. If an exception occurs, it returns false, so the file is treated as new.
		/// </summary>
		private bool checkForDuplicates(TreeNode parent, string fileName)
		{
			try {

				if (checkForTreeNodes(parent, fileName))
				{
					return true;
				}

				TreeNode recycleNode = GetRecyleBinNode();
				if (checkForTreeNodes(recycleNode, fileName))
				{
					return true;
				}
            
				return false;

			} catch (Exception e) {
				fileLogger.Log (Level.Debug, "PhotoAlbumWindow:checkForDuplicates - " + e.ToString());
				fileLogger.Log (Level.Exception, "PhotoAlbumWindow:checkForDuplicates - Error");
				return false;
			}
        }

	}
}
