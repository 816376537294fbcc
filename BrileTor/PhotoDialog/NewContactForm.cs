/*
 * Shows a modal dialog that either creates or edits one contact or one group, depending on the
 * boolean passed to either constructor. Each constructor removes the designer's four tab pages and
 * adds back only the pages for its mode, then attaches the object being edited. It either creates
 * a new one or keeps the caller's and copies its values into the controls, and it seeds the three
 * single-row date lists. When the confirm button is clicked, BuildPhotoContact writes the control
 * values back into that same object, or keeps the dialog open when required fields are empty.
 * Selection handlers on the e-mail, children and member grids switch the related buttons on and
 * off. The caller reads PhotoContact after ShowDialog returns.
 */
namespace BrileTor.PhotoDialog
{
    using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Resources;
	using BrileTor.ExtendedInterface;

    /// <summary>
    /// A single PhotoContact field, _photoContact, is the state shared by every method. The
    /// constructors set it, the Populate methods read from it, BuildPhotoContact writes into it,
    /// and the PhotoContact property hands it out.
    /// </summary>
    [CLSCompliant(true)]
    public class NewContactForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each value is a position in imageListIcons, so the order of this enum must match the
        /// order of images in that list's image stream.
        /// </summary>
        enum ImageIndex : int {User = 0, UserAdd = 1, UserDelete = 2, UserEdit = 3, Calendar = 4, Email = 5};

        /// <summary>
        /// Holds the tab pages. The designer adds all four, and each constructor clears them and
        /// adds back only the pages for its mode.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlContact;
        private System.Windows.Forms.TabPage tabPageGroup;
        private BrileTor.ExtendedInterface.XPButton xpButtonGroupNewContact;
        private BrileTor.ExtendedInterface.XPButton xpButtonGroupRemove;
        private BrileTor.ExtendedInterface.XPButton xpButtonGroupProperties;
        private BrileTor.ExtendedInterface.XPButton xpButtonGroupSelectMember;
        /// <summary>
        /// Member grid on the group page, with an icon column, a Name column and an Address column.
        /// PopulateGroupTabPages fills it, and its selection drives the group Properties and Remove
        /// buttons.
        /// </summary>
        private GlacialComponents.Controls.GlacialList glacialListGroupMember;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelGroupTips;
        private System.Windows.Forms.Label labelNumberOfMembers;
        private System.Windows.Forms.TextBox textBoxGroupName;
        private System.Windows.Forms.Label labelGroupName;
        private TD.Eyefinder.HeaderControl headerControlGroup;
        private System.Windows.Forms.Label labelGroupPanel;
        private System.Windows.Forms.PictureBox pictureBoxGroup;
        private System.Windows.Forms.TabPage tabPageHome;
        private BrileTor.ExtendedInterface.XPButton xpButtonAddEmail;
        /// <summary>
        /// Address grid on the Home page. Column 0 shows the e-mail icon, column 1 holds the
        /// address text with a TextBox editor, and column 2 holds a CheckBox control for the
        /// default flag.
        /// </summary>
        private GlacialComponents.Controls.GlacialList glacialListHomeEmail;
        private TD.Eyefinder.HeaderControl headerControlHome;
        private System.Windows.Forms.TextBox textBoxHomeEmailAddress;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxHomeFax;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxHomeMobilePhone;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxHomePhone;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxHomeCountry;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxHomePostalCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxHomeState;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxHomeCity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RichTextBox textBoxHomeAddress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxMiddleName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxFirstName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelHomePanel;
        private System.Windows.Forms.PictureBox pictureBoxHome;
        private System.Windows.Forms.TabPage tabPageCompany;
        private System.Windows.Forms.TextBox textBoxCompanyPager;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxCompanyFax;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBoxCompanyMobilePhone;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxCompanyPhone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxCompanyDepartement;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxCompanyJobTitle;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxCompanyCountry;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBoxCompanyPostalCode;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxCompanyState;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxCompanyCity;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.RichTextBox textBoxCompanyAddress;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBoxCompanyName;
        private System.Windows.Forms.Label label23;
        private TD.Eyefinder.HeaderControl headerControlCompany;
        private System.Windows.Forms.Label labelCompanyPanel;
        private System.Windows.Forms.PictureBox pictureBoxCompany;
        private System.Windows.Forms.TabPage tabPagePersonal;
        private TD.Eyefinder.HeaderControl headerControlPersonal;
        private System.Windows.Forms.Label labelPersonalPanel;
        private System.Windows.Forms.PictureBox pictureBoxPersonal;
        private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
        private BrileTor.ExtendedInterface.XPButton xpButtonAdd;
        private BrileTor.ExtendedInterface.XPButton xpButtonEditEmail;
        private BrileTor.ExtendedInterface.XPButton xpButtonRemoveEmail;
        private BrileTor.ExtendedInterface.XPButton xpButtonSetDefaultEmail;
        /// <summary>
        /// Starts as null and is set by whichever constructor runs. In edit mode it is the caller's
        /// own reference, so changes made through it are visible to the caller.
        /// </summary>
        private BrileTor.PhotoBrowser.PhotoContact _photoContact = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxSpouse;
        private BrileTor.ExtendedInterface.XPButton xpButtonEditChild;
        private BrileTor.ExtendedInterface.XPButton xpButtonRemoveChild;
        private BrileTor.ExtendedInterface.XPButton xpButtonAddChild;
        /// <summary>
        /// Shared by the buttons and the grids. ImageIndex names only the first six positions, and
        /// some buttons use higher indices directly.
        /// </summary>
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// This grid and the Anniversary and Birthday grids have no header and are not selectable.
        /// Each holds one row, with the date text in column 1 edited through a DateTimePicker.
        /// </summary>
        private GlacialComponents.Controls.GlacialList glacialListSpouseBirthday;
        private GlacialComponents.Controls.GlacialList glacialListAnniversary;
        private GlacialComponents.Controls.GlacialList glacialListBirthday;
        /// <summary>
        /// One row per child. Column 1 holds the name, with a TextBox editor, and column 2 holds
        /// the birthday text, with a DateTimePicker editor.
        /// </summary>
        private GlacialComponents.Controls.GlacialList glacialListChildren;
        /// <summary>
        /// Created with the components container, so it is disposed together with the image list in
        /// Dispose.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTips;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Create mode: the form starts empty and fills a brand-new object, so there is nothing to
        /// load into the controls.
        /// </summary>
        public NewContactForm(bool bAddContact)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The designer puts all four tab pages in the control. They are removed here so that
            // only the pages for the chosen mode are shown: the three contact pages, or the group
            // page.
            this.tabControlContact.TabPages.Clear();

            // true selects the three person pages with a Contact, and false selects the single
            // group page with a Group.
            if (bAddContact == true)
            {
                this.tabControlContact.TabPages.Add(this.tabPageHome);
                this.tabControlContact.TabPages.Add(this.tabPageCompany);
                this.tabControlContact.TabPages.Add(this.tabPagePersonal);
                this.Text = "Add New Contact";
                // A fresh Contact or Group is created here, so PhotoContact is never null when the
                // form is opened with this constructor.
                _photoContact = new BrileTor.PhotoBrowser.Contact();
            }
            else
            {
                // In group mode only the group page is shown, so the Home, Business and Personal
                // controls still exist but cannot be reached.
                this.tabControlContact.TabPages.Add(this.tabPageGroup);
                this.Text = "Add New Group";
                _photoContact = new BrileTor.PhotoBrowser.Group();
            }
            // Buttons that act on a selected grid row start disabled, because no row is selected
            // yet. E-mail Add stays off until textBoxHomeEmailAddress_TextChanged sees some text.
            this.xpButtonAdd.Text = "Add";
            this.xpButtonAdd.Enabled = true;
            this.xpButtonAddEmail.Enabled = false;
            this.xpButtonEditEmail.Enabled = false;
            this.xpButtonRemoveEmail.Enabled = false;
            this.xpButtonSetDefaultEmail.Enabled = false;
            this.xpButtonGroupProperties.Enabled = false;
            this.xpButtonGroupRemove.Enabled = false;
            this.xpButtonEditChild.Enabled = false;
            this.xpButtonRemoveChild.Enabled = false;

            // Each date list holds exactly one row. Column 0 shows the calendar icon and column 1
            // holds the date text that BuildPhotoContact parses later.
            GlacialComponents.Controls.GLItem item;
            // Items.Add("") appends a row and returns it, so its cells can be set through SubItems
            // by column index.
            item = this.glacialListBirthday.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
            // The date is stored as long-date text, and DateTime.Parse reads it back later. Both
            // steps use the current culture, so the culture must not change while the form is
            // open.
            item.SubItems[1].Text = DateTime.Today.ToLongDateString();

            // Same one-row layout as the birthday list, seeded with today's date for the spouse.
            item = this.glacialListSpouseBirthday.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
            item.SubItems[1].Text = DateTime.Today.ToLongDateString();

            // Same layout again for the anniversary date.
            item = this.glacialListAnniversary.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
            item.SubItems[1].Text = DateTime.Today.ToLongDateString();
        }

        /// <summary>
        /// The contact passed in must match bAddContact, because it is cast to Contact when the
        /// flag is true and to Group when it is false. A mismatch throws InvalidCastException.
        /// </summary>
        public NewContactForm(BrileTor.PhotoBrowser.PhotoContact contact, bool bAddContact)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The pages are cleared here for the same reason as in the first constructor, so that
            // only the pages for the chosen mode remain.
            this.tabControlContact.TabPages.Clear();

            if ( bAddContact == true)
            {
                this.tabControlContact.TabPages.Add(this.tabPageHome);
                this.tabControlContact.TabPages.Add(this.tabPageCompany);
                this.tabControlContact.TabPages.Add(this.tabPagePersonal);
                this.Text = "Add New Contact";
                // The caller's object is kept by reference rather than copied, so
                // BuildPhotoContact writes the edits straight back into it.
                this._photoContact = contact;
                // Loading happens after the pages are added, so every control exists and holds its
                // designer default before the contact's values overwrite it.
                this.PopulateContactTabPages((BrileTor.PhotoBrowser.Contact) contact);
            }
            else
            {
                this.tabControlContact.TabPages.Add(this.tabPageGroup);
                this.Text = "Add New Group";
                this._photoContact = contact;
                // A group is shown only through its name and its member list, so nothing else on
                // the form is loaded.
                this.PopulateGroupTabPages((BrileTor.PhotoBrowser.Group) contact);
            }
            // In edit mode the confirm button reads "Ok". It still carries DialogResult.OK from
            // the designer.
            this.xpButtonAdd.Text = "Ok";
            this.xpButtonAdd.Enabled = true;
            // The selection-dependent buttons are turned off even when addresses or children were
            // loaded. They come back on only after the user clicks a row.
            this.xpButtonAddEmail.Enabled = false;
            this.xpButtonEditEmail.Enabled = false;
            this.xpButtonRemoveEmail.Enabled = false;
            this.xpButtonSetDefaultEmail.Enabled = false;
            this.xpButtonGroupProperties.Enabled = false;
            this.xpButtonGroupRemove.Enabled = false;
            this.xpButtonEditChild.Enabled = false;
            this.xpButtonRemoveChild.Enabled = false;

            GlacialComponents.Controls.GLItem item;
            // These rows are appended after the rows that PopulateContactTabPages may have added.
            // BuildPhotoContact reads row 0 of each date list, which in edit mode is the loaded
            // date.
            item = this.glacialListBirthday.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
            item.SubItems[1].Text = DateTime.Today.ToLongDateString();

            item = this.glacialListSpouseBirthday.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
            item.SubItems[1].Text = DateTime.Today.ToLongDateString();

            item = this.glacialListAnniversary.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
            item.SubItems[1].Text = DateTime.Today.ToLongDateString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true when Dispose is called from code rather than from a finalizer, so
            // only in that case are managed objects such as the grid rows touched.
            if( disposing )
            {
                // The grid rows are cleared before the base class disposes the child controls.
                this.glacialListAnniversary.Items.Clear();
                this.glacialListBirthday.Items.Clear();
                this.glacialListChildren.Items.Clear();
                this.glacialListGroupMember.Items.Clear();
                this.glacialListHomeEmail.Items.Clear();
                this.glacialListSpouseBirthday.Items.Clear();

                // components holds the ImageList and the ToolTip that InitializeComponent created
                // with it.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base call disposes the form's child controls and its window handle, so it must
            // come last.
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewContactForm));
            GlacialComponents.Controls.GLColumn ColumnType = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnName = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnAddress = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnType2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnEmail = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnCheck = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnCheck4 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnDate = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnCheck2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnDate2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnCheck3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnDate3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnIcon = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnName2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn ColumnBirthday = new GlacialComponents.Controls.GLColumn();
            this.tabControlContact = new System.Windows.Forms.TabControl();
            this.tabPageGroup = new System.Windows.Forms.TabPage();
            this.xpButtonGroupNewContact = new BrileTor.ExtendedInterface.XPButton();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.xpButtonGroupRemove = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonGroupProperties = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonGroupSelectMember = new BrileTor.ExtendedInterface.XPButton();
            this.glacialListGroupMember = new GlacialComponents.Controls.GlacialList();
            this.label2 = new System.Windows.Forms.Label();
            this.labelGroupTips = new System.Windows.Forms.Label();
            this.labelNumberOfMembers = new System.Windows.Forms.Label();
            this.textBoxGroupName = new System.Windows.Forms.TextBox();
            this.labelGroupName = new System.Windows.Forms.Label();
            this.headerControlGroup = new TD.Eyefinder.HeaderControl();
            this.labelGroupPanel = new System.Windows.Forms.Label();
            this.pictureBoxGroup = new System.Windows.Forms.PictureBox();
            this.tabPageHome = new System.Windows.Forms.TabPage();
            this.xpButtonEditEmail = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonRemoveEmail = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonSetDefaultEmail = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonAddEmail = new BrileTor.ExtendedInterface.XPButton();
            this.glacialListHomeEmail = new GlacialComponents.Controls.GlacialList();
            this.headerControlHome = new TD.Eyefinder.HeaderControl();
            this.textBoxHomeEmailAddress = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxHomeFax = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxHomeMobilePhone = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxHomePhone = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxHomeCountry = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxHomePostalCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxHomeState = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxHomeCity = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxHomeAddress = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMiddleName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labelHomePanel = new System.Windows.Forms.Label();
            this.pictureBoxHome = new System.Windows.Forms.PictureBox();
            this.tabPageCompany = new System.Windows.Forms.TabPage();
            this.textBoxCompanyPager = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxCompanyFax = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxCompanyMobilePhone = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxCompanyPhone = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxCompanyDepartement = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxCompanyJobTitle = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxCompanyCountry = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxCompanyPostalCode = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxCompanyState = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxCompanyCity = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxCompanyAddress = new System.Windows.Forms.RichTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxCompanyName = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.headerControlCompany = new TD.Eyefinder.HeaderControl();
            this.labelCompanyPanel = new System.Windows.Forms.Label();
            this.pictureBoxCompany = new System.Windows.Forms.PictureBox();
            this.tabPagePersonal = new System.Windows.Forms.TabPage();
            this.glacialListBirthday = new GlacialComponents.Controls.GlacialList();
            this.glacialListAnniversary = new GlacialComponents.Controls.GlacialList();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.glacialListSpouseBirthday = new GlacialComponents.Controls.GlacialList();
            this.xpButtonEditChild = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonRemoveChild = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonAddChild = new BrileTor.ExtendedInterface.XPButton();
            this.glacialListChildren = new GlacialComponents.Controls.GlacialList();
            this.label1 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxSpouse = new System.Windows.Forms.TextBox();
            this.headerControlPersonal = new TD.Eyefinder.HeaderControl();
            this.labelPersonalPanel = new System.Windows.Forms.Label();
            this.pictureBoxPersonal = new System.Windows.Forms.PictureBox();
            this.label29 = new System.Windows.Forms.Label();
            this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonAdd = new BrileTor.ExtendedInterface.XPButton();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlContact.SuspendLayout();
            this.tabPageGroup.SuspendLayout();
            this.tabPageHome.SuspendLayout();
            this.tabPageCompany.SuspendLayout();
            this.tabPagePersonal.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlContact
            // 
            this.tabControlContact.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPageGroup,
            this.tabPageHome,
            this.tabPageCompany,
            this.tabPagePersonal});
            this.tabControlContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlContact.Name = "tabControlContact";
            this.tabControlContact.SelectedIndex = 0;
            this.tabControlContact.Size = new System.Drawing.Size(704, 520);
            this.tabControlContact.TabIndex = 8;
            // 
            // tabPageGroup
            // 
            this.tabPageGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.xpButtonGroupNewContact,
            this.xpButtonGroupRemove,
            this.xpButtonGroupProperties,
            this.xpButtonGroupSelectMember,
            this.glacialListGroupMember,
            this.label2,
            this.labelGroupTips,
            this.labelNumberOfMembers,
            this.textBoxGroupName,
            this.labelGroupName,
            this.headerControlGroup,
            this.labelGroupPanel,
            this.pictureBoxGroup});
            this.tabPageGroup.Location = new System.Drawing.Point(4, 22);
            this.tabPageGroup.Name = "tabPageGroup";
            this.tabPageGroup.Size = new System.Drawing.Size(696, 494);
            this.tabPageGroup.TabIndex = 3;
            this.tabPageGroup.Text = "Group";
            // 
            // xpButtonGroupNewContact
            // 
            this.xpButtonGroupNewContact.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupNewContact.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupNewContact.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupNewContact.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonGroupNewContact.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonGroupNewContact.Image")));
            this.xpButtonGroupNewContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupNewContact.ImageIndex = 1;
            this.xpButtonGroupNewContact.ImageList = this.imageListIcons;
            this.xpButtonGroupNewContact.Location = new System.Drawing.Point(456, 248);
            this.xpButtonGroupNewContact.Name = "xpButtonGroupNewContact";
            this.xpButtonGroupNewContact.Pressed = false;
            this.xpButtonGroupNewContact.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupNewContact.TabIndex = 46;
            this.xpButtonGroupNewContact.Text = "New Contact";
            this.toolTips.SetToolTip(this.xpButtonGroupNewContact, "Create a new contact");
            this.xpButtonGroupNewContact.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // xpButtonGroupRemove
            // 
            this.xpButtonGroupRemove.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupRemove.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupRemove.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupRemove.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonGroupRemove.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonGroupRemove.Image")));
            this.xpButtonGroupRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupRemove.ImageIndex = 7;
            this.xpButtonGroupRemove.ImageList = this.imageListIcons;
            this.xpButtonGroupRemove.Location = new System.Drawing.Point(456, 288);
            this.xpButtonGroupRemove.Name = "xpButtonGroupRemove";
            this.xpButtonGroupRemove.Pressed = false;
            this.xpButtonGroupRemove.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupRemove.TabIndex = 45;
            this.xpButtonGroupRemove.Text = "Remove";
            this.toolTips.SetToolTip(this.xpButtonGroupRemove, "Delete contact");
            this.xpButtonGroupRemove.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // xpButtonGroupProperties
            // 
            this.xpButtonGroupProperties.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupProperties.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupProperties.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupProperties.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonGroupProperties.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonGroupProperties.Image")));
            this.xpButtonGroupProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupProperties.ImageIndex = 9;
            this.xpButtonGroupProperties.ImageList = this.imageListIcons;
            this.xpButtonGroupProperties.Location = new System.Drawing.Point(456, 328);
            this.xpButtonGroupProperties.Name = "xpButtonGroupProperties";
            this.xpButtonGroupProperties.Pressed = false;
            this.xpButtonGroupProperties.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupProperties.TabIndex = 44;
            this.xpButtonGroupProperties.Text = "Properties";
            this.toolTips.SetToolTip(this.xpButtonGroupProperties, "Show property");
            this.xpButtonGroupProperties.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // xpButtonGroupSelectMember
            // 
            this.xpButtonGroupSelectMember.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupSelectMember.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupSelectMember.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupSelectMember.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonGroupSelectMember.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonGroupSelectMember.Image")));
            this.xpButtonGroupSelectMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupSelectMember.ImageIndex = 3;
            this.xpButtonGroupSelectMember.ImageList = this.imageListIcons;
            this.xpButtonGroupSelectMember.Location = new System.Drawing.Point(456, 208);
            this.xpButtonGroupSelectMember.Name = "xpButtonGroupSelectMember";
            this.xpButtonGroupSelectMember.Pressed = false;
            this.xpButtonGroupSelectMember.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupSelectMember.TabIndex = 42;
            this.xpButtonGroupSelectMember.Text = "Select Members";
            this.toolTips.SetToolTip(this.xpButtonGroupSelectMember, "Select a group of members");
            this.xpButtonGroupSelectMember.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // glacialListGroupMember
            // 
            this.glacialListGroupMember.AllowColumnResize = true;
            this.glacialListGroupMember.AllowMultiselect = false;
            this.glacialListGroupMember.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glacialListGroupMember.AlternatingColors = false;
            this.glacialListGroupMember.AutoHeight = true;
            this.glacialListGroupMember.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListGroupMember.BackgroundStretchToFit = true;
            ColumnType.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            ColumnType.CheckBoxes = false;
            ColumnType.ImageIndex = -1;
            ColumnType.Name = "ColumnType";
            ColumnType.NumericSort = false;
            ColumnType.Text = "";
            ColumnType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnType.Width = 30;
            ColumnName.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            ColumnName.CheckBoxes = false;
            ColumnName.ImageIndex = -1;
            ColumnName.Name = "ColumnName";
            ColumnName.NumericSort = false;
            ColumnName.Text = "Name";
            ColumnName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnName.Width = 170;
            ColumnAddress.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            ColumnAddress.CheckBoxes = false;
            ColumnAddress.ImageIndex = -1;
            ColumnAddress.Name = "ColumnAddress";
            ColumnAddress.NumericSort = false;
            ColumnAddress.Text = "Address";
            ColumnAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnAddress.Width = 200;
            this.glacialListGroupMember.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            ColumnType,
            ColumnName,
            ColumnAddress});
            this.glacialListGroupMember.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListGroupMember.FullRowSelect = true;
            this.glacialListGroupMember.GridColor = System.Drawing.Color.LightGray;
            this.glacialListGroupMember.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListGroupMember.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialListGroupMember.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListGroupMember.HeaderHeight = 22;
            this.glacialListGroupMember.HeaderVisible = true;
            this.glacialListGroupMember.HeaderWordWrap = false;
            this.glacialListGroupMember.HotColumnTracking = false;
            this.glacialListGroupMember.HotItemTracking = false;
            this.glacialListGroupMember.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListGroupMember.HoverEvents = false;
            this.glacialListGroupMember.HoverTime = 1;
            this.glacialListGroupMember.ImageList = this.imageListIcons;
            this.glacialListGroupMember.ItemHeight = 17;
            this.glacialListGroupMember.ItemWordWrap = false;
            this.glacialListGroupMember.Location = new System.Drawing.Point(24, 208);
            this.glacialListGroupMember.Name = "glacialListGroupMember";
            this.glacialListGroupMember.Selectable = true;
            this.glacialListGroupMember.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListGroupMember.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListGroupMember.ShowBorder = true;
            this.glacialListGroupMember.ShowFocusRect = false;
            this.glacialListGroupMember.Size = new System.Drawing.Size(408, 176);
            this.glacialListGroupMember.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListGroupMember.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListGroupMember.TabIndex = 37;
            this.glacialListGroupMember.SelectedIndexChanged += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.glacialListGroupMember_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 23);
            this.label2.TabIndex = 36;
            this.label2.Text = "Group Members:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelGroupTips
            // 
            this.labelGroupTips.Location = new System.Drawing.Point(24, 112);
            this.labelGroupTips.Name = "labelGroupTips";
            this.labelGroupTips.Size = new System.Drawing.Size(408, 48);
            this.labelGroupTips.TabIndex = 35;
            this.labelGroupTips.Text = @"You can add to a group in three ways: select some one from your contact book, select a group from your contact book, or add a new contact";
            // 
            // labelNumberOfMembers
            // 
            this.labelNumberOfMembers.Location = new System.Drawing.Point(328, 64);
            this.labelNumberOfMembers.Name = "labelNumberOfMembers";
            this.labelNumberOfMembers.Size = new System.Drawing.Size(112, 23);
            this.labelNumberOfMembers.TabIndex = 34;
            this.labelNumberOfMembers.Text = "0 member(s)";
            this.labelNumberOfMembers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Location = new System.Drawing.Point(128, 64);
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new System.Drawing.Size(176, 20);
            this.textBoxGroupName.TabIndex = 33;
            this.textBoxGroupName.Text = "";
            // 
            // labelGroupName
            // 
            this.labelGroupName.Location = new System.Drawing.Point(16, 64);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new System.Drawing.Size(80, 23);
            this.labelGroupName.TabIndex = 32;
            this.labelGroupName.Text = "Group Name:";
            this.labelGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // headerControlGroup
            // 
            this.headerControlGroup.DockPadding.Bottom = 1;
            this.headerControlGroup.DockPadding.Left = 1;
            this.headerControlGroup.DockPadding.Right = 1;
            this.headerControlGroup.DockPadding.Top = 26;
            this.headerControlGroup.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.headerControlGroup.Location = new System.Drawing.Point(64, 16);
            this.headerControlGroup.Name = "headerControlGroup";
            this.headerControlGroup.Size = new System.Drawing.Size(616, 23);
            this.headerControlGroup.TabIndex = 31;
            this.headerControlGroup.Text = "Group name, and member information";
            // 
            // labelGroupPanel
            // 
            this.labelGroupPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelGroupPanel.Location = new System.Drawing.Point(8, 48);
            this.labelGroupPanel.Name = "labelGroupPanel";
            this.labelGroupPanel.Size = new System.Drawing.Size(672, 3);
            this.labelGroupPanel.TabIndex = 30;
            // 
            // pictureBoxGroup
            // 
            this.pictureBoxGroup.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxGroup.Image")));
            this.pictureBoxGroup.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxGroup.Name = "pictureBoxGroup";
            this.pictureBoxGroup.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxGroup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxGroup.TabIndex = 29;
            this.pictureBoxGroup.TabStop = false;
            // 
            // tabPageHome
            // 
            this.tabPageHome.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.xpButtonEditEmail,
            this.xpButtonRemoveEmail,
            this.xpButtonSetDefaultEmail,
            this.xpButtonAddEmail,
            this.glacialListHomeEmail,
            this.headerControlHome,
            this.textBoxHomeEmailAddress,
            this.label15,
            this.textBoxHomeFax,
            this.label12,
            this.textBoxHomeMobilePhone,
            this.label13,
            this.textBoxHomePhone,
            this.label14,
            this.textBoxHomeCountry,
            this.label11,
            this.textBoxHomePostalCode,
            this.label8,
            this.textBoxHomeState,
            this.label9,
            this.textBoxHomeCity,
            this.label10,
            this.textBoxHomeAddress,
            this.label7,
            this.textBoxLastName,
            this.label6,
            this.textBoxMiddleName,
            this.label5,
            this.textBoxFirstName,
            this.label4,
            this.labelHomePanel,
            this.pictureBoxHome});
            this.tabPageHome.Location = new System.Drawing.Point(4, 22);
            this.tabPageHome.Name = "tabPageHome";
            this.tabPageHome.Size = new System.Drawing.Size(696, 494);
            this.tabPageHome.TabIndex = 0;
            this.tabPageHome.Text = "Home";
            this.tabPageHome.Visible = false;
            // 
            // xpButtonEditEmail
            // 
            this.xpButtonEditEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonEditEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonEditEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonEditEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonEditEmail.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonEditEmail.Image")));
            this.xpButtonEditEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonEditEmail.ImageIndex = 6;
            this.xpButtonEditEmail.ImageList = this.imageListIcons;
            this.xpButtonEditEmail.Location = new System.Drawing.Point(600, 104);
            this.xpButtonEditEmail.Name = "xpButtonEditEmail";
            this.xpButtonEditEmail.Pressed = false;
            this.xpButtonEditEmail.Size = new System.Drawing.Size(80, 25);
            this.xpButtonEditEmail.TabIndex = 50;
            this.xpButtonEditEmail.Text = "Edit";
            this.xpButtonEditEmail.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonEditEmail.Click += new System.EventHandler(this.xpButtonEditEmail_Click);
            // 
            // xpButtonRemoveEmail
            // 
            this.xpButtonRemoveEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRemoveEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRemoveEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRemoveEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonRemoveEmail.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonRemoveEmail.Image")));
            this.xpButtonRemoveEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRemoveEmail.ImageIndex = 7;
            this.xpButtonRemoveEmail.ImageList = this.imageListIcons;
            this.xpButtonRemoveEmail.Location = new System.Drawing.Point(600, 144);
            this.xpButtonRemoveEmail.Name = "xpButtonRemoveEmail";
            this.xpButtonRemoveEmail.Pressed = false;
            this.xpButtonRemoveEmail.Size = new System.Drawing.Size(80, 25);
            this.xpButtonRemoveEmail.TabIndex = 49;
            this.xpButtonRemoveEmail.Text = "Remove";
            this.xpButtonRemoveEmail.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRemoveEmail.Click += new System.EventHandler(this.xpButtonRemoveEmail_Click);
            // 
            // xpButtonSetDefaultEmail
            // 
            this.xpButtonSetDefaultEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonSetDefaultEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonSetDefaultEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonSetDefaultEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonSetDefaultEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonSetDefaultEmail.Location = new System.Drawing.Point(600, 184);
            this.xpButtonSetDefaultEmail.Name = "xpButtonSetDefaultEmail";
            this.xpButtonSetDefaultEmail.Pressed = false;
            this.xpButtonSetDefaultEmail.Size = new System.Drawing.Size(80, 25);
            this.xpButtonSetDefaultEmail.TabIndex = 48;
            this.xpButtonSetDefaultEmail.Text = "Set Default";
            this.xpButtonSetDefaultEmail.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonSetDefaultEmail.Click += new System.EventHandler(this.xpButtonSetDefaultEmail_Click);
            // 
            // xpButtonAddEmail
            // 
            this.xpButtonAddEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonAddEmail.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonAddEmail.Image")));
            this.xpButtonAddEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddEmail.ImageIndex = 5;
            this.xpButtonAddEmail.ImageList = this.imageListIcons;
            this.xpButtonAddEmail.Location = new System.Drawing.Point(600, 64);
            this.xpButtonAddEmail.Name = "xpButtonAddEmail";
            this.xpButtonAddEmail.Pressed = false;
            this.xpButtonAddEmail.Size = new System.Drawing.Size(80, 25);
            this.xpButtonAddEmail.TabIndex = 47;
            this.xpButtonAddEmail.Text = "Add";
            this.xpButtonAddEmail.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAddEmail.Click += new System.EventHandler(this.xpButtonAddEmail_Click);
            // 
            // glacialListHomeEmail
            // 
            this.glacialListHomeEmail.AllowColumnResize = true;
            this.glacialListHomeEmail.AllowMultiselect = false;
            this.glacialListHomeEmail.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glacialListHomeEmail.AlternatingColors = false;
            this.glacialListHomeEmail.AutoHeight = true;
            this.glacialListHomeEmail.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListHomeEmail.BackgroundStretchToFit = true;
            ColumnType2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            ColumnType2.CheckBoxes = false;
            ColumnType2.ImageIndex = -1;
            ColumnType2.Name = "ColumnType";
            ColumnType2.NumericSort = false;
            ColumnType2.Text = "Column";
            ColumnType2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnType2.Width = 20;
            ColumnEmail.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            ColumnEmail.CheckBoxes = false;
            ColumnEmail.ImageIndex = -1;
            ColumnEmail.Name = "ColumnEmail";
            ColumnEmail.NumericSort = false;
            ColumnEmail.Text = "Email";
            ColumnEmail.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnEmail.Width = 180;
            ColumnCheck.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            ColumnCheck.CheckBoxes = false;
            ColumnCheck.ImageIndex = -1;
            ColumnCheck.Name = "ColumnCheck";
            ColumnCheck.NumericSort = false;
            ColumnCheck.Text = "Default";
            ColumnCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnCheck.Width = 44;
            this.glacialListHomeEmail.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            ColumnType2,
            ColumnEmail,
            ColumnCheck});
            this.glacialListHomeEmail.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListHomeEmail.FullRowSelect = true;
            this.glacialListHomeEmail.GridColor = System.Drawing.Color.LightGray;
            this.glacialListHomeEmail.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListHomeEmail.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialListHomeEmail.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListHomeEmail.HeaderHeight = 17;
            this.glacialListHomeEmail.HeaderVisible = true;
            this.glacialListHomeEmail.HeaderWordWrap = false;
            this.glacialListHomeEmail.HotColumnTracking = false;
            this.glacialListHomeEmail.HotItemTracking = false;
            this.glacialListHomeEmail.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListHomeEmail.HoverEvents = false;
            this.glacialListHomeEmail.HoverTime = 1;
            this.glacialListHomeEmail.ImageList = this.imageListIcons;
            this.glacialListHomeEmail.ItemHeight = 17;
            this.glacialListHomeEmail.ItemWordWrap = false;
            this.glacialListHomeEmail.Location = new System.Drawing.Point(328, 104);
            this.glacialListHomeEmail.Name = "glacialListHomeEmail";
            this.glacialListHomeEmail.Selectable = true;
            this.glacialListHomeEmail.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListHomeEmail.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListHomeEmail.ShowBorder = true;
            this.glacialListHomeEmail.ShowFocusRect = false;
            this.glacialListHomeEmail.Size = new System.Drawing.Size(248, 152);
            this.glacialListHomeEmail.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListHomeEmail.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListHomeEmail.TabIndex = 29;
            this.glacialListHomeEmail.RowClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.glacialListHomeEmail_RowClickedEvent);
            // 
            // headerControlHome
            // 
            this.headerControlHome.DockPadding.Bottom = 1;
            this.headerControlHome.DockPadding.Left = 1;
            this.headerControlHome.DockPadding.Right = 1;
            this.headerControlHome.DockPadding.Top = 26;
            this.headerControlHome.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.headerControlHome.Location = new System.Drawing.Point(64, 16);
            this.headerControlHome.Name = "headerControlHome";
            this.headerControlHome.Size = new System.Drawing.Size(616, 23);
            this.headerControlHome.TabIndex = 28;
            this.headerControlHome.Text = "Name, address, and email information for the contact";
            // 
            // textBoxHomeEmailAddress
            // 
            this.textBoxHomeEmailAddress.Location = new System.Drawing.Point(416, 64);
            this.textBoxHomeEmailAddress.Name = "textBoxHomeEmailAddress";
            this.textBoxHomeEmailAddress.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomeEmailAddress.TabIndex = 26;
            this.textBoxHomeEmailAddress.Text = "";
            this.textBoxHomeEmailAddress.TextChanged += new System.EventHandler(this.textBoxHomeEmailAddress_TextChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(320, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 23);
            this.label15.TabIndex = 25;
            this.label15.Text = "Email Address:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomeFax
            // 
            this.textBoxHomeFax.Location = new System.Drawing.Point(128, 452);
            this.textBoxHomeFax.Name = "textBoxHomeFax";
            this.textBoxHomeFax.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomeFax.TabIndex = 24;
            this.textBoxHomeFax.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(16, 452);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 23);
            this.label12.TabIndex = 23;
            this.label12.Text = "Fax:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomeMobilePhone
            // 
            this.textBoxHomeMobilePhone.Location = new System.Drawing.Point(128, 420);
            this.textBoxHomeMobilePhone.Name = "textBoxHomeMobilePhone";
            this.textBoxHomeMobilePhone.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomeMobilePhone.TabIndex = 22;
            this.textBoxHomeMobilePhone.Text = "";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(16, 420);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 23);
            this.label13.TabIndex = 21;
            this.label13.Text = "Mobile Phone:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomePhone
            // 
            this.textBoxHomePhone.Location = new System.Drawing.Point(128, 388);
            this.textBoxHomePhone.Name = "textBoxHomePhone";
            this.textBoxHomePhone.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomePhone.TabIndex = 20;
            this.textBoxHomePhone.Text = "";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 388);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 23);
            this.label14.TabIndex = 19;
            this.label14.Text = "Home Phone:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomeCountry
            // 
            this.textBoxHomeCountry.Location = new System.Drawing.Point(128, 356);
            this.textBoxHomeCountry.Name = "textBoxHomeCountry";
            this.textBoxHomeCountry.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomeCountry.TabIndex = 18;
            this.textBoxHomeCountry.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(16, 356);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 23);
            this.label11.TabIndex = 17;
            this.label11.Text = "Contry/Region:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomePostalCode
            // 
            this.textBoxHomePostalCode.Location = new System.Drawing.Point(128, 324);
            this.textBoxHomePostalCode.Name = "textBoxHomePostalCode";
            this.textBoxHomePostalCode.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomePostalCode.TabIndex = 16;
            this.textBoxHomePostalCode.Text = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 324);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 23);
            this.label8.TabIndex = 15;
            this.label8.Text = "Postal Code:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomeState
            // 
            this.textBoxHomeState.Location = new System.Drawing.Point(128, 292);
            this.textBoxHomeState.Name = "textBoxHomeState";
            this.textBoxHomeState.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomeState.TabIndex = 14;
            this.textBoxHomeState.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 292);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 23);
            this.label9.TabIndex = 13;
            this.label9.Text = "State/Province:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomeCity
            // 
            this.textBoxHomeCity.Location = new System.Drawing.Point(128, 260);
            this.textBoxHomeCity.Name = "textBoxHomeCity";
            this.textBoxHomeCity.Size = new System.Drawing.Size(160, 20);
            this.textBoxHomeCity.TabIndex = 12;
            this.textBoxHomeCity.Text = "";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(32, 260);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 23);
            this.label10.TabIndex = 11;
            this.label10.Text = "City:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHomeAddress
            // 
            this.textBoxHomeAddress.Location = new System.Drawing.Point(128, 168);
            this.textBoxHomeAddress.Name = "textBoxHomeAddress";
            this.textBoxHomeAddress.Size = new System.Drawing.Size(160, 72);
            this.textBoxHomeAddress.TabIndex = 10;
            this.textBoxHomeAddress.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 23);
            this.label7.TabIndex = 9;
            this.label7.Text = "Stree Address:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new System.Drawing.Point(128, 128);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new System.Drawing.Size(160, 20);
            this.textBoxLastName.TabIndex = 8;
            this.textBoxLastName.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(32, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 23);
            this.label6.TabIndex = 7;
            this.label6.Text = "Last Name:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMiddleName
            // 
            this.textBoxMiddleName.Location = new System.Drawing.Point(128, 96);
            this.textBoxMiddleName.Name = "textBoxMiddleName";
            this.textBoxMiddleName.Size = new System.Drawing.Size(160, 20);
            this.textBoxMiddleName.TabIndex = 6;
            this.textBoxMiddleName.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 23);
            this.label5.TabIndex = 5;
            this.label5.Text = "Middle Name:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new System.Drawing.Point(128, 64);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new System.Drawing.Size(160, 20);
            this.textBoxFirstName.TabIndex = 4;
            this.textBoxFirstName.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(32, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "First Name:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelHomePanel
            // 
            this.labelHomePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelHomePanel.Location = new System.Drawing.Point(8, 48);
            this.labelHomePanel.Name = "labelHomePanel";
            this.labelHomePanel.Size = new System.Drawing.Size(672, 3);
            this.labelHomePanel.TabIndex = 2;
            // 
            // pictureBoxHome
            // 
            this.pictureBoxHome.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxHome.Image")));
            this.pictureBoxHome.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxHome.Name = "pictureBoxHome";
            this.pictureBoxHome.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHome.TabIndex = 0;
            this.pictureBoxHome.TabStop = false;
            // 
            // tabPageCompany
            // 
            this.tabPageCompany.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.textBoxCompanyPager,
            this.label25,
            this.textBoxCompanyFax,
            this.label26,
            this.textBoxCompanyMobilePhone,
            this.label27,
            this.label24,
            this.textBoxCompanyPhone,
            this.label3,
            this.textBoxCompanyDepartement,
            this.label16,
            this.textBoxCompanyJobTitle,
            this.label17,
            this.textBoxCompanyCountry,
            this.label18,
            this.textBoxCompanyPostalCode,
            this.label19,
            this.textBoxCompanyState,
            this.label20,
            this.textBoxCompanyCity,
            this.label21,
            this.textBoxCompanyAddress,
            this.label22,
            this.textBoxCompanyName,
            this.label23,
            this.headerControlCompany,
            this.labelCompanyPanel,
            this.pictureBoxCompany});
            this.tabPageCompany.Location = new System.Drawing.Point(4, 22);
            this.tabPageCompany.Name = "tabPageCompany";
            this.tabPageCompany.Size = new System.Drawing.Size(696, 494);
            this.tabPageCompany.TabIndex = 1;
            this.tabPageCompany.Text = "Business";
            this.tabPageCompany.Visible = false;
            // 
            // textBoxCompanyPager
            // 
            this.textBoxCompanyPager.Location = new System.Drawing.Point(456, 224);
            this.textBoxCompanyPager.Name = "textBoxCompanyPager";
            this.textBoxCompanyPager.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyPager.TabIndex = 56;
            this.textBoxCompanyPager.Text = "";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(344, 224);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(80, 23);
            this.label25.TabIndex = 55;
            this.label25.Text = "Pager:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyFax
            // 
            this.textBoxCompanyFax.Location = new System.Drawing.Point(456, 192);
            this.textBoxCompanyFax.Name = "textBoxCompanyFax";
            this.textBoxCompanyFax.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyFax.TabIndex = 54;
            this.textBoxCompanyFax.Text = "";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(344, 192);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 23);
            this.label26.TabIndex = 53;
            this.label26.Text = "Fax:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyMobilePhone
            // 
            this.textBoxCompanyMobilePhone.Location = new System.Drawing.Point(456, 160);
            this.textBoxCompanyMobilePhone.Name = "textBoxCompanyMobilePhone";
            this.textBoxCompanyMobilePhone.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyMobilePhone.TabIndex = 52;
            this.textBoxCompanyMobilePhone.Text = "";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(336, 160);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(88, 23);
            this.label27.TabIndex = 51;
            this.label27.Text = "Mobile Phone:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 64);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(88, 23);
            this.label24.TabIndex = 50;
            this.label24.Text = "Company:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyPhone
            // 
            this.textBoxCompanyPhone.Location = new System.Drawing.Point(456, 128);
            this.textBoxCompanyPhone.Name = "textBoxCompanyPhone";
            this.textBoxCompanyPhone.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyPhone.TabIndex = 49;
            this.textBoxCompanyPhone.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(344, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 48;
            this.label3.Text = "Phone:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyDepartement
            // 
            this.textBoxCompanyDepartement.Location = new System.Drawing.Point(456, 96);
            this.textBoxCompanyDepartement.Name = "textBoxCompanyDepartement";
            this.textBoxCompanyDepartement.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyDepartement.TabIndex = 47;
            this.textBoxCompanyDepartement.Text = "";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(344, 96);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 23);
            this.label16.TabIndex = 46;
            this.label16.Text = "Department:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyJobTitle
            // 
            this.textBoxCompanyJobTitle.Location = new System.Drawing.Point(456, 64);
            this.textBoxCompanyJobTitle.Name = "textBoxCompanyJobTitle";
            this.textBoxCompanyJobTitle.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyJobTitle.TabIndex = 45;
            this.textBoxCompanyJobTitle.Text = "";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(336, 64);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(88, 23);
            this.label17.TabIndex = 44;
            this.label17.Text = "Job Title:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyCountry
            // 
            this.textBoxCompanyCountry.Location = new System.Drawing.Point(128, 296);
            this.textBoxCompanyCountry.Name = "textBoxCompanyCountry";
            this.textBoxCompanyCountry.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyCountry.TabIndex = 43;
            this.textBoxCompanyCountry.Text = "";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 296);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 23);
            this.label18.TabIndex = 42;
            this.label18.Text = "Contry/Region:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyPostalCode
            // 
            this.textBoxCompanyPostalCode.Location = new System.Drawing.Point(128, 264);
            this.textBoxCompanyPostalCode.Name = "textBoxCompanyPostalCode";
            this.textBoxCompanyPostalCode.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyPostalCode.TabIndex = 41;
            this.textBoxCompanyPostalCode.Text = "";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(16, 264);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 23);
            this.label19.TabIndex = 40;
            this.label19.Text = "Postal Code:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyState
            // 
            this.textBoxCompanyState.Location = new System.Drawing.Point(128, 232);
            this.textBoxCompanyState.Name = "textBoxCompanyState";
            this.textBoxCompanyState.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyState.TabIndex = 39;
            this.textBoxCompanyState.Text = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 232);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 23);
            this.label20.TabIndex = 38;
            this.label20.Text = "State/Province:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyCity
            // 
            this.textBoxCompanyCity.Location = new System.Drawing.Point(128, 200);
            this.textBoxCompanyCity.Name = "textBoxCompanyCity";
            this.textBoxCompanyCity.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyCity.TabIndex = 37;
            this.textBoxCompanyCity.Text = "";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(32, 200);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 23);
            this.label21.TabIndex = 36;
            this.label21.Text = "City:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyAddress
            // 
            this.textBoxCompanyAddress.Location = new System.Drawing.Point(128, 104);
            this.textBoxCompanyAddress.Name = "textBoxCompanyAddress";
            this.textBoxCompanyAddress.Size = new System.Drawing.Size(160, 72);
            this.textBoxCompanyAddress.TabIndex = 35;
            this.textBoxCompanyAddress.Text = "";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 104);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 23);
            this.label22.TabIndex = 34;
            this.label22.Text = "Stree Address:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCompanyName
            // 
            this.textBoxCompanyName.Location = new System.Drawing.Point(128, 64);
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            this.textBoxCompanyName.Size = new System.Drawing.Size(160, 20);
            this.textBoxCompanyName.TabIndex = 33;
            this.textBoxCompanyName.Text = "";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(360, -200);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(64, 42);
            this.label23.TabIndex = 32;
            this.label23.Text = "Company:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // headerControlCompany
            // 
            this.headerControlCompany.DockPadding.Bottom = 1;
            this.headerControlCompany.DockPadding.Left = 1;
            this.headerControlCompany.DockPadding.Right = 1;
            this.headerControlCompany.DockPadding.Top = 26;
            this.headerControlCompany.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.headerControlCompany.Location = new System.Drawing.Point(64, 16);
            this.headerControlCompany.Name = "headerControlCompany";
            this.headerControlCompany.Size = new System.Drawing.Size(616, 23);
            this.headerControlCompany.TabIndex = 31;
            this.headerControlCompany.Text = "Business name, address, and email information for the contact";
            // 
            // labelCompanyPanel
            // 
            this.labelCompanyPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCompanyPanel.Location = new System.Drawing.Point(8, 48);
            this.labelCompanyPanel.Name = "labelCompanyPanel";
            this.labelCompanyPanel.Size = new System.Drawing.Size(672, 3);
            this.labelCompanyPanel.TabIndex = 30;
            // 
            // pictureBoxCompany
            // 
            this.pictureBoxCompany.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxCompany.Image")));
            this.pictureBoxCompany.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxCompany.Name = "pictureBoxCompany";
            this.pictureBoxCompany.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxCompany.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCompany.TabIndex = 29;
            this.pictureBoxCompany.TabStop = false;
            // 
            // tabPagePersonal
            // 
            this.tabPagePersonal.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.glacialListBirthday,
            this.glacialListAnniversary,
            this.label31,
            this.label30,
            this.glacialListSpouseBirthday,
            this.xpButtonEditChild,
            this.xpButtonRemoveChild,
            this.xpButtonAddChild,
            this.glacialListChildren,
            this.label1,
            this.label28,
            this.textBoxSpouse,
            this.headerControlPersonal,
            this.labelPersonalPanel,
            this.pictureBoxPersonal,
            this.label29});
            this.tabPagePersonal.Location = new System.Drawing.Point(4, 22);
            this.tabPagePersonal.Name = "tabPagePersonal";
            this.tabPagePersonal.Size = new System.Drawing.Size(696, 494);
            this.tabPagePersonal.TabIndex = 2;
            this.tabPagePersonal.Text = "Personal";
            this.tabPagePersonal.Visible = false;
            // 
            // glacialListBirthday
            // 
            this.glacialListBirthday.AllowColumnResize = true;
            this.glacialListBirthday.AllowMultiselect = false;
            this.glacialListBirthday.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glacialListBirthday.AlternatingColors = false;
            this.glacialListBirthday.AutoHeight = true;
            this.glacialListBirthday.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListBirthday.BackgroundStretchToFit = true;
            ColumnCheck4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            ColumnCheck4.CheckBoxes = false;
            ColumnCheck4.ImageIndex = -1;
            ColumnCheck4.Name = "ColumnCheck";
            ColumnCheck4.NumericSort = false;
            ColumnCheck4.Text = "";
            ColumnCheck4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnCheck4.Width = 20;
            ColumnDate.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            ColumnDate.CheckBoxes = false;
            ColumnDate.ImageIndex = -1;
            ColumnDate.Name = "ColumnDate";
            ColumnDate.NumericSort = false;
            ColumnDate.Text = "";
            ColumnDate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnDate.Width = 200;
            this.glacialListBirthday.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            ColumnCheck4,
            ColumnDate});
            this.glacialListBirthday.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListBirthday.FullRowSelect = true;
            this.glacialListBirthday.GridColor = System.Drawing.Color.LightGray;
            this.glacialListBirthday.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialListBirthday.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
            this.glacialListBirthday.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListBirthday.HeaderHeight = 0;
            this.glacialListBirthday.HeaderVisible = false;
            this.glacialListBirthday.HeaderWordWrap = false;
            this.glacialListBirthday.HotColumnTracking = false;
            this.glacialListBirthday.HotItemTracking = false;
            this.glacialListBirthday.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListBirthday.HoverEvents = false;
            this.glacialListBirthday.HoverTime = 1;
            this.glacialListBirthday.ImageList = this.imageListIcons;
            this.glacialListBirthday.ItemHeight = 17;
            this.glacialListBirthday.ItemWordWrap = false;
            this.glacialListBirthday.Location = new System.Drawing.Point(144, 328);
            this.glacialListBirthday.Name = "glacialListBirthday";
            this.glacialListBirthday.Selectable = false;
            this.glacialListBirthday.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListBirthday.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListBirthday.ShowBorder = true;
            this.glacialListBirthday.ShowFocusRect = false;
            this.glacialListBirthday.Size = new System.Drawing.Size(240, 24);
            this.glacialListBirthday.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListBirthday.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListBirthday.TabIndex = 67;
            // 
            // glacialListAnniversary
            // 
            this.glacialListAnniversary.AllowColumnResize = true;
            this.glacialListAnniversary.AllowMultiselect = false;
            this.glacialListAnniversary.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glacialListAnniversary.AlternatingColors = false;
            this.glacialListAnniversary.AutoHeight = true;
            this.glacialListAnniversary.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListAnniversary.BackgroundStretchToFit = true;
            ColumnCheck2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            ColumnCheck2.CheckBoxes = false;
            ColumnCheck2.ImageIndex = -1;
            ColumnCheck2.Name = "ColumnCheck";
            ColumnCheck2.NumericSort = false;
            ColumnCheck2.Text = "";
            ColumnCheck2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnCheck2.Width = 20;
            ColumnDate2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            ColumnDate2.CheckBoxes = false;
            ColumnDate2.ImageIndex = -1;
            ColumnDate2.Name = "ColumnDate";
            ColumnDate2.NumericSort = false;
            ColumnDate2.Text = "";
            ColumnDate2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnDate2.Width = 200;
            this.glacialListAnniversary.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            ColumnCheck2,
            ColumnDate2});
            this.glacialListAnniversary.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListAnniversary.FullRowSelect = true;
            this.glacialListAnniversary.GridColor = System.Drawing.Color.LightGray;
            this.glacialListAnniversary.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialListAnniversary.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
            this.glacialListAnniversary.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListAnniversary.HeaderHeight = 0;
            this.glacialListAnniversary.HeaderVisible = false;
            this.glacialListAnniversary.HeaderWordWrap = false;
            this.glacialListAnniversary.HotColumnTracking = false;
            this.glacialListAnniversary.HotItemTracking = false;
            this.glacialListAnniversary.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListAnniversary.HoverEvents = false;
            this.glacialListAnniversary.HoverTime = 1;
            this.glacialListAnniversary.ImageList = this.imageListIcons;
            this.glacialListAnniversary.ItemHeight = 17;
            this.glacialListAnniversary.ItemWordWrap = false;
            this.glacialListAnniversary.Location = new System.Drawing.Point(144, 368);
            this.glacialListAnniversary.Name = "glacialListAnniversary";
            this.glacialListAnniversary.Selectable = false;
            this.glacialListAnniversary.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListAnniversary.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListAnniversary.ShowBorder = true;
            this.glacialListAnniversary.ShowFocusRect = false;
            this.glacialListAnniversary.Size = new System.Drawing.Size(240, 24);
            this.glacialListAnniversary.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListAnniversary.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListAnniversary.TabIndex = 66;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(16, 368);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(104, 23);
            this.label31.TabIndex = 64;
            this.label31.Text = "Anniversary:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(16, 328);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(104, 23);
            this.label30.TabIndex = 62;
            this.label30.Text = "Birthday:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // glacialListSpouseBirthday
            // 
            this.glacialListSpouseBirthday.AllowColumnResize = true;
            this.glacialListSpouseBirthday.AllowMultiselect = false;
            this.glacialListSpouseBirthday.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glacialListSpouseBirthday.AlternatingColors = false;
            this.glacialListSpouseBirthday.AutoHeight = true;
            this.glacialListSpouseBirthday.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListSpouseBirthday.BackgroundStretchToFit = true;
            ColumnCheck3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            ColumnCheck3.CheckBoxes = false;
            ColumnCheck3.ImageIndex = -1;
            ColumnCheck3.Name = "ColumnCheck";
            ColumnCheck3.NumericSort = false;
            ColumnCheck3.Text = "";
            ColumnCheck3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnCheck3.Width = 20;
            ColumnDate3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            ColumnDate3.CheckBoxes = false;
            ColumnDate3.ImageIndex = -1;
            ColumnDate3.Name = "ColumnDate";
            ColumnDate3.NumericSort = false;
            ColumnDate3.Text = "";
            ColumnDate3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnDate3.Width = 200;
            this.glacialListSpouseBirthday.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            ColumnCheck3,
            ColumnDate3});
            this.glacialListSpouseBirthday.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListSpouseBirthday.FullRowSelect = true;
            this.glacialListSpouseBirthday.GridColor = System.Drawing.Color.LightGray;
            this.glacialListSpouseBirthday.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialListSpouseBirthday.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
            this.glacialListSpouseBirthday.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListSpouseBirthday.HeaderHeight = 0;
            this.glacialListSpouseBirthday.HeaderVisible = false;
            this.glacialListSpouseBirthday.HeaderWordWrap = false;
            this.glacialListSpouseBirthday.HotColumnTracking = false;
            this.glacialListSpouseBirthday.HotItemTracking = false;
            this.glacialListSpouseBirthday.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListSpouseBirthday.HoverEvents = false;
            this.glacialListSpouseBirthday.HoverTime = 1;
            this.glacialListSpouseBirthday.ImageList = this.imageListIcons;
            this.glacialListSpouseBirthday.ItemHeight = 17;
            this.glacialListSpouseBirthday.ItemWordWrap = false;
            this.glacialListSpouseBirthday.Location = new System.Drawing.Point(144, 96);
            this.glacialListSpouseBirthday.Name = "glacialListSpouseBirthday";
            this.glacialListSpouseBirthday.Selectable = false;
            this.glacialListSpouseBirthday.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListSpouseBirthday.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListSpouseBirthday.ShowBorder = true;
            this.glacialListSpouseBirthday.ShowFocusRect = false;
            this.glacialListSpouseBirthday.Size = new System.Drawing.Size(240, 24);
            this.glacialListSpouseBirthday.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListSpouseBirthday.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListSpouseBirthday.TabIndex = 61;
            // 
            // xpButtonEditChild
            // 
            this.xpButtonEditChild.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonEditChild.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonEditChild.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonEditChild.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonEditChild.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonEditChild.Image")));
            this.xpButtonEditChild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonEditChild.ImageIndex = 3;
            this.xpButtonEditChild.ImageList = this.imageListIcons;
            this.xpButtonEditChild.Location = new System.Drawing.Point(576, 192);
            this.xpButtonEditChild.Name = "xpButtonEditChild";
            this.xpButtonEditChild.Pressed = false;
            this.xpButtonEditChild.Size = new System.Drawing.Size(80, 25);
            this.xpButtonEditChild.TabIndex = 58;
            this.xpButtonEditChild.Text = "Edit";
            this.xpButtonEditChild.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonEditChild.Click += new System.EventHandler(this.xpButtonEditChild_Click);
            // 
            // xpButtonRemoveChild
            // 
            this.xpButtonRemoveChild.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRemoveChild.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRemoveChild.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRemoveChild.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonRemoveChild.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonRemoveChild.Image")));
            this.xpButtonRemoveChild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRemoveChild.ImageIndex = 2;
            this.xpButtonRemoveChild.ImageList = this.imageListIcons;
            this.xpButtonRemoveChild.Location = new System.Drawing.Point(576, 232);
            this.xpButtonRemoveChild.Name = "xpButtonRemoveChild";
            this.xpButtonRemoveChild.Pressed = false;
            this.xpButtonRemoveChild.Size = new System.Drawing.Size(80, 25);
            this.xpButtonRemoveChild.TabIndex = 57;
            this.xpButtonRemoveChild.Text = "Remove";
            this.xpButtonRemoveChild.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRemoveChild.Click += new System.EventHandler(this.xpButtonRemoveChild_Click);
            // 
            // xpButtonAddChild
            // 
            this.xpButtonAddChild.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddChild.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddChild.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddChild.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
            this.xpButtonAddChild.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonAddChild.Image")));
            this.xpButtonAddChild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddChild.ImageIndex = 1;
            this.xpButtonAddChild.ImageList = this.imageListIcons;
            this.xpButtonAddChild.Location = new System.Drawing.Point(576, 152);
            this.xpButtonAddChild.Name = "xpButtonAddChild";
            this.xpButtonAddChild.Pressed = false;
            this.xpButtonAddChild.Size = new System.Drawing.Size(80, 25);
            this.xpButtonAddChild.TabIndex = 56;
            this.xpButtonAddChild.Text = "Add";
            this.xpButtonAddChild.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAddChild.Click += new System.EventHandler(this.xpButtonAddChild_Click);
            // 
            // glacialListChildren
            // 
            this.glacialListChildren.AllowColumnResize = true;
            this.glacialListChildren.AllowMultiselect = false;
            this.glacialListChildren.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glacialListChildren.AlternatingColors = false;
            this.glacialListChildren.AutoHeight = true;
            this.glacialListChildren.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListChildren.BackgroundStretchToFit = true;
            ColumnIcon.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            ColumnIcon.CheckBoxes = false;
            ColumnIcon.ImageIndex = -1;
            ColumnIcon.Name = "ColumnIcon";
            ColumnIcon.NumericSort = false;
            ColumnIcon.Text = "";
            ColumnIcon.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnIcon.Width = 20;
            ColumnName2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            ColumnName2.CheckBoxes = false;
            ColumnName2.ImageIndex = -1;
            ColumnName2.Name = "ColumnName";
            ColumnName2.NumericSort = false;
            ColumnName2.Text = "Name";
            ColumnName2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnName2.Width = 174;
            ColumnBirthday.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            ColumnBirthday.CheckBoxes = false;
            ColumnBirthday.ImageIndex = -1;
            ColumnBirthday.Name = "ColumnBirthday";
            ColumnBirthday.NumericSort = false;
            ColumnBirthday.Text = "Birthday";
            ColumnBirthday.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ColumnBirthday.Width = 200;
            this.glacialListChildren.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            ColumnIcon,
            ColumnName2,
            ColumnBirthday});
            this.glacialListChildren.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListChildren.FullRowSelect = true;
            this.glacialListChildren.GridColor = System.Drawing.Color.LightGray;
            this.glacialListChildren.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListChildren.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialListChildren.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListChildren.HeaderHeight = 22;
            this.glacialListChildren.HeaderVisible = true;
            this.glacialListChildren.HeaderWordWrap = false;
            this.glacialListChildren.HotColumnTracking = false;
            this.glacialListChildren.HotItemTracking = false;
            this.glacialListChildren.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListChildren.HoverEvents = false;
            this.glacialListChildren.HoverTime = 1;
            this.glacialListChildren.ImageList = this.imageListIcons;
            this.glacialListChildren.ItemHeight = 17;
            this.glacialListChildren.ItemWordWrap = false;
            this.glacialListChildren.Location = new System.Drawing.Point(144, 152);
            this.glacialListChildren.Name = "glacialListChildren";
            this.glacialListChildren.Selectable = true;
            this.glacialListChildren.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListChildren.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListChildren.ShowBorder = true;
            this.glacialListChildren.ShowFocusRect = false;
            this.glacialListChildren.Size = new System.Drawing.Size(400, 128);
            this.glacialListChildren.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListChildren.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListChildren.TabIndex = 55;
            this.glacialListChildren.RowClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.glacialListChildren_RowClickedEvent);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 23);
            this.label1.TabIndex = 54;
            this.label1.Text = "Spouse:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(32, 152);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(88, 23);
            this.label28.TabIndex = 52;
            this.label28.Text = "Children:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSpouse
            // 
            this.textBoxSpouse.Location = new System.Drawing.Point(144, 64);
            this.textBoxSpouse.Name = "textBoxSpouse";
            this.textBoxSpouse.Size = new System.Drawing.Size(184, 20);
            this.textBoxSpouse.TabIndex = 51;
            this.textBoxSpouse.Text = "";
            // 
            // headerControlPersonal
            // 
            this.headerControlPersonal.DockPadding.Bottom = 1;
            this.headerControlPersonal.DockPadding.Left = 1;
            this.headerControlPersonal.DockPadding.Right = 1;
            this.headerControlPersonal.DockPadding.Top = 26;
            this.headerControlPersonal.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.headerControlPersonal.Location = new System.Drawing.Point(64, 16);
            this.headerControlPersonal.Name = "headerControlPersonal";
            this.headerControlPersonal.Size = new System.Drawing.Size(616, 23);
            this.headerControlPersonal.TabIndex = 31;
            this.headerControlPersonal.Text = "Personal informatio for the contact";
            // 
            // labelPersonalPanel
            // 
            this.labelPersonalPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPersonalPanel.Location = new System.Drawing.Point(8, 48);
            this.labelPersonalPanel.Name = "labelPersonalPanel";
            this.labelPersonalPanel.Size = new System.Drawing.Size(672, 3);
            this.labelPersonalPanel.TabIndex = 30;
            // 
            // pictureBoxPersonal
            // 
            this.pictureBoxPersonal.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxPersonal.Image")));
            this.pictureBoxPersonal.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxPersonal.Name = "pictureBoxPersonal";
            this.pictureBoxPersonal.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxPersonal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPersonal.TabIndex = 29;
            this.pictureBoxPersonal.TabStop = false;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(16, 96);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(104, 23);
            this.label29.TabIndex = 55;
            this.label29.Text = "Spouse\'s Birthday:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // xpButtonCancel
            // 
            this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
            this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
            this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonCancel.ImageIndex = 7;
            this.xpButtonCancel.ImageList = this.imageListIcons;
            this.xpButtonCancel.Location = new System.Drawing.Point(544, 536);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.Size = new System.Drawing.Size(72, 26);
            this.xpButtonCancel.TabIndex = 40;
            this.xpButtonCancel.Text = "Cancel";
            this.toolTips.SetToolTip(this.xpButtonCancel, "Close dialog without adding contacts");
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            // 
            // xpButtonAdd
            // 
            this.xpButtonAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAdd.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAdd.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAdd.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Standard;
            this.xpButtonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.xpButtonAdd.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonAdd.Image")));
            this.xpButtonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAdd.ImageIndex = 8;
            this.xpButtonAdd.ImageList = this.imageListIcons;
            this.xpButtonAdd.Location = new System.Drawing.Point(432, 536);
            this.xpButtonAdd.Name = "xpButtonAdd";
            this.xpButtonAdd.Pressed = false;
            this.xpButtonAdd.Size = new System.Drawing.Size(72, 26);
            this.xpButtonAdd.TabIndex = 39;
            this.xpButtonAdd.Text = "Add";
            this.toolTips.SetToolTip(this.xpButtonAdd, "Add new contacts");
            this.xpButtonAdd.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAdd.Click += new System.EventHandler(this.xpButtonAdd_Click);
            // 
            // NewContactForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(704, 578);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.xpButtonCancel,
            this.xpButtonAdd,
            this.tabControlContact});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewContactForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Contact";
            this.Closed += new System.EventHandler(this.NewContactForm_Closed);
            this.tabControlContact.ResumeLayout(false);
            this.tabPageGroup.ResumeLayout(false);
            this.tabPageHome.ResumeLayout(false);
            this.tabPageCompany.ResumeLayout(false);
            this.tabPagePersonal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// This is the object the dialog fills in. The caller should read it after the dialog
        /// returns OK.
        /// </summary>
        public BrileTor.PhotoBrowser.PhotoContact PhotoContact
        {
            // Returns the reference unchanged, with no copy. In edit mode this is the object the
            // caller passed in, and in create mode it is the new Contact or Group.
            get 
            {
                return _photoContact;
            }
        }

        #region private function
        /// <summary>
        /// These five fields are required. A field counts as missing only when its text length is
        /// zero, so a field holding only spaces passes.
        /// </summary>
        private bool ValidContact()
        {
            // The Home-page name, address, city and phone fields are checked in order, and the
            // first empty one makes the method return false. For example, an empty last name
            // returns false without the city or phone being looked at.
            if (this.textBoxFirstName.Text.Length == 0)
            {
                return false;
            }
            if (this.textBoxLastName.Text.Length == 0)
            {
                return false;
            }
            // textBoxHomeAddress is a RichTextBox, and its Text includes any line breaks, so an
            // address made only of a newline counts as filled.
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

            // Reaching this point means all five fields held at least one character. Nothing else,
            // such as the e-mail list, is required.
            return true;
        }

        /// <summary>
        /// Called from the confirm button's Click handler. It changes the existing object in place
        /// and never replaces it, so PhotoContact returns the same reference before and after.
        /// </summary>
        private void BuildPhotoContact()
        {
            // In group mode only the group name is taken from the form. The member list is
            // filled from the group itself, so its members are already in place.
            if (_photoContact is BrileTor.PhotoBrowser.Group)
            {
                ((BrileTor.PhotoBrowser.Group) _photoContact).GroupName = this.textBoxGroupName.Text;
                return;
            }
            // When validation fails, nothing is written and the contact keeps its earlier values.
            // The dialog stays open and the user is told which fields are required.
            if (ValidContact())
            {
                // A Group has returned above, so _photoContact holds a Contact here.
                BrileTor.PhotoBrowser.Contact contact = (BrileTor.PhotoBrowser.Contact) _photoContact;
                // Text is copied exactly as typed, with no trimming. The Home fields follow the
                // same field-to-property pairing that PopulateContactTabPages uses in reverse.
                contact.FirstName = textBoxFirstName.Text;
                contact.MiddleName = this.textBoxMiddleName.Text;
                contact.LastName = this.textBoxLastName.Text;
                contact.StreetAddress = this.textBoxHomeAddress.Text;
                contact.City = this.textBoxHomeCity.Text;
                contact.State = this.textBoxHomeState.Text;
                contact.PostalCode = this.textBoxHomePostalCode.Text;
                contact.Country = this.textBoxHomeCountry.Text;
                contact.HomePhoneNumber = this.textBoxHomePhone.Text;
                contact.HomeFaxNumber = this.textBoxHomeFax.Text;
                contact.MobilePhotoNumber = this.textBoxHomeMobilePhone.Text;
                // The address list is emptied and then rebuilt from the grid, so the contact ends
                // up with exactly the rows shown, in the order shown.
                if(contact.EmailAddresses.Count >0 )
                {
                    contact.EmailAddresses.Clear();
                }
                for (int i=0; i<this.glacialListHomeEmail.Items.Count; i++)
                {
                    // Column 1 holds whatever the in-place editor last left there. No check is
                    // made here that the text is a valid e-mail address.
                    string email = this.glacialListHomeEmail.Items[i].SubItems[1].Text;
                    // Column 2 holds the CheckBox placed there by xpButtonAddEmail_Click or
                    // PopulateContactTabPages. Its Checked state becomes the address's default
                    // flag.
                    System.Windows.Forms.CheckBox cb = this.glacialListHomeEmail.Items[i].SubItems[2].Control as System.Windows.Forms.CheckBox;
                    // Set Default only ticks the chosen box and never clears the others, so more
                    // than one address can reach the contact with its default flag set.
                    BrileTor.PhotoBrowser.EmailAddress ee = new BrileTor.PhotoBrowser.EmailAddress(email, cb.Checked);
                    contact.EmailAddresses.Add(ee);
                }
                // The Business page fields are copied next, one property per text box.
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
                // Row 0 of each date list is always present, because the constructors add it. Its
                // text came from ToLongDateString, so DateTime.Parse throws if the user's edit is
                // not a readable date.
                DateTime time = DateTime.Parse(this.glacialListSpouseBirthday.Items[0].SubItems[1].Text);
                // If any DateTime.Parse in this block throws, the properties set above are already
                // changed on the shared object and the exception leaves the click handler. The
                // Spouse is replaced by a new Person each time rather than edited.
                contact.Spouse = new BrileTor.PhotoBrowser.Person(this.textBoxSpouse.Text, time);
                // Children are replaced in the same way as the e-mail addresses: clear first, then
                // add one Person per grid row in row order.
                if (contact.Children.Count > 0)
                {
                    contact.Children.Clear();
                }
                for (int i=0; i<this.glacialListChildren.Items.Count; i++)
                {
                    // Column 2 is the Birthday column, which uses the DateTimePicker editor.
                    // Column 1 is the name.
                    time = DateTime.Parse(this.glacialListChildren.Items[i].SubItems[2].Text);
                    // A child row whose birthday text does not parse stops the loop. Any children
                    // added before it stay in the list, and the rest are not added.
                    BrileTor.PhotoBrowser.Person child = new BrileTor.PhotoBrowser.Person(this.glacialListChildren.Items[i].SubItems[1].Text, time);
                    contact.Children.Add(child);
                }
                time = DateTime.Parse(this.glacialListAnniversary.Items[0].SubItems[1].Text);
                // The anniversary is read from row 0 of its one-row list, in the same way as the
                // spouse's birthday.
                contact.Anniversary = time;
                time = DateTime.Parse(this.glacialListBirthday.Items[0].SubItems[1].Text);
                contact.Birthday = time;
            }
            else
            {
                // Setting DialogResult to None cancels the OK that the confirm button carries, so
                // the form does not close and the user can fix the fields.
                this.DialogResult = DialogResult.None;
                // The message names the five fields that ValidContact checks, so the two must be
                // changed together.
                MessageBox.Show(this, "Please fill in the first name, last name, street address, city and home phone.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region event function
        /// <summary>
        /// One selected member enables both Properties and Remove. Several selected members enable
        /// Remove only and leave Properties as it was. No selection disables both.
        /// </summary>
        private void glacialListGroupMember_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
        {
            // For example, clicking a second row after one was selected keeps Properties enabled
            // from the one-row case, while Remove is set again.
            if (this.glacialListGroupMember.SelectedItems.Count == 1)
            {
                this.xpButtonGroupProperties.Enabled = true;
                this.xpButtonGroupRemove.Enabled = true;
            }
            else if (this.glacialListGroupMember.SelectedItems.Count > 0)
            {
                this.xpButtonGroupRemove.Enabled = true;
            }
            else
            {
                this.xpButtonGroupProperties.Enabled = false;
                this.xpButtonGroupRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Add is enabled only while the address box holds some text, so an empty address is never
        /// added from here.
        /// </summary>
        private void textBoxHomeEmailAddress_TextChanged(object sender, System.EventArgs e)
        {
            // Any text counts, even a single space, because only the length is checked.
            if (this.textBoxHomeEmailAddress.Text.Length > 0)
            {
                this.xpButtonAddEmail.Enabled = true;
            }
            else
            {
                this.xpButtonAddEmail.Enabled = false;
            }
        }

        /// <summary>
        /// A new child starts with a placeholder name and today's date. The date uses the same
        /// long-date format that BuildPhotoContact parses.
        /// </summary>
        private void xpButtonAddChild_Click(object sender, System.EventArgs e)
        {
            // The row is added with a placeholder name so that it is visible at once. The user
            // renames it through Edit, which opens the Name column's editor.
            GlacialComponents.Controls.GLItem item = this.glacialListChildren.Items.Add("");
            // ImageIndex.User is position 0 in imageListIcons.
            item.SubItems[0].ImageIndex = (int) ImageIndex.User;
            item.SubItems[1].Text = "NewChild";
            item.SubItems[2].Text = DateTime.Today.ToLongDateString();
            // Invalidate(true) repaints the grid and its child controls so that the new row shows
            // at once.
            this.glacialListChildren.Invalidate(true);
        }

        private void xpButtonRemoveChild_Click(object sender, System.EventArgs e)
        {
            // Walking from the last selected index down to zero keeps the remaining indices valid,
            // even if SelectedItems shrinks as each row is removed.
            for (int i=this.glacialListChildren.SelectedItems.Count-1; i>=0; i--)
            {
                GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem) this.glacialListChildren.SelectedItems[i];
                // Removing a row also drops its child record, because BuildPhotoContact rebuilds
                // Children from the rows that remain.
                this.glacialListChildren.Items.Remove(item);
            }
            // The row-click handler is reused to reset Edit and Remove after the selection
            // shrinks. It never reads its arguments, so passing nulls is allowed.
            glacialListChildren_RowClickedEvent(null, null);
            this.glacialListChildren.Invalidate(true);
        }

        /// <summary>
        /// Opens the editor only. The new name is read later, when BuildPhotoContact walks the
        /// rows.
        /// </summary>
        private void xpButtonEditChild_Click(object sender, System.EventArgs e)
        {
            // Edit is enabled only when exactly one child is selected, so SelectedItems[0] exists
            // whenever this runs.
            GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem) this.glacialListChildren.SelectedItems[0];
            // Column 1 is the Name column, which has the TextBox editor, so this opens an in-place
            // edit of the child's name.
            this.glacialListChildren.ActivateEmbeddedControl(1, item, item.SubItems[1]);
        }

        /// <summary>
        /// Edit needs exactly one selected row, while Remove needs at least one.
        /// </summary>
        private void glacialListChildren_RowClickedEvent(object source, GlacialComponents.Controls.ClickEventArgs e)
        {
            // For example, with two rows selected, Edit is turned off and Remove is turned on.
            // With none selected, both are turned off.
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
        /// Each address row gets its own CheckBox, sized to the row height so that it fits in the
        /// Default column. New addresses start as not default.
        /// </summary>
        private void xpButtonAddEmail_Click(object sender, System.EventArgs e)
        {
            // ImageIndex.Email is position 5 in imageListIcons, and it is centred in the narrow
            // first column.
            GlacialComponents.Controls.GLItem item = this.glacialListHomeEmail.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Email;
            item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
            item.SubItems[1].Text = this.textBoxHomeEmailAddress.Text;
            System.Windows.Forms.CheckBox cb = new System.Windows.Forms.CheckBox();
            // With the designer's ItemHeight of 17, this gives a 17 by 17 box that fits one row of
            // the grid.
            cb.Size = new Size(this.glacialListHomeEmail.ItemHeight, this.glacialListHomeEmail.ItemHeight);
            cb.Checked = false;
            // Putting the CheckBox in SubItems[2].Control is what BuildPhotoContact and
            // xpButtonSetDefaultEmail_Click later read back and cast.
            item.SubItems[2].Control = cb;
            // Clearing the box raises TextChanged, which disables Add again until new text is
            // typed.
            this.textBoxHomeEmailAddress.Text = "";
        }

        /// <summary>
        /// Edit, Remove and Set Default each act on SelectedItems[0], so all three are enabled only
        /// when exactly one row is selected.
        /// </summary>
        private void glacialListHomeEmail_RowClickedEvent(object source, GlacialComponents.Controls.ClickEventArgs e)
        {
            // For example, selecting a second row turns all three buttons off, because each would
            // act on only the first selected row.
            if (this.glacialListHomeEmail.SelectedItems.Count == 1)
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

        /// <summary>
        /// Selecting the row is not enough; this button opens the editor on the Email column for
        /// the first selected row.
        /// </summary>
        private void xpButtonEditEmail_Click(object sender, System.EventArgs e)
        {
            GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem) this.glacialListHomeEmail.SelectedItems[0];
            // This opens the TextBox editor on the Email column of the selected row.
            this.glacialListHomeEmail.ActivateEmbeddedControl(1, item, item.SubItems[1]);
        }

        /// <summary>
        /// Removes only the first selected row. Multiselect is turned off in the designer, so at
        /// most one row is selected.
        /// </summary>
        private void xpButtonRemoveEmail_Click(object sender, System.EventArgs e)
        {
            GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem) this.glacialListHomeEmail.SelectedItems[0];
            this.glacialListHomeEmail.Items.Remove(item);
            this.glacialListHomeEmail.Invalidate(true);
        }

        private void xpButtonSetDefaultEmail_Click(object sender, System.EventArgs e)
        {
            // Only the chosen row's box is ticked, and other rows keep their current state.
            GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem) this.glacialListHomeEmail.SelectedItems[0];
            // The Default column always holds a CheckBox here, because every row is created with
            // one.
            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox) item.SubItems[2].Control;
            // The change is kept only in the CheckBox. It reaches the contact when
            // BuildPhotoContact reads the Checked state.
            cb.Checked = true;
        }

        /// <summary>
        /// The lists are disposed as soon as the window closes, so the form cannot be shown again
        /// after this.
        /// </summary>
        private void NewContactForm_Closed(object sender, System.EventArgs e)
        {
            // The group member, e-mail, children and two of the date grids are disposed here. The
            // spouse birthday grid is left for the form's own Dispose.
            this.glacialListAnniversary.Dispose();
            this.glacialListBirthday.Dispose();
            this.glacialListChildren.Dispose();
            this.glacialListGroupMember.Dispose();
            this.glacialListHomeEmail.Dispose();
        }

        /// <summary>
        /// This runs before the OK result closes the dialog, so the contact is updated by the time
        /// ShowDialog returns.
        /// </summary>
        private void xpButtonAdd_Click(object sender, System.EventArgs e)
        {
            // All saving happens in this one call. Both the contact and the group path go through
            // it.
            this.BuildPhotoContact();
        }
        #endregion

        #region private functions
        /// <summary>
        /// Copies every stored value into the controls and writes nothing back to the contact.
        /// Setting a WinForms Text property to null leaves the box empty, so missing string values
        /// show as blanks.
        /// </summary>
        private void PopulateContactTabPages(BrileTor.PhotoBrowser.Contact contact)
        {
            this.textBoxFirstName.Text = contact.FirstName;
            this.textBoxMiddleName.Text = contact.MiddleName;
            this.textBoxLastName.Text = contact.LastName;
            this.textBoxHomeAddress.Text = contact.StreetAddress;
            this.textBoxHomeCity.Text = contact.City;
            this.textBoxHomeState.Text = contact.State;
            this.textBoxHomePostalCode.Text = contact.PostalCode;
            this.textBoxHomeCountry.Text = contact.Country;
            this.textBoxHomePhone.Text = contact.HomePhoneNumber;
            this.textBoxHomeFax.Text = contact.HomeFaxNumber;
            this.textBoxHomeMobilePhone.Text = contact.MobilePhotoNumber;

            // The list is emptied first so that reopening an existing contact does not duplicate
            // its rows.
            this.glacialListHomeEmail.Items.Clear();
            GlacialComponents.Controls.GLItem item;
            for (int i=0; i<contact.EmailAddresses.Count; i++)
            {
                // An entry that fails, for example one that is not an EmailAddress, is skipped and
                // the remaining addresses still load.
                try{
                    // The cast throws for an entry that is not an EmailAddress, before any row is
                    // added, so a bad entry leaves no half-built row.
                    BrileTor.PhotoBrowser.EmailAddress address = (BrileTor.PhotoBrowser.EmailAddress) contact.EmailAddresses[i];
                    item = this.glacialListHomeEmail.Items.Add("");
                    item.SubItems[0].ImageIndex = (int) ImageIndex.Email;
                    item.SubItems[1].Text = address.Address;
                    System.Windows.Forms.CheckBox cb = new System.Windows.Forms.CheckBox();
                    // This CheckBox keeps its default size, unlike the ones added through the Add
                    // button.
                    cb.Checked = address.Default;
                    item.SubItems[2].Control = cb;
                }
                catch(System.Exception)
                {
                }
            }

            // The Business page text boxes are filled from the matching contact properties.
            this.textBoxCompanyName.Text = contact.CompanyName;
            this.textBoxCompanyCity.Text = contact.CompanyCity;
            this.textBoxCompanyCountry.Text = contact.CompanyCountry;
            this.textBoxCompanyFax.Text = contact.CompanyFaxNumber;
            this.textBoxCompanyMobilePhone.Text = contact.CompanyMobilePhotoNumber;
            this.textBoxCompanyName.Text = contact.CompanyName;
            this.textBoxCompanyPager.Text = contact.CompanyPagerNumber;
            this.textBoxCompanyPhone.Text = contact.CompanyPhoneNumber;
            this.textBoxCompanyPostalCode.Text = contact.CompanyPostalCode;
            this.textBoxCompanyState.Text = contact.CompanyState;
            this.textBoxCompanyAddress.Text = contact.CompanyStreetAddress;
            this.textBoxCompanyDepartement.Text = contact.CompanyDepartment;
            this.textBoxCompanyJobTitle.Text = contact.CompanyJobTitle;
            // The contact must have a non-null Spouse, or this line throws.
            this.textBoxSpouse.Text = contact.Spouse.Name;
            // The date lists are cleared and then given a single row, which keeps the one-row rule
            // that BuildPhotoContact depends on.
            this.glacialListSpouseBirthday.Items.Clear();
            item = this.glacialListSpouseBirthday.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            // The date is written as long-date text in the current culture, which is the same
            // format BuildPhotoContact parses back.
            item.SubItems[1].Text = contact.Spouse.Birthday.ToLongDateString();
            this.glacialListChildren.Items.Clear();
            for (int i=0; i<contact.Children.Count; i++)
            {
                // Each item in Children must be a Person. Unlike the e-mail loop, a failed cast
                // here is not caught and stops the load.
                BrileTor.PhotoBrowser.Person child = (BrileTor.PhotoBrowser.Person) contact.Children[i];
                item = this.glacialListChildren.Items.Add("");
                item.SubItems[0].ImageIndex = (int) ImageIndex.User;
                item.SubItems[1].Text = child.Name;
                item.SubItems[2].Text = child.Birthday.ToLongDateString();
            }
            this.glacialListAnniversary.Items.Clear();
            item = this.glacialListAnniversary.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[1].Text = contact.Anniversary.ToLongDateString();
            this.glacialListBirthday.Items.Clear();
            item = this.glacialListBirthday.Items.Add("");
            item.SubItems[0].ImageIndex = (int) ImageIndex.Calendar;
            item.SubItems[1].Text = contact.Birthday.ToLongDateString();
        }

        /// <summary>
        /// Called only from the second constructor in group mode, and only after the group page has
        /// been added.
        /// </summary>
        private void PopulateGroupTabPages(BrileTor.PhotoBrowser.Group group)
        {
            // A null group leaves the page with its designer defaults.
            if (group == null)
                return;
            this.textBoxGroupName.Text = group.GroupName;
            this.glacialListGroupMember.Items.Clear();
            // One row is added per group item, in the same order as the group's Items.
            for (int i=0; i<group.Items.Count; i++)
            {
                // Every item in the group must be a Contact, or this cast throws.
                BrileTor.PhotoBrowser.Contact contact = (BrileTor.PhotoBrowser.Contact) group.Items[i];
                GlacialComponents.Controls.GLItem item = this.glacialListGroupMember.Items.Add("");
                item.SubItems[0].ImageIndex = (int) ImageIndex.User;
                // Column 1 shows the full name and column 2 the address. Column 0 shows only the
                // user icon.
                item.SubItems[1].Text = contact.FullName();
                item.SubItems[2].Text = contact.Address();
            }
        }
        #endregion
    }
}
