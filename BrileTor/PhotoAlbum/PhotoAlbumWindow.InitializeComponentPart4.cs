/*
 * Lays out the Home, Personal and Contacts tabs and hooks up their event handlers.
 */
namespace BrileTor.PhotoAlbum {
    using System;

    using System.Windows.Forms;
    using System.Drawing;

    using System.Resources;

    using BrileTor.ApplicationFramework;




	/// <summary>
	/// Summary description for PhotoAlbumWindow.
	/// </summary>
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter {

        /// <summary>
        /// Icon images are read by key from this form's resource set.
        /// </summary>
        private void InitializeComponentPart4()
        {
            var resources = new ResourceManager(typeof(PhotoAlbumWindow));
            this.tabPageHome.Controls.Add(this.xpButtonEditEmail);
            this.tabPageHome.Controls.Add(this.xpButtonRemoveEmail);
            this.tabPageHome.Controls.Add(this.xpButtonSetDefaultEmail);
            this.tabPageHome.Controls.Add(this.xpButtonAddEmail);
            this.tabPageHome.Controls.Add(this.glacialListHomeEmail);
            this.tabPageHome.Controls.Add(this.headerControlHome);
            this.tabPageHome.Controls.Add(this.textBoxHomeEmailAddress);
            this.tabPageHome.Controls.Add(this.label15);
            this.tabPageHome.Controls.Add(this.textBoxHomeFax);
            this.tabPageHome.Controls.Add(this.label12);
            this.tabPageHome.Controls.Add(this.textBoxHomeMobilePhone);
            this.tabPageHome.Controls.Add(this.label13);
            this.tabPageHome.Controls.Add(this.textBoxHomePhone);
            this.tabPageHome.Controls.Add(this.label14);
            this.tabPageHome.Controls.Add(this.textBoxHomeCountry);
            this.tabPageHome.Controls.Add(this.label11);
            this.tabPageHome.Controls.Add(this.textBoxHomePostalCode);
            this.tabPageHome.Controls.Add(this.label8);
            this.tabPageHome.Controls.Add(this.textBoxHomeState);
            this.tabPageHome.Controls.Add(this.label9);
            this.tabPageHome.Controls.Add(this.textBoxHomeCity);
            this.tabPageHome.Controls.Add(this.label10);
            this.tabPageHome.Controls.Add(this.textBoxHomeAddress);
            this.tabPageHome.Controls.Add(this.label7);
            this.tabPageHome.Controls.Add(this.textBoxLastName);
            this.tabPageHome.Controls.Add(this.label6);
            this.tabPageHome.Controls.Add(this.textBoxMiddleName);
            this.tabPageHome.Controls.Add(this.label5);
            this.tabPageHome.Controls.Add(this.textBoxFirstName);
            this.tabPageHome.Controls.Add(this.label4);
            this.tabPageHome.Controls.Add(this.labelHomePanel);
            this.tabPageHome.Controls.Add(this.pictureBoxHome);
            this.tabPageHome.Location = new System.Drawing.Point(4, 22);
            this.tabPageHome.Name = "tabPageHome";
            this.tabPageHome.Size = new System.Drawing.Size(562, 411);
            this.tabPageHome.TabIndex = 0;
            this.tabPageHome.Text = "Home";
            // 
            // xpButtonEditEmail
            // 
            this.xpButtonEditEmail.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonEditEmail.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonEditEmail.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonEditEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Vista;
            this.xpButtonEditEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonEditEmail.ImageIndex = 55;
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
            this.xpButtonRemoveEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Vista;
            this.xpButtonRemoveEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRemoveEmail.ImageIndex = 40;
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
            this.xpButtonSetDefaultEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Vista;
            this.xpButtonSetDefaultEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonSetDefaultEmail.ImageList = this.imageListIcons;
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
            this.xpButtonAddEmail.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Vista;
            this.xpButtonAddEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddEmail.ImageIndex = 54;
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
            GlacialComponents.Controls.GLColumn columnType = new GlacialComponents.Controls.GLColumn();
            columnType.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            columnType.CheckBoxes = false;
            columnType.ImageIndex = -1;
            columnType.Name = "ColumnType";
            columnType.NumericSort = false;
            columnType.Text = "";
            columnType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            columnType.Width = 20;
            GlacialComponents.Controls.GLColumn columnEmail = new GlacialComponents.Controls.GLColumn();
            columnEmail.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            columnEmail.CheckBoxes = false;
            columnEmail.ImageIndex = -1;
            columnEmail.Name = "ColumnEmail";
            columnEmail.NumericSort = false;
            columnEmail.Text = "Email";
            columnEmail.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            columnEmail.Width = 178;
            GlacialComponents.Controls.GLColumn columnDefault = new GlacialComponents.Controls.GLColumn();
            columnDefault.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            columnDefault.CheckBoxes = false;
            columnDefault.ImageIndex = -1;
            columnDefault.Name = "ColumnDefault";
            columnDefault.NumericSort = false;
            columnDefault.Text = "Default";
            columnDefault.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            columnDefault.Width = 44;
            this.glacialListHomeEmail.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            columnType,
            columnEmail,
            columnDefault});
            this.glacialListHomeEmail.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListHomeEmail.FullRowSelect = true;
            this.glacialListHomeEmail.GridColor = System.Drawing.Color.LightGray;
            this.glacialListHomeEmail.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListHomeEmail.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridDashed;
            this.glacialListHomeEmail.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListHomeEmail.HeaderHeight = 22;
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
            this.headerControlHome.Size = new System.Drawing.Size(600, 23);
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
            this.pictureBoxHome.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHome.Image")));
            this.pictureBoxHome.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxHome.Name = "pictureBoxHome";
            this.pictureBoxHome.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHome.TabIndex = 0;
            this.pictureBoxHome.TabStop = false;
            // 
            // tabPagePersonal
            // 
            this.tabPagePersonal.Controls.Add(this.glacialListChildren);
            this.tabPagePersonal.Controls.Add(this.glacialListBirthday);
            this.tabPagePersonal.Controls.Add(this.glacialListAnniversary);
            this.tabPagePersonal.Controls.Add(this.label31);
            this.tabPagePersonal.Controls.Add(this.label30);
            this.tabPagePersonal.Controls.Add(this.xpButtonEditChild);
            this.tabPagePersonal.Controls.Add(this.xpButtonRemoveChild);
            this.tabPagePersonal.Controls.Add(this.xpButtonAddChild);
            this.tabPagePersonal.Controls.Add(this.label32);
            this.tabPagePersonal.Controls.Add(this.glacialListSpouseBirthday);
            this.tabPagePersonal.Controls.Add(this.label28);
            this.tabPagePersonal.Controls.Add(this.textBoxSpouse);
            this.tabPagePersonal.Controls.Add(this.label29);
            this.tabPagePersonal.Controls.Add(this.headerControlPersonal);
            this.tabPagePersonal.Controls.Add(this.labelPersonalPanel);
            this.tabPagePersonal.Controls.Add(this.pictureBoxPersonal);
            this.tabPagePersonal.Location = new System.Drawing.Point(4, 22);
            this.tabPagePersonal.Name = "tabPagePersonal";
            this.tabPagePersonal.Size = new System.Drawing.Size(562, 411);
            this.tabPagePersonal.TabIndex = 2;
            this.tabPagePersonal.Text = "Personal";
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
            GlacialComponents.Controls.GLColumn column59 = new GlacialComponents.Controls.GLColumn();
            column59.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column59.CheckBoxes = false;
            column59.ImageIndex = -1;
            column59.Name = "ColumnType";
            column59.NumericSort = false;
            column59.Text = "";
            column59.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column59.Width = 20;
            GlacialComponents.Controls.GLColumn column60 = new GlacialComponents.Controls.GLColumn();
            column60.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            column60.CheckBoxes = false;
            column60.ImageIndex = -1;
            column60.Name = "ColumnName";
            column60.NumericSort = false;
            column60.Text = "Name";
            column60.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column60.Width = 174;
            GlacialComponents.Controls.GLColumn column61 = new GlacialComponents.Controls.GLColumn();
            column61.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            column61.CheckBoxes = false;
            column61.ImageIndex = -1;
            column61.Name = "ColumnBirthday";
            column61.NumericSort = false;
            column61.Text = "Birthday";
            column61.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column61.Width = 200;
            this.glacialListChildren.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column59,
            column60,
            column61});
            this.glacialListChildren.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListChildren.FullRowSelect = true;
            this.glacialListChildren.GridColor = System.Drawing.Color.LightGray;
            this.glacialListChildren.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListChildren.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridDashed;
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
            this.glacialListChildren.Location = new System.Drawing.Point(136, 152);
            this.glacialListChildren.Name = "glacialListChildren";
            this.glacialListChildren.Selectable = true;
            this.glacialListChildren.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListChildren.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListChildren.ShowBorder = true;
            this.glacialListChildren.ShowFocusRect = false;
            this.glacialListChildren.Size = new System.Drawing.Size(400, 128);
            this.glacialListChildren.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListChildren.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListChildren.TabIndex = 76;
            this.glacialListChildren.RowClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.glacialListChildren_RowClickedEvent);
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
            GlacialComponents.Controls.GLColumn column62 = new GlacialComponents.Controls.GLColumn();
            column62.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column62.CheckBoxes = false;
            column62.ImageIndex = -1;
            column62.Name = "ColumnCheck";
            column62.NumericSort = false;
            column62.Text = "";
            column62.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column62.Width = 20;
            GlacialComponents.Controls.GLColumn column63 = new GlacialComponents.Controls.GLColumn();
            column63.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            column63.CheckBoxes = false;
            column63.ImageIndex = -1;
            column63.Name = "ColumnDate";
            column63.NumericSort = false;
            column63.Text = "";
            column63.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column63.Width = 200;
            this.glacialListBirthday.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column62,
            column63});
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
            this.glacialListBirthday.Location = new System.Drawing.Point(136, 328);
            this.glacialListBirthday.Name = "glacialListBirthday";
            this.glacialListBirthday.Selectable = false;
            this.glacialListBirthday.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListBirthday.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListBirthday.ShowBorder = true;
            this.glacialListBirthday.ShowFocusRect = false;
            this.glacialListBirthday.Size = new System.Drawing.Size(240, 24);
            this.glacialListBirthday.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListBirthday.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListBirthday.TabIndex = 75;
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
            GlacialComponents.Controls.GLColumn column64 = new GlacialComponents.Controls.GLColumn();
            column64.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column64.CheckBoxes = false;
            column64.ImageIndex = -1;
            column64.Name = "ColumnCheck";
            column64.NumericSort = false;
            column64.Text = "";
            column64.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column64.Width = 20;
            GlacialComponents.Controls.GLColumn column65 = new GlacialComponents.Controls.GLColumn();
            column65.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            column65.CheckBoxes = false;
            column65.ImageIndex = -1;
            column65.Name = "ColumnDate";
            column65.NumericSort = false;
            column65.Text = "";
            column65.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column65.Width = 200;
            this.glacialListAnniversary.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column64,
            column65});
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
            this.glacialListAnniversary.Location = new System.Drawing.Point(136, 368);
            this.glacialListAnniversary.Name = "glacialListAnniversary";
            this.glacialListAnniversary.Selectable = false;
            this.glacialListAnniversary.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListAnniversary.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListAnniversary.ShowBorder = true;
            this.glacialListAnniversary.ShowFocusRect = false;
            this.glacialListAnniversary.Size = new System.Drawing.Size(240, 24);
            this.glacialListAnniversary.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListAnniversary.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListAnniversary.TabIndex = 74;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(8, 368);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(104, 23);
            this.label31.TabIndex = 73;
            this.label31.Text = "Anniversary:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(8, 328);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(104, 23);
            this.label30.TabIndex = 72;
            this.label30.Text = "Birthday:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // xpButtonEditChild
            // 
            this.xpButtonEditChild.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonEditChild.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonEditChild.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonEditChild.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Vista;
            this.xpButtonEditChild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonEditChild.ImageIndex = 31;
            this.xpButtonEditChild.ImageList = this.imageListIcons;
            this.xpButtonEditChild.Location = new System.Drawing.Point(568, 192);
            this.xpButtonEditChild.Name = "xpButtonEditChild";
            this.xpButtonEditChild.Pressed = false;
            this.xpButtonEditChild.Size = new System.Drawing.Size(80, 25);
            this.xpButtonEditChild.TabIndex = 71;
            this.xpButtonEditChild.Text = "Edit";
            this.xpButtonEditChild.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonEditChild.Click += new System.EventHandler(this.xpButtonEditChild_Click);
            // 
            // xpButtonRemoveChild
            // 
            this.xpButtonRemoveChild.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRemoveChild.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRemoveChild.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRemoveChild.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Vista;
            this.xpButtonRemoveChild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonRemoveChild.ImageIndex = 30;
            this.xpButtonRemoveChild.ImageList = this.imageListIcons;
            this.xpButtonRemoveChild.Location = new System.Drawing.Point(568, 232);
            this.xpButtonRemoveChild.Name = "xpButtonRemoveChild";
            this.xpButtonRemoveChild.Pressed = false;
            this.xpButtonRemoveChild.Size = new System.Drawing.Size(80, 25);
            this.xpButtonRemoveChild.TabIndex = 70;
            this.xpButtonRemoveChild.Text = "Remove";
            this.xpButtonRemoveChild.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRemoveChild.Click += new System.EventHandler(this.xpButtonRemoveChild_Click);
            // 
            // xpButtonAddChild
            // 
            this.xpButtonAddChild.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddChild.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddChild.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddChild.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Vista;
            this.xpButtonAddChild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddChild.ImageIndex = 29;
            this.xpButtonAddChild.ImageList = this.imageListIcons;
            this.xpButtonAddChild.Location = new System.Drawing.Point(568, 152);
            this.xpButtonAddChild.Name = "xpButtonAddChild";
            this.xpButtonAddChild.Pressed = false;
            this.xpButtonAddChild.Size = new System.Drawing.Size(80, 25);
            this.xpButtonAddChild.TabIndex = 69;
            this.xpButtonAddChild.Text = "Add";
            this.xpButtonAddChild.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonAddChild.Click += new System.EventHandler(this.xpButtonAddChild_Click);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(24, 152);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(88, 23);
            this.label32.TabIndex = 68;
            this.label32.Text = "Children:";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            GlacialComponents.Controls.GLColumn column66 = new GlacialComponents.Controls.GLColumn();
            column66.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column66.CheckBoxes = false;
            column66.ImageIndex = -1;
            column66.Name = "ColumnCheck";
            column66.NumericSort = false;
            column66.Text = "";
            column66.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column66.Width = 20;
            GlacialComponents.Controls.GLColumn column67 = new GlacialComponents.Controls.GLColumn();
            column67.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.DateTimePicker;
            column67.CheckBoxes = false;
            column67.ImageIndex = -1;
            column67.Name = "ColumnDate";
            column67.NumericSort = false;
            column67.Text = "";
            column67.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column67.Width = 200;
            this.glacialListSpouseBirthday.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column66,
            column67});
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
            this.glacialListSpouseBirthday.Location = new System.Drawing.Point(136, 96);
            this.glacialListSpouseBirthday.Name = "glacialListSpouseBirthday";
            this.glacialListSpouseBirthday.Selectable = false;
            this.glacialListSpouseBirthday.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListSpouseBirthday.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListSpouseBirthday.ShowBorder = true;
            this.glacialListSpouseBirthday.ShowFocusRect = false;
            this.glacialListSpouseBirthday.Size = new System.Drawing.Size(240, 24);
            this.glacialListSpouseBirthday.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListSpouseBirthday.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListSpouseBirthday.TabIndex = 65;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(24, 64);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(88, 23);
            this.label28.TabIndex = 63;
            this.label28.Text = "Spouse:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSpouse
            // 
            this.textBoxSpouse.Location = new System.Drawing.Point(136, 64);
            this.textBoxSpouse.Name = "textBoxSpouse";
            this.textBoxSpouse.Size = new System.Drawing.Size(184, 20);
            this.textBoxSpouse.TabIndex = 62;
            this.textBoxSpouse.Text = "";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 96);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(104, 23);
            this.label29.TabIndex = 64;
            this.label29.Text = "Spouse\'s Birthday:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.headerControlPersonal.Size = new System.Drawing.Size(600, 23);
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
            this.pictureBoxPersonal.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPersonal.Image")));
            this.pictureBoxPersonal.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxPersonal.Name = "pictureBoxPersonal";
            this.pictureBoxPersonal.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxPersonal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPersonal.TabIndex = 29;
            this.pictureBoxPersonal.TabStop = false;
            // 
            // tabPageAllContacts
            // 
            this.tabPageAllContacts.Controls.Add(this.textBoxAllContactsSearch);
            this.tabPageAllContacts.Controls.Add(this.label34);
            this.tabPageAllContacts.Controls.Add(this.glacialListAllContacts);
            this.tabPageAllContacts.Controls.Add(this.label33);
            this.tabPageAllContacts.Controls.Add(this.headerControl1);
            this.tabPageAllContacts.Controls.Add(this.label41);
            this.tabPageAllContacts.Controls.Add(this.pictureBoxAllContacts);
            this.tabPageAllContacts.Location = new System.Drawing.Point(4, 22);
            this.tabPageAllContacts.Name = "tabPageAllContacts";
            this.tabPageAllContacts.Size = new System.Drawing.Size(562, 411);
            this.tabPageAllContacts.TabIndex = 4;
            this.tabPageAllContacts.Text = "Contacts";
            // 
            // textBoxAllContactsSearch
            // 
            this.textBoxAllContactsSearch.Location = new System.Drawing.Point(16, 88);
            this.textBoxAllContactsSearch.Name = "textBoxAllContactsSearch";
            this.textBoxAllContactsSearch.Size = new System.Drawing.Size(280, 20);
            this.textBoxAllContactsSearch.TabIndex = 51;
            this.textBoxAllContactsSearch.Text = "";
            this.textBoxAllContactsSearch.TextChanged += new System.EventHandler(this.textBoxAllContactsSearch_TextChanged);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(16, 64);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(152, 23);
            this.label34.TabIndex = 50;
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
            GlacialComponents.Controls.GLColumn column88 = new GlacialComponents.Controls.GLColumn();
            column88.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column88.CheckBoxes = false;
            column88.ImageIndex = -1;
            column88.Name = "ColumnType";
            column88.NumericSort = false;
            column88.Text = "";
            column88.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column88.Width = 20;
            GlacialComponents.Controls.GLColumn column89 = new GlacialComponents.Controls.GLColumn();
            column89.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column89.CheckBoxes = false;
            column89.ImageIndex = -1;
            column89.Name = "ColumnName";
            column89.NumericSort = false;
            column89.Text = "Name";
            column89.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column89.Width = 160;
            GlacialComponents.Controls.GLColumn column90 = new GlacialComponents.Controls.GLColumn();
            column90.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column90.CheckBoxes = false;
            column90.ImageIndex = -1;
            column90.Name = "ColumnEmail";
            column90.NumericSort = false;
            column90.Text = "Email";
            column90.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column90.Width = 110;
            GlacialComponents.Controls.GLColumn column91 = new GlacialComponents.Controls.GLColumn();
            column91.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            column91.CheckBoxes = false;
            column91.ImageIndex = -1;
            column91.Name = "ColumnAddress";
            column91.NumericSort = false;
            column91.Text = "Address";
            column91.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            column91.Width = 274;
            this.glacialListAllContacts.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            column88,
            column89,
            column90,
            column91});
            this.glacialListAllContacts.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListAllContacts.FullRowSelect = true;
            this.glacialListAllContacts.GridColor = System.Drawing.Color.LightGray;
            this.glacialListAllContacts.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListAllContacts.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridDashed;
            this.glacialListAllContacts.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListAllContacts.HeaderHeight = 22;
            this.glacialListAllContacts.HeaderVisible = true;
            this.glacialListAllContacts.HeaderWordWrap = false;
            this.glacialListAllContacts.HotColumnTracking = false;
            this.glacialListAllContacts.HotItemTracking = false;
            this.glacialListAllContacts.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListAllContacts.HoverEvents = false;
            this.glacialListAllContacts.HoverTime = 1;
            this.glacialListAllContacts.ImageList = this.imageListIcons;
            this.glacialListAllContacts.ItemHeight = 17;
            this.glacialListAllContacts.ItemWordWrap = false;
            this.glacialListAllContacts.Location = new System.Drawing.Point(16, 152);
            this.glacialListAllContacts.Name = "glacialListAllContacts";
            this.glacialListAllContacts.Selectable = true;
            this.glacialListAllContacts.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListAllContacts.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListAllContacts.ShowBorder = true;
            this.glacialListAllContacts.ShowFocusRect = false;
            this.glacialListAllContacts.Size = new System.Drawing.Size(640, 368);
            this.glacialListAllContacts.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListAllContacts.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListAllContacts.TabIndex = 49;
            this.glacialListAllContacts.DoubleClick += new System.EventHandler(this.glacialListAllContacts_DoubleClick);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(16, 120);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(104, 23);
            this.label33.TabIndex = 48;
            this.label33.Text = "Contact Members:";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // headerControl1
            // 
            this.headerControl1.DockPadding.Bottom = 1;
            this.headerControl1.DockPadding.Left = 1;
            this.headerControl1.DockPadding.Right = 1;
            this.headerControl1.DockPadding.Top = 26;
            this.headerControl1.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.headerControl1.Location = new System.Drawing.Point(65, 16);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Size = new System.Drawing.Size(600, 23);
            this.headerControl1.TabIndex = 47;
            this.headerControl1.Text = "Name, address, and email information for all contacts";
            // 
            // label41
            // 
            this.label41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label41.Location = new System.Drawing.Point(9, 48);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(672, 3);
            this.label41.TabIndex = 30;
            // 
            // pictureBoxAllContacts
            // 
            this.pictureBoxAllContacts.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAllContacts.Image")));
            this.pictureBoxAllContacts.Location = new System.Drawing.Point(17, 16);
            this.pictureBoxAllContacts.Name = "pictureBoxAllContacts";
            this.pictureBoxAllContacts.Size = new System.Drawing.Size(24, 24);
        }

		}
	}
