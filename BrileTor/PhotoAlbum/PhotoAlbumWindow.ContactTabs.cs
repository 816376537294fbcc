/*
 * Moves contact data between the contact tree view, the detail tab pages and the Glacial list
 * controls of the photo album window. Each tree node under the root node treeViewContact.Nodes[0]
 * carries a Contact or Group in its Tag. AddContactToTreeView and AddGroupToTreeView give contacts
 * image index 27 and groups 28, and several methods test that index instead of the Tag type.
 * Populate methods copy the selected node's object into the text boxes and lists; the Add, Update
 * and Delete handlers change the tree and set bContactModified; BuildContacts and GetAllContacts
 * read the tree back into a PhotoContactCollection. Most methods catch their own exceptions and
 * log them through fileLogger instead of passing them to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoMedia;
using BrileTor.PhotoDialog;


namespace BrileTor.PhotoAlbum
{
    public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, IMessageFilter
    {
        /// <summary>
        /// Resets every field on the Home, Company and Family tabs to empty. The three date lists
        /// are not left empty: each gets one row dated today, so a new contact starts with today as
        /// its birthday, spouse birthday and anniversary.
        /// </summary>
        private void ClearContactTabPages()
        {
            try
            {
                textBoxFirstName.Text = "";
                textBoxMiddleName.Text = "";
                textBoxLastName.Text = "";
                textBoxHomeAddress.Text = "";
                textBoxHomeCity.Text = "";
                textBoxHomeState.Text = "";
                textBoxHomeCountry.Text = "";
                textBoxHomePostalCode.Text = "";
                textBoxHomePhone.Text = "";
                textBoxHomeFax.Text = "";
                textBoxHomeMobilePhone.Text = "";
                // The e-mail list is emptied and repainted at once so rows from the previously
                // shown contact do not stay on screen.
                glacialListHomeEmail.Items.Clear();
                glacialListHomeEmail.Invalidate(true);

                textBoxCompanyName.Text = "";
                textBoxCompanyCity.Text = "";
                textBoxCompanyCountry.Text = "";
                textBoxCompanyFax.Text = "";
                textBoxCompanyMobilePhone.Text = "";
                textBoxCompanyName.Text = "";
                textBoxCompanyPager.Text = "";
                textBoxCompanyPhone.Text = "";
                textBoxCompanyPostalCode.Text = "";
                textBoxCompanyState.Text = "";
                textBoxCompanyAddress.Text = "";
                textBoxCompanyDepartement.Text = "";
                textBoxCompanyJobTitle.Text = "";

                textBoxSpouse.Text = "";
                glacialListChildren.Items.Clear();
                GlacialComponents.Controls.GLItem glacialItem;
                // Each list is cleared first, so it holds one row after each call.
                this.glacialListBirthday.Items.Clear();
                // Sub-item 0 holds only the icon, image index 26, centred; sub-item 1 holds the
                // date text that is shown.
                glacialItem = this.glacialListBirthday.Items.Add("");
                glacialItem.SubItems[0].ImageIndex = 26;
                glacialItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                // ToLongDateString formats with the current culture, so the row text depends on
                // the machine's regional settings.
                glacialItem.SubItems[1].Text = DateTime.Today.ToLongDateString();
                this.glacialListSpouseBirthday.Items.Clear();
                glacialItem = this.glacialListSpouseBirthday.Items.Add("");
                glacialItem.SubItems[0].ImageIndex = 26;
                glacialItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                glacialItem.SubItems[1].Text = DateTime.Today.ToLongDateString();
                this.glacialListAnniversary.Items.Clear();
                glacialItem = this.glacialListAnniversary.Items.Add("");
                glacialItem.SubItems[0].ImageIndex = 26;
                glacialItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                glacialItem.SubItems[1].Text = DateTime.Today.ToLongDateString();
            }
            catch(Exception se)
            {
				// Any failure stops the reset part way, so fields before the failing line are
				// cleared and the rest keep their old values.
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateContactTabPages - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateContactTabPages - Error");
            }
        }

        /// <summary>
        /// Copies the Contact held by the selected tree node into all the contact tab pages. The
        /// caller must make sure the selected node holds a Contact; a Group, a null Tag or no
        /// selection throws, and the exception is logged.
        /// </summary>
        private void PopulateContactTabPages()
        {
            try
            {
                // The direct cast throws InvalidCastException if the Tag is a Group, and a null
                // SelectedNode throws NullReferenceException; both end in the catch below with the
                // tabs partly filled.
                Contact contact = (Contact)this.treeViewContact.SelectedNode.Tag;

                //
                // Home Tab
                //
                textBoxFirstName.Text = contact.FirstName;
                textBoxMiddleName.Text = contact.MiddleName;
                textBoxLastName.Text = contact.LastName;
                textBoxHomeAddress.Text = contact.StreetAddress;
                textBoxHomeCity.Text = contact.City;
                textBoxHomeState.Text = contact.State;
                textBoxHomeCountry.Text = contact.Country;
                textBoxHomePostalCode.Text = contact.PostalCode;
                textBoxHomePhone.Text = contact.HomePhoneNumber;
                textBoxHomeFax.Text = contact.HomeFaxNumber;
                textBoxHomeMobilePhone.Text = contact.MobilePhotoNumber;

                // Email addresses
                glacialListHomeEmail.Items.Clear();
                // One row is added per address in contact order. Column 1 shows the address and
                // column 2 holds a check box that mirrors the address's Default flag.
                GlacialComponents.Controls.GLItem glacialItem;
                for(int i=0; i<contact.EmailAddresses.Count; i++)
                {
                    EmailAddress emailAddress;
                    // Each address has its own try, so an entry that fails to cast or display is
                    // skipped and the loop goes on with the next one.
                    try
                    {
                        emailAddress = (EmailAddress)contact.EmailAddresses[i];
                    
                        glacialItem = glacialListHomeEmail.Items.Add("");
                        glacialItem.SubItems[0].ImageIndex = 54;
                        glacialItem.SubItems[1].Text = emailAddress.Address;
                        CheckBox checkBox = new CheckBox();
                        checkBox.Checked = emailAddress.Default;
                        glacialItem.SubItems[2].Control = checkBox;
                    }
                    catch(Exception)
                    {
                    }
                }

                //
                // Company Tab
                //
                textBoxCompanyName.Text = contact.CompanyName;
                textBoxCompanyCity.Text = contact.CompanyCity;
                textBoxCompanyCountry.Text = contact.CompanyCountry;
                textBoxCompanyFax.Text = contact.CompanyFaxNumber;
                textBoxCompanyMobilePhone.Text = contact.CompanyMobilePhotoNumber;
                textBoxCompanyName.Text = contact.CompanyName;
                textBoxCompanyPager.Text = contact.CompanyPagerNumber;
                textBoxCompanyPhone.Text = contact.CompanyPhoneNumber;
                textBoxCompanyPostalCode.Text = contact.CompanyPostalCode;
                textBoxCompanyState.Text = contact.CompanyState;
                textBoxCompanyAddress.Text = contact.CompanyStreetAddress;
                textBoxCompanyDepartement.Text = contact.CompanyDepartment;
                textBoxCompanyJobTitle.Text = contact.CompanyJobTitle;

                //
                // Family Tab
                //

                // Spouse
                textBoxSpouse.Text = contact.Spouse.Name;
                glacialListSpouseBirthday.Items.Clear();
                glacialItem = glacialListSpouseBirthday.Items.Add("");
                glacialItem.SubItems[0].ImageIndex = 26;
                glacialItem.SubItems[1].Text = contact.Spouse.Birthday.ToLongDateString();

                // Children
                glacialListChildren.Items.Clear();
                // Each child becomes one row with icon 27, the child's name in column 1 and the
                // long date of their birthday in column 2. A contact with no children leaves the
                // list empty.
                for(int i=0; i<contact.Children.Count; i++)
                {
                    Person person = (Person)contact.Children[i];

                    glacialItem = glacialListChildren.Items.Add("");
                    glacialItem.SubItems[0].ImageIndex = 27;
                    glacialItem.SubItems[1].Text = person.Name;
                    glacialItem.SubItems[2].Text = person.Birthday.ToLongDateString();
                }
                // Anniversary
                glacialListAnniversary.Items.Clear();
                glacialItem = glacialListAnniversary.Items.Add("");
                glacialItem.SubItems[0].ImageIndex = 26;
                glacialItem.SubItems[1].Text = contact.Anniversary.ToLongDateString();

                // Birthday
                glacialListBirthday.Items.Clear();
                glacialItem = glacialListBirthday.Items.Add("");
                glacialItem.SubItems[0].ImageIndex = 26;
                glacialItem.SubItems[1].Text = contact.Birthday.ToLongDateString();
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateContactTabPages - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateContactTabPages - Error");
            }
        }

        /// <summary>
        /// Shows the group held by the selected tree node: its name in the text box and one row per
        /// member in glacialListGroupMember.
        /// </summary>
        private void PopulateGroupTabPages()
        {
            try
            {
                // The cast runs before the null check. A null Tag returns early and leaves the
                // group tab as it was, while a Contact in the Tag throws and is logged.
                Group group = (Group)this.treeViewContact.SelectedNode.Tag;
                if(group == null)
                    return;

                //
                // Group Name
                //
                textBoxGroupName.Text = group.GroupName;

                //
                // Group Member
                //
                glacialListGroupMember.Items.Clear();
                for(int i=0; i<group.Items.Count; i++)
                {
                    Contact contact = (Contact)group.Items[i];

                    // The row's Tag keeps the Contact itself, which xpButtonGroupRemove_Click and
                    // xpButtonGroupProperties_Click later read back.
                    GlacialComponents.Controls.GLItem glacialItem = glacialListGroupMember.Items.Add("");
                    glacialItem.Tag = contact;
                    glacialItem.SubItems[0].ImageIndex = 27;
                    glacialItem.SubItems[1].Text = contact.FullName();
                    glacialItem.SubItems[2].Text = contact.Address();
                }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateGroupTabPages - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateGroupTabPages - Error");
            }
        }

        /// <summary>
        /// Rebuilds the flat All Contacts list from the direct children of the root node. A
        /// top-level contact gives one row, and a group gives a group row followed by one row per
        /// member. For example, root children [Ann, Team{Bob, Cy}] give four rows: Ann, Team, Bob,
        /// Cy.
        /// </summary>
        private void PopulateAllContacts()
        {
            try
            {
                this.glacialListAllContacts.Items.Clear();
                // Nodes[0] must exist; with an empty tree this throws and the list stays empty
                // after the Clear above.
                TreeNode root = this.treeViewContact.Nodes[0];

                for(int i=0; i<root.Nodes.Count; i++)
                {
                    PhotoContact photoContact = (PhotoContact)root.Nodes[i].Tag;
                    // The choice is made on the object's Type. Anything that is not
                    // ContactType.ContactNode is cast to Group, which throws for any other type.
                    if(photoContact.Type == ContactType.ContactNode)
                    {
                        Contact contact = (Contact)photoContact;

                        GlacialComponents.Controls.GLItem glacialItem = this.glacialListAllContacts.Items.Add("");
                        glacialItem.Tag = contact;
                        glacialItem.SubItems[0].ImageIndex = 27;
                        glacialItem.SubItems[1].Text = contact.FullName();
                        glacialItem.SubItems[2].Text = contact.DefaultEmail();
                        glacialItem.SubItems[3].Text = contact.Address();
                    }
                    else
                    {
                        Group group = (Group)photoContact;

                        GlacialComponents.Controls.GLItem glacialItem = this.glacialListAllContacts.Items.Add("");
                        glacialItem.Tag = group;
                        glacialItem.SubItems[0].ImageIndex = 28;
                        // A group row fills only the icon (28) and name columns; the e-mail and
                        // address columns stay blank.
                        glacialItem.SubItems[1].Text = group.FullName();

                        // Member rows come from the Group's own Items list, not from the child
                        // tree nodes, so they follow the Group object even if the tree differs.
                        for(int j=0; j<group.Items.Count; j++)
                        {
                            Contact contact = (Contact)group.Items[j];

                            glacialItem = this.glacialListAllContacts.Items.Add("");
                            glacialItem.Tag = contact;
                            glacialItem.SubItems[0].ImageIndex = 27;
                            glacialItem.SubItems[1].Text = contact.FullName();
                            glacialItem.SubItems[2].Text = contact.DefaultEmail();
                            glacialItem.SubItems[3].Text = contact.Address();
                        }
                    }
                }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateAllContacts - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateAllContacts - Error");
            }
        }

        /// <summary>
        /// Collects the objects of the root's direct children into a new PhotoContactCollection.
        /// Groups are added as single entries, and their members travel inside the Group object
        /// instead of being added one by one.
        /// </summary>
        private BrileTor.PhotoBrowser.PhotoContactCollection BuildContacts()
        {
            BrileTor.PhotoBrowser.PhotoContactCollection photoContactCollection = new BrileTor.PhotoBrowser.PhotoContactCollection();
            try
            {
                TreeNode root = this.treeViewContact.Nodes[0];

                // Only one level is walked. Member nodes under a group node are not visited here,
                // unlike GetAllContacts, which recurses.
                for(int i=0; i<root.Nodes.Count; i++)
                {
                    PhotoContact photoContact = (PhotoContact)root.Nodes[i].Tag;
                    if(photoContact.Type == ContactType.ContactNode)
                    {
                        Contact contact = (Contact)photoContact;
                        photoContactCollection.Add(contact);
                    }
                    else
                    {
                        Group group = (Group)photoContact;
                        photoContactCollection.Add(group);
                    }
                }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateAllContacts - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateAllContacts - Error");
            }
            // The collection is returned even after an exception, so the caller can get the
            // entries gathered before the failure without any sign that it is incomplete.
            return photoContactCollection;
        }

        /// <summary>
        /// Adds a node for the group, image 28, under the given parent, with one child node per
        /// member, image 27, each child's Tag holding the Contact. The tree is not expanded or
        /// repainted here, unlike AddContactToTreeView.
        /// </summary>
        private void AddGroupToTreeView(TreeNode parent, Group group)
        {
            try
            {
                TreeNode node = new TreeNode();

                node.Text = group.FullName();
                node.SelectedImageIndex = 28;
                node.ImageIndex = 28;
                node.Tag = group;
                parent.Nodes.Add(node);

                // Child nodes are built from the group's Items at the time of the call; later
                // changes to the Group object are not reflected in the tree.
                for(int i=0; i<group.Items.Count; i++)
                {
                    Contact contact = (Contact)group.Items[i];

                    TreeNode childNode = new TreeNode();
                    childNode.Text = contact.FullName();
                    childNode.SelectedImageIndex = 27;
                    childNode.ImageIndex = 27;
                    childNode.Tag = contact;
                    node.Nodes.Add(childNode);
                }
                // The flag is set only after every member node is added, so an exception part way
                // through leaves it unset even though the group node is already in the tree.
                bContactModified = true;
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddGroupToTreeView - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddGroupToTreeView - Error");
            }
        }

        /// <summary>
        /// Adds one contact node, image 27, under the given parent, marks the contacts as modified,
        /// then expands the whole tree so the new node is visible.
        /// </summary>
        private void AddContactToTreeView(TreeNode parent, Contact contact)
        {
            try
            {
                TreeNode node = new TreeNode();

                node.Text = contact.FullName();
                node.SelectedImageIndex = 27;
                node.ImageIndex = 27;
                node.Tag = contact;
                parent.Nodes.Add(node);
                bContactModified = true;
                // ExpandAll opens every node, including groups the user had collapsed, not only
                // the new node's parent.
                this.treeViewContact.ExpandAll();
                this.treeViewContact.Invalidate(true);
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:AddContactToTreeView - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:AddContactToTreeView - Error");
            }
        }

        /// <summary>
        /// Walks the tree under root depth first and appends every node with image index 27 to
        /// contacts. Any other node is treated as a container and searched, so members inside group
        /// nodes are found at any depth. The caller supplies and owns the collection, which is
        /// filled in tree order.
        /// </summary>
        private void GetAllContacts(TreeNode root, BrileTor.PhotoBrowser.PhotoContactCollection contacts)
        {
            try
            {
                for(int i=0; i<root.Nodes.Count; i++)
                {
                    TreeNode node = root.Nodes[i];
                    // The image index, not the Tag type, decides what counts as a contact; a node
                    // with another index is never added, even if its Tag is a Contact.
                    if(node.ImageIndex == 27)
                    {
                        contacts.Add((PhotoContact)node.Tag);
                    }
                    else
                    {
                        // An exception inside a nested call is caught and logged there, and this
                        // loop carries on with the next sibling.
                        GetAllContacts(node, contacts);
                    }
                }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:GetAllContacts - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:GetAllContacts - Error");
            }
        }
        ///////////////////////////////////////////////////////////////////
        //                         Tab Events
        ///////////////////////////////////////////////////////////////////

        #region Tab Event Handlers

        private void xpButtonAddContact_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The new contact always goes directly under the root node and never into a group.
                BrileTor.PhotoBrowser.Contact contact = this.BuildPhotoContact();
				TreeNode root = this.treeViewContact.Nodes[0];
                this.AddContactToTreeView(root, contact);
                // Add is turned off after one use and Update turned on, so pressing Add again
                // cannot create a duplicate node from the same form data.
                this.xpButtonAddContact.Enabled = false;
                this.xpButtonUpdateContact.Enabled = true;
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonAddContact_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonAddContact_Click - Error");
            }
        }

        /// <summary>
        /// Keeps the Add E-mail button in step with the address box: enabled only while the box
        /// holds at least one character.
        /// </summary>
        private void textBoxHomeEmailAddress_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(this.textBoxHomeEmailAddress.Text==null || this.textBoxHomeEmailAddress.Text.Length==0)
                {
                    this.xpButtonAddEmail.Enabled = false;
                }
                else
                {
                    this.xpButtonAddEmail.Enabled = true;
                }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:textBoxHomeEmailAddress_TextChanged - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:textBoxHomeEmailAddress_TextChanged - Error");
            }
        }

        /// <summary>
        /// Appends the typed address as a new row with an unchecked default check box, then empties
        /// the text box.
        /// </summary>
        private void xpButtonAddEmail_Click(object sender, System.EventArgs e)
        {
            try
            {
                GlacialComponents.Controls.GLItem glacialItem = this.glacialListHomeEmail.Items.Add("");
                glacialItem.SubItems[0].ImageIndex = 54;
                glacialItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                glacialItem.SubItems[1].Text = this.textBoxHomeEmailAddress.Text;
                CheckBox checkBox = new CheckBox();
                // The check box is square, with both sides equal to the list's row height, so it
                // fits inside one row.
                checkBox.Size = new Size(this.glacialListHomeEmail.ItemHeight, this.glacialListHomeEmail.ItemHeight);
                checkBox.Checked = false;
                glacialItem.SubItems[2].Control = checkBox;
                // Clearing the text raises TextChanged, which turns the Add E-mail button off
                // again until a new address is typed.
                this.textBoxHomeEmailAddress.Text = "";
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonAddEmail_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonAddEmail_Click - Error");
            }
        }

        /// <summary>
        /// Edit, Remove and Set Default work on SelectedItems[0], so they are enabled only when
        /// exactly one row is selected.
        /// </summary>
        private void glacialListHomeEmail_RowClickedEvent(object source, GlacialComponents.Controls.ClickEventArgs e)
        {
            try
            {
                if(this.glacialListHomeEmail.SelectedItems.Count == 1)
                {
                    this.xpButtonEditEmail.Enabled = true;
                    this.xpButtonRemoveEmail.Enabled = true;
                    this.xpButtonSetDefaultEmail.Enabled = true;
                }
                else
                {
                    this.xpButtonEditEmail.Enabled = false;
                    this.xpButtonRemoveEmail.Enabled = false;
                    this.xpButtonSetDefaultEmail.Enabled = false;
                }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:glacialListHomeEmail_RowClickedEvent - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:glacialListHomeEmail_RowClickedEvent - Error");
            }
        }

        private void xpButtonEditEmail_Click(object sender, System.EventArgs e)
        {
            try
            {
                GlacialComponents.Controls.GLItem glacialItem = (GlacialComponents.Controls.GLItem) this.glacialListHomeEmail.SelectedItems[0];
                // Opens the list's in-place editor on column 1 of the selected row, where the
                // address text is, so the user can change it directly in the list.
                this.glacialListHomeEmail.ActivateEmbeddedControl(1, glacialItem, (GlacialComponents.Controls.GLSubItem)glacialItem.SubItems[1]);
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonEditEmail_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonEditEmail_Click - Error");
            }
        }

        private void xpButtonRemoveEmail_Click(object sender, System.EventArgs e)
        {
            try
            {
                GlacialComponents.Controls.GLItem glacialItem = (GlacialComponents.Controls.GLItem) this.glacialListHomeEmail.SelectedItems[0];
                // Removes only the first selected row; the enable rule above makes sure that is
                // the single selected row.
                this.glacialListHomeEmail.Items.Remove(glacialItem);
                this.glacialListHomeEmail.Invalidate(true);
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonRemoveEmail_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonRemoveEmail_Click - Error");
            }
        }

        private void xpButtonSetDefaultEmail_Click(object sender, System.EventArgs e)
        {
            try
            {
                GlacialComponents.Controls.GLItem glacialItem = (GlacialComponents.Controls.GLItem) this.glacialListHomeEmail.SelectedItems[0];
                // Only the selected row's check box is set. Check boxes on other rows are left as
                // they are, so more than one row can end up checked.
                CheckBox checkBox = (CheckBox)(glacialItem.SubItems[2].Control);
                checkBox.Checked = true;
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonSetDefaultEmail_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonSetDefaultEmail_Click - Error");
            }
        }

        /// <summary>
        /// For a contact node (image 27) the node's Text and Tag are replaced with a freshly built
        /// Contact. Any other node is left unchanged, yet the modified flag is still set.
        /// </summary>
        private void xpButtonUpdateContact_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(this.selectedContactNode.ImageIndex == 27)
                {
                    BrileTor.PhotoBrowser.Contact contact = this.BuildPhotoContact();
                    this.selectedContactNode.Text = contact.FullName();
                    // The old Contact in the Tag is replaced, not updated, so a Group that lists
                    // the old object keeps that object rather than this new one.
                    this.selectedContactNode.Tag = contact;
                }
                bContactModified = true;
                this.treeViewContact.Invalidate(true);
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonUpdateContact_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonUpdateContact_Click - Error");
            }
        }

        private void xpButtonDeleteContact_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A node with image index 48 is never deleted; for every other node the user must
                // confirm first.
                if(this.selectedContactNode.ImageIndex != 48)
                {
                    string strMessage = "Are you sure you want to delete \"" + this.selectedContactNode.Text + "\"?";
                    DialogResult mesResult = MessageBox.Show(	strMessage,
                        "Delete contact warning",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning);
                    if(mesResult == DialogResult.OK)
                    {
                        // Removing a group node also removes its member nodes. Removing a member
                        // node also removes that contact from its Group object.
                        TreeNode parentNode = this.selectedContactNode.Parent;
                        // The member is removed from the Group object only when the parent node's
                        // Tag is a Group and that Group still contains the contact, so deleting a
                        // top-level contact skips this step.
                        if(parentNode != null && parentNode.Tag is Group
                            && ((Group)parentNode.Tag).Items.Contains((Contact)this.selectedContactNode.Tag))
                            ((Group)parentNode.Tag).RemoveItem((Contact)this.selectedContactNode.Tag);
                        this.treeViewContact.Nodes.Remove(this.selectedContactNode);
                        this.treeViewContact.Invalidate(true);
                        bContactModified = true;
                    }
                }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonDeleteContact_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonDeleteContact_Click - Error");
            }
        }
        #endregion

        #region Group Tab Event Handlers

        /// <summary>
        /// Remove needs at least one selected member, while Properties needs exactly one, because
        /// it opens a single contact's form.
        /// </summary>
        private void glacialListGroupMember_RowClickedEvent(object source, GlacialComponents.Controls.ClickEventArgs e)
        {
            if(this.glacialListGroupMember.SelectedItems.Count > 0)
            {
                this.xpButtonGroupRemove.Enabled = true;
            }
            else
            {
                this.xpButtonGroupRemove.Enabled = false;
            }

            if(this.glacialListGroupMember.SelectedItems.Count == 1)
            {
                this.xpButtonGroupProperties.Enabled = true;
            }
            else
            {
                this.xpButtonGroupProperties.Enabled = false;
            }
        }

        private void xpButtonGroupRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                // selectedContactNode must hold the Group shown on this tab; if it holds a Contact
                // the cast throws and nothing is removed.
                BrileTor.PhotoBrowser.Group group = (Group)this.selectedContactNode.Tag;
                GlacialComponents.Controls.GLItem glacialItem = (GlacialComponents.Controls.GLItem)this.glacialListGroupMember.SelectedItems[0];
                // The contact is taken out of the Group object first and then out of the list. The
                // tree's member node for that contact is not removed here.
                group.RemoveItem((Contact)glacialItem.Tag);
                this.glacialListGroupMember.Items.Remove(glacialItem);
                this.glacialListGroupMember.Invalidate(true);
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonGroupRemove_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonGroupRemove_Click - Error");
            }
        }

        private void xpButtonGroupProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                GlacialComponents.Controls.GLItem glacialItem = (GlacialComponents.Controls.GLItem)this.glacialListGroupMember.SelectedItems[0];
                // The member's own Contact object is passed to the form; the dialog's result is
                // not checked and the member list is not refreshed afterwards.
                NewContactForm newContactForm = new NewContactForm((Contact)glacialItem.Tag, true);
                newContactForm.ShowDialog();
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:xpButtonGroupProperties_Click - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:xpButtonGroupProperties_Click - Error");
            }
        }
        #endregion


        ///////////////////////////////////////////////////////////////////
        //                           Find tab
        ///////////////////////////////////////////////////////////////////

        #region Find Tab Event Handler	
        private void textBoxFindContactName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Searches the whole tree on every keystroke and selects the best match. minIndex
                // starts at int.MaxValue so that any match position beats it.
                TreeNode rootNode = this.treeViewContact.Nodes[0];
                int minIndex = int.MaxValue;
                TreeNode matchNode = SearchContact(rootNode, this.textBoxFindContactName.Text, ref minIndex);

			    // No match, or an empty search box, leaves the current selection unchanged.
			    if(matchNode != null)
			    {	
				    TreeNode parentNode = matchNode.Parent;
				    if(parentNode != null)
				    {
					    parentNode.Expand();
				    }
				    matchNode.EnsureVisible();
				    this.treeViewContact.SelectedNode = matchNode;
	                // OnSelectedTreeNodeChanged is called directly after the selection is set, so
	                // it runs with the new node already selected.
	                OnSelectedTreeNodeChanged();
			    }
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:textBoxFindContactName_TextChanged - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:textBoxFindContactName_TextChanged - Error");
            }
        }

        /// <summary>
        /// Returns the child of node whose text holds searchText, ignoring case, at the lowest
        /// position, and lowers MinIndex to that position. Group children (image 28) are searched
        /// too. For example, with "an" the nodes "Dan" (position 1) and "Anna" (position 0) give
        /// "Anna".
        /// </summary>
        private TreeNode SearchContact(TreeNode node, string searchText, ref int MinIndex)
        {
            try
            {
			    // An empty search returns null at once; otherwise every node would match at
			    // position 0 and the first node would be selected.
			    if(searchText.Length == 0)
				    return null;

			    TreeNode matchNode = null;
			    // check each child node
			    for(int i=0; i<node.Nodes.Count; i++)
			    {
				    TreeNode compareNode = node.Nodes[i];
                    {
                        // Both strings are upper-cased with the current culture before IndexOf,
                        // which makes the match case-insensitive; IndexOf itself also compares by
                        // the current culture.
                        string upperString = compareNode.Text;
					    string upperSearch = searchText;
                        upperString = upperString.ToUpper();
					    upperSearch = searchText.ToUpper();
                        int index = upperString.IndexOf(upperSearch);

					    // The test is strictly greater, so among nodes matching at the same
					    // position the first one in tree order wins.
					    if(index>-1 && MinIndex>index)
					    {
						    MinIndex = index;
						    matchNode = compareNode;
					    }

					    // if group node
					    if(compareNode.ImageIndex == 28)
					    {
						    // The members are searched with their own minimum, starting at
						    // int.MaxValue. A member replaces the current match only if it matches
						    // strictly earlier than every match found so far at this level.
						    int minCompare = int.MaxValue;
						    // search each member
						    TreeNode returnNode = SearchContact(compareNode, searchText, ref minCompare);
						    if(returnNode!=null && MinIndex>minCompare)
						    {
							    MinIndex = minCompare;
							    matchNode = returnNode;
						    }
					    }
                    }
			    }
			    // Returns null when no child matches. MinIndex is changed only when a match is
			    // found.
			    return matchNode;
            }
            catch(Exception se)
            {
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SearchContact - " + se.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SearchContact - Error");
                // On failure null is returned, which the caller treats the same as no match.
                return null;
            }
        }
        #endregion
    }
}
