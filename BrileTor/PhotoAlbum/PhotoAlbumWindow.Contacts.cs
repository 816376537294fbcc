/*
 * Handles the contact-book side of the album window and restores a saved view. RestoreView takes a
 * PhotoView, uses its ViewState to pick a pane and toolbar button, and reapplies that view's
 * stored layout, selection, search or calendar range. The contact methods load and save the
 * contact tree to a file and keep the tab pages and buttons in step with the selected tree node.
 * They also read the editing controls back into Contact and Group objects.
 * IntializeContactControls seeds one dated row in each of the birthday, spouse-birthday and
 * anniversary lists, and BuildPhotoContact later reads that first row back, so the rows must exist
 * when a contact is built.
 */
#region Using directives

using System;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Timers;
using System.Resources;
using System.Xml.Serialization;
using Microsoft.Win32;

using AxAgentObjects;
using SpeechLib;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoCalendar;

#endregion

namespace BrileTor.PhotoAlbum
{
    public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
    {
        #region View
        /// <summary>
        /// Puts the window back into the state stored in pView. Each case runs in the same order:
        /// select the navigation pane if it differs, reset the toolbar buttons and push the one for
        /// this view, toggle the group boxes, then apply the view-specific data. The pView argument
        /// must be the subclass that matches its ViewState, because each case casts to it directly.
        /// </summary>
        private void RestoreView(PhotoView pView)
        {
            try
            {
                ViewState viewState = pView.ViewState;
                // The flag is set before any pane, node or control change below, because those
                // changes can raise control events while the view is being restored.
                bRestoring = true;

                switch (viewState)
                {
                    case ViewState.Organize:
                        {
                            PhotoAlbumWindow.OrganizeView orgView = (PhotoAlbumWindow.OrganizeView)pView;

                            // The pane is only assigned when it differs, so re-selecting the
                            // current pane does not cause a second switch.
                            if (EyefinderAlbum.SelectedPane != this.navPaneOrganize)
                            {
                                EyefinderAlbum.SelectedPane = this.navPaneOrganize;
                            }

                            UnpushAllViewButtons();
                            this.toolBarButtonOrganize.Pushed = true;

                            this.groupBoxRight.Visible = true;
                            this.statusBarTools.Visible = true;
                            this.groupBoxPhotoCalendar.Visible = false;

                            // The group box takes the saved tracker height first. The size
                            // branches below then recompute photoTrackerHeight from that box's
                            // current height.
                            this.groupBoxRightTop.Height = orgView.TrackerHeight;
                            this.photoTrackerHeight = orgView.TrackerHeight;

                            // A different saved node is selected and the preview list is filled
                            // for it. If the same node is already selected, only the view size and
                            // tracker height are reapplied, and the preview list is left as it is.
                            if (this.treeViewPhotoList.SelectedNode != orgView.SelectedNode)
                            {
                                this.treeViewPhotoList.SelectedNode = orgView.SelectedNode;

                                this.options.ViewSize = orgView.ViewSize;
                                SetPreviewSize();

                                // Worked case: if the group box is 400 high, Small gives a tracker
                                // height of 200 and any other size gives 400.
                                if (options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Small)
                                {
                                    this.photoTrackerHeight = this.groupBoxRightTop.Height / 2;
                                }
                                else
                                {
                                    this.photoTrackerHeight = this.groupBoxRightTop.Height;
                                }

                                OnViewSizeChanged();

                                PopulateListViewPreView(orgView.SelectedNode);
                            }
                            else
                            {
                                this.options.ViewSize = orgView.ViewSize;
                                SetPreviewSize();

                                if (options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Small)
                                {
                                    this.photoTrackerHeight = this.groupBoxRightTop.Height / 2;
                                }
                                else
                                {
                                    this.photoTrackerHeight = this.groupBoxRightTop.Height;
                                }

                                OnViewSizeChanged();
                            }

                            break;
                        }
                    // The calendar view hides the right-hand group box and status bar and shows
                    // the calendar box instead.
                    case ViewState.Calendar:
                        {
                            PhotoAlbumWindow.CalendarView calView = (PhotoAlbumWindow.CalendarView)pView;

                            if (EyefinderAlbum.SelectedPane != this.navPaneCalendar)
                            {
                                EyefinderAlbum.SelectedPane = this.navPaneCalendar;
                            }

                            UnpushAllViewButtons();
                            this.toolBarButtonCalendar.Pushed = true;

                            this.groupBoxRight.Visible = false;
                            this.statusBarTools.Visible = false;
                            this.groupBoxPhotoCalendar.Visible = true;

                            // The calendar control and PhotoCalendar both get the same saved start
                            // date. DateSelected is called last, after StartDate, EndDate and
                            // PhotoList are set, so it receives the complete range and photo list.
                            this.calendarAlbum.SelectionStart = calView.SelectiontStart;

                            PhotoCalendar.StartDate = calView.SelectiontStart;
                            PhotoCalendar.EndDate = calView.SelecttionEnd;
                            PhotoCalendar.PhotoList = calView.PhotoList;
                            PhotoCalendar.DateSelected(calView.SelectiontStart, calView.SelecttionEnd);

                            break;
                        }
                    case ViewState.Search:
                        {
                            PhotoAlbumWindow.SearchView searchView = (PhotoAlbumWindow.SearchView)pView;
                            TreeNode nSearch;
                            int i;
                            string p;

                            if (EyefinderAlbum.SelectedPane != navPaneSearch)
                            {
                                EyefinderAlbum.SelectedPane = navPaneSearch;
                            }

                            UnpushAllViewButtons();
                            this.toolBarButtonSearch.Pushed = true;

                            this.groupBoxRight.Visible = true;
                            this.statusBarTools.Visible = true;
                            this.groupBoxPhotoCalendar.Visible = false;

                            // The saved date range is written into options before
                            // InitializeSearchControls and PopulateSearchFolders run, which keeps
                            // the restored range in options when those calls set up the search
                            // controls.
                            this.options.SearchStartDate = searchView.SearchStart;
                            this.options.SearchEndDate = searchView.SearchEnd;
                            InitializeSearchControls();

                            PopulateSearchFolders();

                            // Exactly one radio button ends up checked: the file-name option when
                            // SearchFileNames is true, and the daily-nodes option otherwise.
                            this.radioButtonFileName.Checked = searchView.SearchFileNames;
                            this.radioButtonDailyNodes.Checked = !searchView.SearchFileNames;
                            this.textBoxSearchText.Text = searchView.SearchText;

                            this.groupBoxRightTop.Height = searchView.TrackerHeight;
                            this.photoTrackerHeight = searchView.TrackerHeight;

                            // The search node's children are cleared and rebuilt from the saved
                            // photo list, one node per entry, using each entry's ToString text. An
                            // empty list leaves the node with no children.
                            nSearch = GetSearchNode();
                            nSearch.Nodes.Clear();

                            for (i = 0; i < searchView.PhotoList.Count; i++)
                            {
                                p = searchView.PhotoList[i].ToString();
                                AddTreeNode(nSearch, p);
                            }

                            // The node is only selected, and the view size reapplied, when it is
                            // not already selected. Unlike the Organize case, the preview list is
                            // repopulated for the search node either way.
                            if (this.treeViewPhotoList.SelectedNode != nSearch)
                            {
                                this.treeViewPhotoList.SelectedNode = nSearch;

                                this.options.ViewSize = searchView.ViewSize;
                                SetPreviewSize();

                                if (options.ViewSize == BrileTor.PhotoBrowser.ViewSize.Small)
                                {
                                    this.photoTrackerHeight = this.groupBoxRightTop.Height / 2;
                                }
                                else
                                {
                                    this.photoTrackerHeight = this.groupBoxRightTop.Height;
                                }

                                OnViewSizeChanged();
                            }

                            PopulateListViewPreView(nSearch);

                            break;
                        }

                    // The contacts view restores no stored data. It only switches the pane and
                    // panels and puts keyboard focus in the contact-name search box.
                    case ViewState.Contacts:
                        {
                            if (EyefinderAlbum.SelectedPane != navPaneContacts)
                            {
                                EyefinderAlbum.SelectedPane = navPaneContacts;
                            }

                            UnpushAllViewButtons();
                            this.toolBarButtonContact.Pushed = true;

                            this.groupBoxContact.Visible = true;
                            this.groupBoxRight.Visible = false;
                            this.statusBarTools.Visible = true;
                            this.groupBoxPhotoCalendar.Visible = false;

                            this.statusBarTools.Visible = false;
                            this.textBoxFindContactName.Focus();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged twice: the full exception at Debug level and a short message
                // at Exception level. It is not rethrown, so any steps before the failure stay
                // applied.
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:RestoreView - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:RestoreView - Error");
            }
        }
        #endregion

        #region Search
        /// <summary>
        /// The search case-sensitivity option follows the check box directly on every change.
        /// </summary>
        private void checkBoxCaseSensitive_CheckedChanged(object sender, System.EventArgs e)
        {
            options.SearchCaseSensitive = checkBoxCaseSensitive.Checked;
        }
        #endregion

        #region Contact
        /// <summary>
        /// Fills the contact tree from photoContactFileName using TreeViewManager. When the file
        /// does not exist, the tree is not cleared and keeps whatever nodes it already has.
        /// </summary>
        private void LoadPhotoContact()
        {
            try
            {
                if (File.Exists(photoContactFileName))
                {
                    // The nodes are cleared before loading so the file's nodes replace the current
                    // ones instead of being appended to them.
                    this.treeViewContact.Nodes.Clear();
                    TreeViewManager.LoadTreeView(this.treeViewContact, photoContactFileName);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:LoadPhotoContact - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:LoadPhotoContact - Error");
            }
        }

        /// <summary>
        /// Writes the contact tree to photoContactFileName, but only when bContactModified is set.
        /// </summary>
        private void SavePhotoContact()
        {
            try
            {
                if (bContactModified)
                {
                    // The flag is cleared before the save. If SaveTreeView throws, the flag stays
                    // false, and later calls skip the save until something sets it again.
                    bContactModified = false;
                    TreeViewManager.SaveTreeView(this.treeViewContact, photoContactFileName);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SavePhotoContact - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SavePhotoContact - Error");
            }
        }

        /// <summary>
        /// Sets the starting state of the contact panel. Every edit, group and add/delete button
        /// starts disabled.
        /// </summary>
        private void IntializeContactControls()
        {
            try
            {
                this.xpButtonAddEmail.Enabled = false;
                this.xpButtonEditEmail.Enabled = false;
                this.xpButtonRemoveEmail.Enabled = false;
                this.xpButtonSetDefaultEmail.Enabled = false;

                this.xpButtonGroupProperties.Enabled = false;
                this.xpButtonGroupRemove.Enabled = false;
                this.xpButtonEditChild.Enabled = false;
                this.xpButtonRemoveChild.Enabled = false;

                this.xpButtonAddNewContact.Enabled = false;
                this.xpButtonAddNewGroup.Enabled = false;
                this.xpButtonDeleteContact.Enabled = false;

                GlacialComponents.Controls.GLItem glItem;

                // One row dated today is added to each of the three date lists. BuildPhotoContact
                // parses Items[0].SubItems[1] of these lists, so each list needs this first row.
                // Both ToLongDateString and DateTime.Parse use the current culture, which lets the
                // text parse back to the same date.
                glItem = this.glacialListBirthday.Items.Add("");
                glItem.SubItems[0].ImageIndex = 26;
                glItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                glItem.SubItems[1].Text = System.DateTime.Today.ToLongDateString();

                glItem = this.glacialListSpouseBirthday.Items.Add("");
                glItem.SubItems[0].ImageIndex = 26;
                glItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                glItem.SubItems[1].Text = System.DateTime.Today.ToLongDateString();

                glItem = this.glacialListAnniversary.Items.Add("");
                glItem.SubItems[0].ImageIndex = 26;
                glItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                glItem.SubItems[1].Text = System.DateTime.Today.ToLongDateString();

                // Selects the first root node and applies its button and tab state. If the tree
                // has no nodes, Nodes[0] throws and the error is only logged, so ExpandAll is not
                // reached.
                this.treeViewContact.SelectedNode = this.treeViewContact.Nodes[0];
                OnSelectedTreeNodeChanged();

                this.treeViewContact.ExpandAll();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:IntializeContactControls - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:IntializeContactControls - Error");
            }
        }

        /// <summary>
        /// Empties every list on the contact tab pages. This includes the three date lists, so
        /// BuildPhotoContact fails on Items[0] until those rows are added again.
        /// </summary>
        private void ClearTabControlPages()
        {
            this.glacialListAllContacts.Items.Clear();
            this.glacialListAnniversary.Items.Clear();
            this.glacialListBirthday.Items.Clear();
            this.glacialListChildren.Items.Clear();
            this.glacialListGroupMember.Items.Clear();
            this.glacialListHomeEmail.Items.Clear();
            this.glacialListSpouseBirthday.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the tab control with the Home, Company and Personal pages, in that order.
        /// </summary>
        private void ResetTabControlPages()
        {
            try
            {
                // Layout is suspended while the pages are removed and re-added, and resumed again
                // in the catch block so a failure cannot leave layout suspended.
                this.tabControlContact.SuspendLayout();

                this.tabControlContact.Controls.Clear();

                this.tabControlContact.Controls.Add(this.tabPageHome);
                this.tabControlContact.Controls.Add(this.tabPageCompany);
                this.tabControlContact.Controls.Add(this.tabPagePersonal);

                this.tabControlContact.ResumeLayout();
            }
            catch (Exception ex)
            {
                this.tabControlContact.ResumeLayout();
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ResetTabControlPages - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ResetTabControlPages - Error");
            }
        }

        /// <summary>
        /// Holds the image index of the last page layout built by ResetTabControlPages(int), so a
        /// repeat request with the same index returns early. It starts at 0, so a first call with 0
        /// builds nothing. The parameterless overload does not update this field.
        /// </summary>
        private int _imageIndex;
        /// <summary>
        /// Chooses the tab pages from an image index. 28 gives the group page followed by Home, 27
        /// gives Home, Company and Personal, and any other value gives the all-contacts page
        /// followed by Home.
        /// </summary>
        private void ResetTabControlPages(int imIndex)
        {
            try
            {
                if (_imageIndex == imIndex) return;

                this.tabControlContact.SuspendLayout();

                this.tabControlContact.Controls.Clear();

                if (imIndex == 28)
                {
                    this.tabControlContact.Controls.Add(this.tabPageGroup);
                    this.tabControlContact.TabPages.Add(this.tabPageHome);
                }
                else if (imIndex == 27)
                {
                    this.tabControlContact.Controls.Add(this.tabPageHome);
                    this.tabControlContact.Controls.Add(this.tabPageCompany);
                    this.tabControlContact.Controls.Add(this.tabPagePersonal);
                }
                else
                {
                    this.tabControlContact.Controls.Add(this.tabPageAllContacts);
                    this.tabControlContact.TabPages.Add(this.tabPageHome);
                }

                // The index is stored only after the pages are rebuilt. If the rebuild throws
                // first, the field keeps the old value and the next call with the same index tries
                // again.
                _imageIndex = imIndex;

                this.tabControlContact.ResumeLayout();
            }
            catch (Exception ex)
            {
                this.tabControlContact.ResumeLayout();
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ResetTabControlPages - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ResetTabControlPages - Error");
            }
        }

        /// <summary>
        /// Switches the panel into adding a group: it shows the group page layout and relabels the
        /// add button. It enables Add and disables Update so the new group is added rather than
        /// saved over the selected node.
        /// </summary>
        private void menuItemContextContactNewGroup_Click(object sender, System.EventArgs e)
        {
            ResetTabControlPages(28);
            this.xpButtonAddContact.Text = "Add Group";
            this.xpButtonAddContact.ImageIndex = 28;
            this.xpButtonAddContact.Enabled = true;
            this.xpButtonUpdateContact.Enabled = false;
        }

        /// <summary>
        /// Same as the new-group handler, but it uses the contact page layout and a different
        /// button image, and it also clears the contact tab pages so the form starts empty.
        /// </summary>
        private void menuItemContextContactNewContact_Click(object sender, System.EventArgs e)
        {
            ResetTabControlPages(27);
            this.xpButtonAddContact.Text = "Add Contact";
            this.xpButtonAddContact.ImageIndex = 29;
            this.xpButtonAddContact.Enabled = true;
            this.xpButtonUpdateContact.Enabled = false;
            ClearContactTabPages();
        }

        /// <summary>
        /// Deleting from the context menu only switches the tabs to the contact page layout.
        /// </summary>
        private void menuItemContextContactDeleteContact_Click(object sender, System.EventArgs e)
        {
            ResetTabControlPages(27);
        }

        /// <summary>
        /// Every selection change in the contact tree goes through OnSelectedTreeNodeChanged, which
        /// updates the buttons and the selectedContactNode field.
        /// </summary>
        private void treeViewContact_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                OnSelectedTreeNodeChanged();
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewContact_MouseUp - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewContact_MouseUp - Error");
            }
        }

        /// <summary>
        /// Opens the member picker for the selected group and offers every contact gathered from
        /// the tree's first root node. The cast to Group throws if selectedContactNode is null or
        /// its Tag is not a Group. That error is caught and only logged.
        /// </summary>
        private void xpButtonGroupSelectMember_Click(object sender, System.EventArgs e)
        {
            try
            {
                PhotoContactCollection pcl = new PhotoContactCollection();

                TreeNode tn = this.treeViewContact.Nodes[0];
                GetAllContacts(tn, pcl);

                Group grp = (Group)selectedContactNode.Tag;

                PhotoDialog.SelectMemberForm memFrm = new PhotoDialog.SelectMemberForm(pcl, grp);

                DialogResult ret = memFrm.ShowDialog();

                if (ret == DialogResult.OK)
                {
                    PhotoContactCollection pclColl = memFrm.Members;

                    // On OK, the group's member list is replaced completely, not merged. The list
                    // control is then rebuilt to match, and each row keeps its contact in Tag so
                    // BuildPhotoGroup can read the members back from the rows.
                    grp.Items.Clear();
                    grp.Items.AddRange(pclColl);

                    this.glacialListGroupMember.Items.Clear();

                    foreach (PhotoContact pc in pclColl)
                    {
                        GlacialComponents.Controls.GLItem glItem = this.glacialListGroupMember.Items.Add("");

                        glItem.SubItems[0].ImageIndex = 27;
                        glItem.SubItems[1].Text = pc.FullName();
                        glItem.SubItems[2].Text = pc.Address();
                        glItem.Tag = pc;
                    }
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonGroupSelectMember_Click - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonGroupSelectMember_Click - Error");
            }
        }

        /// <summary>
        /// Creates a contact with the new-contact dialog and adds it to the group member list
        /// control. It is not added to any Group object here; BuildPhotoGroup picks it up later
        /// from the row's Tag.
        /// </summary>
        private void xpButtonGroupNewContact_Click(object sender, System.EventArgs e)
        {
            try
            {
                PhotoDialog.NewContactForm ncForm = new PhotoDialog.NewContactForm(true);
                DialogResult ret = ncForm.ShowDialog();

                if (ret == DialogResult.OK)
                {
                    // The dialog's PhotoContact is cast to Contact. BuildPhotoGroup needs a
                    // Contact in every member row's Tag.
                    Contact contact = (Contact)ncForm.PhotoContact;

                    GlacialComponents.Controls.GLItem glItem = this.glacialListGroupMember.Items.Add("");

                    glItem.SubItems[0].ImageIndex = 27;
                    glItem.SubItems[1].Text = contact.FullName();
                    glItem.SubItems[2].Text = contact.Address();
                    glItem.Tag = contact;

                    this.glacialListGroupMember.Invalidate(true);
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonGroupNewContact_Click - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonGroupNewContact_Click - Error");
            }
        }

        /// <summary>
        /// Adds a child row with the placeholder name NewChild and today's long date.
        /// BuildPhotoContact parses column 2 of each child row with DateTime.Parse, so that column
        /// must hold a parseable date.
        /// </summary>
        private void xpButtonAddChild_Click(object sender, System.EventArgs e)
        {
            GlacialComponents.Controls.GLItem glItem = this.glacialListChildren.Items.Add("");

            glItem.SubItems[0].ImageIndex = 27;
            glItem.SubItems[1].Text = "NewChild";
            glItem.SubItems[2].Text = System.DateTime.Today.ToLongDateString();

            this.glacialListChildren.Invalidate(true);
        }

        private void xpButtonRemoveChild_Click(object sender, System.EventArgs e)
        {
            // Walks the selection from the last index down, so that if a removal shrinks
            // SelectedItems, the indexes still left point at entries not yet handled.
            for (int i = this.glacialListChildren.SelectedItems.Count - 1; i >= 0; i--)
            {
                GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem)this.glacialListChildren.SelectedItems[i];
                this.glacialListChildren.Items.Remove(item);
            }

            // The row-click handler is called with null arguments only to refresh the edit and
            // remove button states; it does not read its arguments.
            glacialListChildren_RowClickedEvent(null, null);
            this.glacialListChildren.Invalidate(true);
        }

        /// <summary>
        /// Opens the embedded editor on the name column of the first selected child. The row-click
        /// handler enables this button only when exactly one row is selected.
        /// </summary>
        private void xpButtonEditChild_Click(object sender, System.EventArgs e)
        {
            GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem)this.glacialListChildren.SelectedItems[0];
            this.glacialListChildren.ActivateEmbeddedControl(1, item, item.SubItems[1]);
        }

        /// <summary>
        /// Example: with three rows selected, Edit is disabled and Remove is enabled. With no
        /// selection, both are disabled.
        /// </summary>
        private void glacialListChildren_RowClickedEvent(object source, GlacialComponents.Controls.ClickEventArgs e)
        {
            if (this.glacialListChildren.SelectedItems.Count == 1)
            {
                this.xpButtonEditChild.Enabled = true;
            }
            else
            {
                this.xpButtonEditChild.Enabled = false;
            }

            if (this.glacialListChildren.SelectedItems.Count > 0)
            {
                this.xpButtonRemoveChild.Enabled = true;
            }
            else
            {
                this.xpButtonRemoveChild.Enabled = false;
            }
        }

        /// <summary>
        /// The toolbar add buttons reuse the context-menu handlers, passing null for sender and
        /// args, which those handlers do not read.
        /// </summary>
        private void xpButtonAddNewGroup_Click(object sender, System.EventArgs e)
        {
            menuItemContextContactNewGroup_Click(null, null);
        }

        private void xpButtonAddNewContact_Click(object sender, System.EventArgs e)
        {
            menuItemContextContactNewContact_Click(null, null);
        }

        /// <summary>
        /// Updates the buttons from the selected node's image index. With 27, it disables add,
        /// enables delete, fills the tab pages from the node and then enables Update. With 48, it
        /// enables add and disables delete. Any other index leaves the buttons as they are.
        /// </summary>
        private void OnSelectedTreeNodeChanged()
        {
            try
            {
                int imIndex = this.treeViewContact.SelectedNode.ImageIndex;

                if (imIndex == 27)
                {
                    this.xpButtonAddNewContact.Enabled = false;
                    this.xpButtonDeleteContact.Enabled = true;

                    PopulateContactTabPages();

                    this.xpButtonUpdateContact.Enabled = true;
                }
                else if (imIndex == 48)
                {
                    this.xpButtonAddNewContact.Enabled = true;
                    this.xpButtonDeleteContact.Enabled = false;
                }

                // The selection is stored for every index. If SelectedNode is null, the first line
                // throws, and selectedContactNode keeps its previous value.
                this.selectedContactNode = this.treeViewContact.SelectedNode;
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:OnSelectedTreeNodeChanged - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:OnSelectedTreeNodeChanged - Error");
            }
        }

        /// <summary>
        /// Requires non-empty first name, last name, home address, city and home phone. Only zero
        /// length is checked, so text made of spaces passes.
        /// </summary>
        private bool ValidContact()
        {
            if (this.textBoxFirstName.Text.Length == 0)
            {
                return false;
            }

            if (this.textBoxLastName.Text.Length == 0)
            {
                return false;
            }

            if (this.textBoxHomeAddress.Text.Length == 0)
            {
                return false;
            }

            if (this.textBoxHomeCity.Text.Length == 0)
            {
                return false;
            }

            if (this.textBoxHomePhone.Text.Length == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A group needs only a non-empty name.
        /// </summary>
        private bool ValidGroup()
        {
            if (this.textBoxGroupName.Text.Length == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null both when ValidGroup fails and when building throws, so callers cannot tell
        /// those two cases apart.
        /// </summary>
        private Group BuildPhotoGroup()
        {
            try
            {
                if (ValidGroup())
                {
                    Group grp = new Group();

                    grp.GroupName = this.textBoxGroupName.Text;

                    for (int i = 0; i < this.glacialListGroupMember.Items.Count; i++)
                    {
                        GlacialComponents.Controls.GLItem glItem = this.glacialListGroupMember.Items[i];

                        // Each member row must carry a Contact in Tag, as both member handlers
                        // set. A row with any other Tag makes the cast throw, and the method then
                        // returns null.
                        Contact pc = (Contact)glItem.Tag;

                        grp.Items.Add(pc);

                    }

                    return grp;
                }
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:BuildPhotoGroup - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:BuildPhotoGroup - Error");
            }

            return null;
        }

        /// <summary>
        /// Copies the home, company and personal fields into a new Contact. Any failure, such as a
        /// missing date row or an unparseable date, is logged and gives null.
        /// </summary>
        private Contact BuildPhotoContact()
        {
            try
            {
                Contact contact = new Contact();

                contact.FirstName = this.textBoxFirstName.Text;
                contact.MiddleName = this.textBoxMiddleName.Text;
                contact.LastName = this.textBoxLastName.Text;
                contact.StreetAddress = this.textBoxHomeAddress.Text;
                contact.City = this.textBoxHomeCity.Text;
                contact.State = this.textBoxHomeState.Text;
                contact.Country = this.textBoxHomeCountry.Text;
                contact.PostalCode = this.textBoxHomePostalCode.Text;
                contact.HomePhoneNumber = this.textBoxHomePhone.Text;
                contact.HomeFaxNumber = this.textBoxHomeFax.Text;
                contact.MobilePhotoNumber = this.textBoxHomeMobilePhone.Text;

                // Each email row must hold the address in column 1 and a CheckBox control in
                // column 2. The check box's state becomes the address's default flag.
                for (int i = 0; i < this.glacialListHomeEmail.Items.Count; i++)
                {
                    string emailAddress = this.glacialListHomeEmail.Items[i].SubItems[1].Text;
                    CheckBox cb = (CheckBox)this.glacialListHomeEmail.Items[i].SubItems[2].Control;
                    bool bDefault = cb.Checked;
                    EmailAddress ea = new EmailAddress(emailAddress, bDefault);
                    contact.EmailAddresses.Add(ea);
                }

                contact.CompanyName = this.textBoxCompanyName.Text;
                contact.CompanyCity = this.textBoxCompanyCity.Text;
                contact.CompanyCountry = this.textBoxCompanyCountry.Text;
                contact.CompanyFaxNumber = this.textBoxCompanyFax.Text;
                contact.CompanyMobilePhotoNumber = this.textBoxCompanyMobilePhone.Text;
                contact.CompanyName = this.textBoxCompanyName.Text;
                contact.CompanyPagerNumber = this.textBoxCompanyPager.Text;
                contact.CompanyPhoneNumber = this.textBoxCompanyPhone.Text;
                contact.CompanyPostalCode = this.textBoxCompanyPostalCode.Text;
                contact.CompanyState = this.textBoxCompanyState.Text;
                contact.CompanyStreetAddress = this.textBoxCompanyAddress.Text;
                contact.CompanyDepartment = this.textBoxCompanyDepartement.Text;
                contact.CompanyJobTitle = this.textBoxCompanyJobTitle.Text;

                // The spouse, anniversary and birthday dates come from the first row of each date
                // list, which IntializeContactControls creates. DateTime.Parse throws on empty or
                // malformed text, and that ends the build with null.
                System.DateTime dt = System.DateTime.Parse(this.glacialListSpouseBirthday.Items[0].SubItems[1].Text);
                contact.Spouse = new Person(this.textBoxSpouse.Text, dt);

                // Children are read in list order, with the name from column 1 and the date from
                // column 2. An empty children list adds none.
                for (int i = 0; i < this.glacialListChildren.Items.Count; i++)
                {
                    dt = System.DateTime.Parse(this.glacialListChildren.Items[i].SubItems[2].Text);
                    Person p = new Person(this.glacialListChildren.Items[i].SubItems[1].Text, dt);

                    contact.Children.Add(p);
                }

                dt = System.DateTime.Parse(this.glacialListAnniversary.Items[0].SubItems[1].Text);
                contact.Anniversary = dt;

                dt = System.DateTime.Parse(this.glacialListBirthday.Items[0].SubItems[1].Text);
                contact.Birthday = dt;

                return contact;
            }
            catch (Exception ex)
            {
                fileLogger.Log(Level.Debug, "PhotoAlbumWindow:BuildPhotoContact - " + ex.ToString());
                fileLogger.Log(Level.Exception, "PhotoAlbumWindow:BuildPhotoContact - Error");
            }

            return null;
        }
        #endregion

    }
}
