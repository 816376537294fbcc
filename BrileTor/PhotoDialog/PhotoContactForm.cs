/*
 * Shows a dialog that lists contacts and groups in a five-column grid, each row with its own tick
 * box, and gathers the email addresses of the ticked rows. The constructor builds the controls,
 * stores the contact collection, then fills the grid from it. A group appears as one row followed
 * by one row per member. When OK is clicked, the handler walks every row, collects the addresses
 * of ticked contacts and of every member of ticked groups, and stores them as one semicolon-joined
 * string that callers read through Emails.
 */
namespace BrileTor.PhotoDialog {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Text;
  using BrileTor.PhotoBrowser;
  using BrileTor.ExtendedInterface;
  using GlacialComponents.Controls;

  [CLSCompliant(true)]
  public class PhotoContactForm : System.Windows.Forms.Form {
		private System.Windows.Forms.ImageList imageListIcons;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox textBoxAllContactsSearch;
    private System.Windows.Forms.Label label34;
    private GlacialComponents.Controls.GlacialList glacialListAllContacts;
    private System.Windows.Forms.Label label33;
    private TD.Eyefinder.HeaderControl headerControl1;
    private System.Windows.Forms.Label label41;
    private System.Windows.Forms.PictureBox pictureBoxAllContacts;
    private BrileTor.ExtendedInterface.XPButton xpButtonOk;
    private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
    /// <summary>
    /// Source collection shown in the grid; set by the constructor before the grid is filled.
    /// </summary>
    private PhotoContactCollection contacts;
    /// <summary>
    /// Result read through Emails: null until the OK handler runs, then a string of addresses each
    /// followed by ";", or an empty string if nothing was ticked.
    /// </summary>
    private string _emails;

    /// <summary>
    /// Builds a dialog showing the contacts in conts, in the order of that collection.
    /// InitializeComponent must come first because InitializeContactForm writes into
    /// glacialListAllContacts and reads contacts, so both the grid and the field have to be set
    /// before the fill runs.
    /// </summary>
    public PhotoContactForm (PhotoContactCollection conts) {
      InitializeComponent();
      contacts = conts;
      InitializeContactForm();
      _emails = null;
    }
    
    /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing) {
			// The container holds imageListIcons, which was created with this.components as its
			// owner, so disposing the container releases that image list along with any other
			// components added to it.
			if (disposing) if (components != null) components.Dispose();
			base.Dispose(disposing);
		}

    /// <summary>
    /// Creates and lays out all controls, pulling the icon strip and button and header images from
    /// the form's resources. The column order set here fixes the SubItems indexes used elsewhere: 0
    /// holds the tick box, 1 the User or Group icon, 2 the name, 3 the email and 4 the address.
    /// </summary>
    private void InitializeComponent ()  {
      this.components = new System.ComponentModel.Container ();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof(PhotoContactForm));
      this.imageListIcons = new System.Windows.Forms.ImageList (this.components);
      this.textBoxAllContactsSearch = new System.Windows.Forms.TextBox ();
      this.label34 = new System.Windows.Forms.Label ();
      this.glacialListAllContacts = new GlacialComponents.Controls.GlacialList ();
      this.label33 = new System.Windows.Forms.Label ();
      this.headerControl1 = new TD.Eyefinder.HeaderControl ();
      this.label41 = new System.Windows.Forms.Label ();
      this.pictureBoxAllContacts = new System.Windows.Forms.PictureBox ();
      this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton ();
      this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton ();
      // Layout is suspended while properties are set and resumed at the end so the form is not
      // re-laid out after every change.
      this.SuspendLayout ();
      //
      // imageListIcons
      //
      this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      // Icons are 16 by 16; ImageIndex values in the grid and buttons index into this strip.
      this.imageListIcons.ImageSize = new System.Drawing.Size (16, 16);
      this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject ("imageListIcons.ImageStream")));
      this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
      //
      // textBoxAllContactsSearch
      //
      this.textBoxAllContactsSearch.Location = new System.Drawing.Point (16, 88);
      this.textBoxAllContactsSearch.Name = "textBoxAllContactsSearch";
      this.textBoxAllContactsSearch.Size = new System.Drawing.Size (280, 20);
      this.textBoxAllContactsSearch.TabIndex = 58;
      this.textBoxAllContactsSearch.Text = "";
      //
      // label34
      //
      this.label34.Location = new System.Drawing.Point (16, 64);
      this.label34.Name = "label34";
      this.label34.Size = new System.Drawing.Size (152, 23);
      this.label34.TabIndex = 57;
      this.label34.Text = "Type name or select from list:";
      this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // glacialListAllContacts
      //
      this.glacialListAllContacts.AllowColumnResize = true;
      this.glacialListAllContacts.AllowMultiselect = false;
      this.glacialListAllContacts.AlternateBackground = System.Drawing.Color.DarkGreen;
      this.glacialListAllContacts.AlternatingColors = false;
      this.glacialListAllContacts.AutoHeight = true;
      this.glacialListAllContacts.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.glacialListAllContacts.BackgroundStretchToFit = true;
      // Column 1 is 20 pixels wide and carries no header text; its cells hold the CheckBox
      // controls assigned in InitializeContactForm.
      GlacialComponents.Controls.GLColumn glcolumn1 = new GlacialComponents.Controls.GLColumn ();
      glcolumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
      glcolumn1.CheckBoxes = false;
      glcolumn1.ImageIndex = - 1;
      glcolumn1.Name = "ColumnCheckBox";
      glcolumn1.NumericSort = false;
      glcolumn1.Text = "";
      glcolumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      glcolumn1.Width = 20;
      // Column 2 is also 20 pixels and untitled; its cells show only the User or Group icon, and
      // the OK handler reads that icon index to tell a contact row from a group row.
      GlacialComponents.Controls.GLColumn glcolumn2 = new GlacialComponents.Controls.GLColumn ();
      glcolumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
      glcolumn2.CheckBoxes = false;
      glcolumn2.ImageIndex = - 1;
      glcolumn2.Name = "ColumnType";
      glcolumn2.NumericSort = false;
      glcolumn2.Text = "";
      glcolumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      glcolumn2.Width = 20;
      GlacialComponents.Controls.GLColumn glcolumn3 = new GlacialComponents.Controls.GLColumn ();
      glcolumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
      glcolumn3.CheckBoxes = false;
      glcolumn3.ImageIndex = - 1;
      glcolumn3.Name = "ColumnName";
      glcolumn3.NumericSort = false;
      glcolumn3.Text = "Name";
      glcolumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      glcolumn3.Width = 160;
      GlacialComponents.Controls.GLColumn glcolumn4 = new GlacialComponents.Controls.GLColumn ();
      glcolumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
      glcolumn4.CheckBoxes = false;
      glcolumn4.ImageIndex = - 1;
      glcolumn4.Name = "ColumnEmail";
      glcolumn4.NumericSort = false;
      glcolumn4.Text = "Email";
      glcolumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      glcolumn4.Width = 180;
      GlacialComponents.Controls.GLColumn glcolumn5 = new GlacialComponents.Controls.GLColumn ();
      glcolumn5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
      glcolumn5.CheckBoxes = false;
      glcolumn5.ImageIndex = - 1;
      glcolumn5.Name = "ColumnAddress";
      glcolumn5.NumericSort = false;
      glcolumn5.Text = "Address";
      glcolumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      glcolumn5.Width = 274;
      // The order of this array decides the SubItems index of each column, so reordering it would
      // shift every SubItems[n] access in this class.
      this.glacialListAllContacts.Columns.AddRange (new GlacialComponents.Controls.GLColumn[] {
                                                                                                glcolumn1,
                                                                                                glcolumn2,
                                                                                                glcolumn3,
                                                                                                glcolumn4,
                                                                                                glcolumn5});
      this.glacialListAllContacts.ControlStyle = GlacialComponents.Controls.GLControlStyles.Advanced;
      this.glacialListAllContacts.FullRowSelect = false;
      this.glacialListAllContacts.GridColor = System.Drawing.Color.LightGray;
      this.glacialListAllContacts.GridLines = GlacialComponents.Controls.GLGridLines.Both;
      this.glacialListAllContacts.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.DASH;
      this.glacialListAllContacts.GridTypes = GlacialComponents.Controls.GLGridTypes.List;
      this.glacialListAllContacts.HeaderHeight = 22;
      this.glacialListAllContacts.HeaderVisible = true;
      this.glacialListAllContacts.HeaderWordWrap = false;
      this.glacialListAllContacts.HotColumnTracking = false;
      this.glacialListAllContacts.HotItemTracking = false;
      this.glacialListAllContacts.HotTrackingColor = System.Drawing.Color.LightGray;
      this.glacialListAllContacts.HoverEvents = false;
      this.glacialListAllContacts.HoverTime = 1;
      // Links the grid to the same icon strip, so ImageIndex.User and ImageIndex.Group pick images
      // 0 and 1 from it.
      this.glacialListAllContacts.ImageList = this.imageListIcons;
      this.glacialListAllContacts.ItemHeight = 17;
      this.glacialListAllContacts.ItemWordWrap = false;
      this.glacialListAllContacts.Location = new System.Drawing.Point (16, 152);
      this.glacialListAllContacts.Name = "glacialListAllContacts";
      this.glacialListAllContacts.Selectable = true;
      this.glacialListAllContacts.SelectedTextColor = System.Drawing.Color.White;
      this.glacialListAllContacts.SelectionColor = System.Drawing.Color.DarkBlue;
      this.glacialListAllContacts.ShowBorder = true;
      this.glacialListAllContacts.ShowFocusRect = true;
      this.glacialListAllContacts.Size = new System.Drawing.Size (658, 312);
      this.glacialListAllContacts.SortType = GlacialComponents.Controls.SortTypes.SortAscending;
      this.glacialListAllContacts.SuperFlatHeaderColor = System.Drawing.Color.White;
      this.glacialListAllContacts.TabIndex = 56;
      //
      // label33
      //
      this.label33.Location = new System.Drawing.Point (16, 120);
      this.label33.Name = "label33";
      this.label33.Size = new System.Drawing.Size (104, 23);
      this.label33.TabIndex = 55;
      this.label33.Text = "Contact Members:";
      this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // headerControl1
      //
      this.headerControl1.DockPadding.Bottom = 1;
      this.headerControl1.DockPadding.Left = 1;
      this.headerControl1.DockPadding.Right = 1;
      this.headerControl1.DockPadding.Top = 26;
      this.headerControl1.HeaderFont = new System.Drawing.Font ("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.headerControl1.Location = new System.Drawing.Point (64, 16);
      this.headerControl1.Name = "headerControl1";
      this.headerControl1.Size = new System.Drawing.Size (600, 23);
      this.headerControl1.TabIndex = 54;
      this.headerControl1.Text = "Name, address, and email information for all contacts";
      //
      // label41
      //
      this.label41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label41.Location = new System.Drawing.Point (8, 48);
      this.label41.Name = "label41";
      this.label41.Size = new System.Drawing.Size (672, 3);
      this.label41.TabIndex = 53;
      //
      // pictureBoxAllContacts
      //
      this.pictureBoxAllContacts.Image = ((System.Drawing.Image)(resources.GetObject ("pictureBoxAllContacts.Image")));
      this.pictureBoxAllContacts.Location = new System.Drawing.Point (16, 16);
      this.pictureBoxAllContacts.Name = "pictureBoxAllContacts";
      this.pictureBoxAllContacts.Size = new System.Drawing.Size (24, 24);
      this.pictureBoxAllContacts.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxAllContacts.TabIndex = 52;
      this.pictureBoxAllContacts.TabStop = false;
      //
      // xpButtonOk
      //
      this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point (0, 0);
      this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Hot;
      this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
      // Besides its DialogResult value, only this button has a Click handler, so Emails is filled
      // only through OK; leaving by Cancel keeps it null.
      this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.xpButtonOk.Image = ((System.Drawing.Image)(resources.GetObject ("xpButtonOk.Image")));
      this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonOk.ImageIndex = 5;
      this.xpButtonOk.ImageList = this.imageListIcons;
      this.xpButtonOk.Location = new System.Drawing.Point (424, 496);
      this.xpButtonOk.Name = "xpButtonOk";
      this.xpButtonOk.Pressed = false;
      this.xpButtonOk.TabIndex = 59;
      this.xpButtonOk.Text = "Ok";
      this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      this.xpButtonOk.Click += new System.EventHandler (this.xpButtonOk_Click);
      //
      // xpButtonCancel
      //
      this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point (0, 0);
      this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Hot;
      this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
      // No Click handler is attached here, so Cancel never touches _emails.
      this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.xpButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject ("xpButtonCancel.Image")));
      this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.xpButtonCancel.ImageIndex = 6;
      this.xpButtonCancel.ImageList = this.imageListIcons;
      this.xpButtonCancel.Location = new System.Drawing.Point (552, 496);
      this.xpButtonCancel.Name = "xpButtonCancel";
      this.xpButtonCancel.Pressed = false;
      this.xpButtonCancel.TabIndex = 60;
      this.xpButtonCancel.Text = "Cancel";
      this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
      //
      // PhotoContactForm
      //
      this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
      this.ClientSize = new System.Drawing.Size (696, 542);
      this.Controls.AddRange (new System.Windows.Forms.Control[] {
                                                                   this.xpButtonCancel,
                                                                   this.xpButtonOk,
                                                                   this.textBoxAllContactsSearch,
                                                                   this.label34,
                                                                   this.glacialListAllContacts,
                                                                   this.label33,
                                                                   this.headerControl1,
                                                                   this.label41,
                                                                   this.pictureBoxAllContacts});
      this.MaximizeBox = false;
      this.Name = "PhotoContactForm";
      this.ShowInTaskbar = false;
      this.Text = "PhotoContactForm";
      this.ResumeLayout (false);
    }

    /// <summary>
    /// Rebuilds the grid from contacts. Clearing first means a repeated call does not duplicate
    /// rows. For contacts [Ann, Group G with Bob and Cy] the grid gets four rows in this order: Ann
    /// (User icon), G (Group icon, name only), Bob (User), Cy (User). The Tag of each row keeps the
    /// Contact or Group object so the OK handler can reach its addresses later.
    /// </summary>
    private void InitializeContactForm ()
		{
			// Any exception, such as an entry that is not IndividualContact and cannot be cast to
			// Group, is caught by the empty handler below; rows added before it stay in the grid
			// and the form still opens.
			try {
        glacialListAllContacts.Items.Clear();
        for (int i = 0; i < contacts.Count; i++) {
          // One CheckBox is made per top-level entry. Each member row of a group gets its own
          // CheckBox in the loop below.
          CheckBox checkBox = new CheckBox ();
          PhotoContact photoContact = (PhotoContact) contacts [i];
          // Only IndividualContact is handled as a person; every other type value takes the else
          // branch and is cast to Group.
          if (photoContact.Type == ContactType.IndividualContact) {
            Contact oneContact = (Contact) photoContact;
            GLItem arrItem = glacialListAllContacts.Items.Add ("");
            arrItem.Tag = oneContact;
            arrItem.SubItems[0].Control = checkBox;
            arrItem.SubItems[1].ImageIndex = (int) PhotoContactForm.ImageIndex.User;
            arrItem.SubItems[2].Text = oneContact.FullName();
            // The Email column shows only the default address, while the OK handler collects every
            // address in EmailAddresses.
            arrItem.SubItems[3].Text = oneContact.DefaultEmail();
            arrItem.SubItems[4].Text = oneContact.Address();
          }
          else {
            Group oneGroup = (Group) photoContact;
            GLItem arrItem = glacialListAllContacts.Items.Add ("");
            arrItem.Tag = oneGroup;
            arrItem.SubItems[0].Control = checkBox;
            // A group row gets a name but no email or address text; its own tick box selects all
            // its members at once.
            arrItem.SubItems[1].ImageIndex = (int) PhotoContactForm.ImageIndex.Group;
            arrItem.SubItems[2].Text = oneGroup.FullName();
            for (int j = 0; j < oneGroup.Items.Count; j++) {
              Contact oneContact = (Contact) oneGroup.Items [j];
              // Member rows are added straight after their group row, so the grid keeps each group
              // and its members together; arrItem is reused here and no longer points at the group
              // row.
              arrItem = glacialListAllContacts.Items.Add ("");
              arrItem.Tag = oneContact;
              // Member rows get their own CheckBox instance, so each is ticked independently of
              // the group row.
              arrItem.SubItems[0].Control = new CheckBox ();
              arrItem.SubItems[1].ImageIndex = (int) PhotoContactForm.ImageIndex.User;
              arrItem.SubItems[2].Text = oneContact.FullName();
              arrItem.SubItems[3].Text = oneContact.DefaultEmail();
              arrItem.SubItems[4].Text = oneContact.Address();
            }
          }
        }
      }
			catch (Exception) {
			}
    }

    /// <summary>
    /// Positions of icons in imageListIcons; the cast values are stored in column 1 and compared in
    /// the OK handler, so changing these numbers must follow the image order in the resource strip.
    /// </summary>
    private enum ImageIndex {
      User = 0,
      Group = 1,
      AddUser = 2,
      DeleteUser = 3
    }

    /// <summary>
    /// Null if OK was never clicked; after OK, a ";"-terminated list of addresses, or "" when no
    /// row was ticked.
    /// </summary>
    public string Emails {
      get {return _emails;}
    }

    /// <summary>
    /// Visits rows in grid order and appends each chosen address followed by ";". A ticked group
    /// and a ticked member are read independently, so an address can appear twice: with G ticked
    /// (members Bob with address A1 and Cy with A2) and Bob's row also ticked, the result is
    /// "A1;A2;A1;". The builder is new on each click, so a second click replaces rather than
    /// extends the previous result.
    /// </summary>
    private void xpButtonOk_Click (object sender, System.EventArgs e) {
      StringBuilder strBuffer = new StringBuilder ();
      foreach (GLItem item in glacialListAllContacts.Items) {
        // Every row was given a CheckBox in column 0 when the grid was filled, which this cast
        // relies on.
        CheckBox checkBox = (CheckBox) item.SubItems[0].Control;
        if (checkBox.Checked) {
          // Any row whose icon is not User is handled as a group, matching how rows were created
          // in InitializeContactForm.
          if (item.SubItems[1].ImageIndex == (int) ImageIndex.User) {
            Contact contact = (Contact) item.Tag;
            // All addresses of the contact are taken, not only the default one shown in the grid;
            // a contact with none adds nothing.
            for (int i = 0; i < contact.EmailAddresses.Count; i++) {
              EmailAddress email = (EmailAddress) contact.EmailAddresses [i];
              strBuffer.Append (email.Address).Append (";");
            }
          }
          else {
            // A ticked group adds the addresses of all its current members. Member rows have
            // their own CheckBox and are read separately by this loop.
            Group group = (Group) item.Tag;
            // Reads the group's current Items, so members are taken from the Group object and not
            // from the member rows shown in the grid.
            for (int i = 0; i < group.Items.Count; i++) {
              Contact contact = (Contact) group.Items [i];
              for (int j = 0; j < contact.EmailAddresses.Count; j++) {
                EmailAddress email = (EmailAddress) contact.EmailAddresses [j];
                strBuffer.Append (email.Address).Append (";");
              } // for j
            } // for i
          } // if User or Group
        } // if Checked
      } // foreach
      // Stored only here, so the result exists only after OK was clicked; with nothing ticked it
      // becomes an empty string, not null.
      _emails = strBuffer.ToString();
    }
  } // PhotoContactForm class
} // BrileTor.PhotoDialog namespace
