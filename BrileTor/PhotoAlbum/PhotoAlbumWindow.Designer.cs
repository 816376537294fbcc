using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using BrileTor.ApplicationFramework;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, IMessageFilter
	{
		private void InitializeComponentPart5()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoAlbumWindow));
			this.pictureBoxAllContacts.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxAllContacts.TabIndex = 29;
			this.pictureBoxAllContacts.TabStop = false;
			this.xpButtonAddContact.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAddContact.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAddContact.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAddContact.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAddContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAddContact.ImageIndex = 29;
			this.xpButtonAddContact.ImageList = this.imageListIcons;
			this.xpButtonAddContact.Location = new System.Drawing.Point(297, 287);
			this.xpButtonAddContact.Name = "xpButtonAddContact";
			this.xpButtonAddContact.Pressed = false;
			this.xpButtonAddContact.Size = new System.Drawing.Size(104, 26);
			this.xpButtonAddContact.TabIndex = 37;
			this.xpButtonAddContact.Text = "Add Contact";
			this.xpButtonAddContact.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonAddContact.Click += new System.EventHandler(this.xpButtonAddContact_Click);
			this.xpButtonUpdateContact.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonUpdateContact.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonUpdateContact.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonUpdateContact.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonUpdateContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonUpdateContact.ImageIndex = 53;
			this.xpButtonUpdateContact.ImageList = this.imageListIcons;
			this.xpButtonUpdateContact.Location = new System.Drawing.Point(344, 472);
			this.xpButtonUpdateContact.Name = "xpButtonUpdateContact";
			this.xpButtonUpdateContact.Pressed = false;
			this.xpButtonUpdateContact.Size = new System.Drawing.Size(104, 26);
			this.xpButtonUpdateContact.TabIndex = 36;
			this.xpButtonUpdateContact.Text = "Update Contact";
			this.xpButtonUpdateContact.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonUpdateContact.Click += new System.EventHandler(this.xpButtonUpdateContact_Click);
			this.groupBoxContact.Controls.Add(this.statusBarContact);
			this.groupBoxContact.Controls.Add(this.tabControlContact);
			this.groupBoxContact.Controls.Add(this.xpButtonAddContact);
			this.groupBoxContact.Controls.Add(this.xpButtonUpdateContact);
			this.groupBoxContact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBoxContact.Location = new System.Drawing.Point(40, -8);
			this.groupBoxContact.Name = "groupBoxContact";
			this.groupBoxContact.Size = new System.Drawing.Size(576, 456);
			this.groupBoxContact.TabIndex = 8;
			this.groupBoxContact.TabStop = false;
			this.statusBarContact.Location = new System.Drawing.Point(3, 427);
			this.statusBarContact.Name = "statusBarContact";
			this.statusBarContact.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarContactPanelLeft,
            this.statusBarContactPanelNew,
            this.statusBarContactPanelOK,
            this.statusBarContactPanelCancel,
            this.statusBarContactPanelRight});
			this.statusBarContact.ShowPanels = true;
			this.statusBarContact.Size = new System.Drawing.Size(570, 26);
			this.statusBarContact.TabIndex = 52;
			this.statusBarContactPanelLeft.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarContactPanelLeft.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.statusBarContactPanelLeft.MinWidth = 100;
			this.statusBarContactPanelLeft.Width = 184;
			this.statusBarContactPanelNew.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.statusBarContactPanelNew.MinWidth = 100;
			this.statusBarContactPanelNew.Width = 120;
			this.statusBarContactPanelOK.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.statusBarContactPanelOK.MinWidth = 100;
			this.statusBarContactPanelOK.Width = 120;
			this.statusBarContactPanelCancel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.statusBarContactPanelCancel.MinWidth = 100;
			this.statusBarContactPanelCancel.Width = 120;
			this.statusBarContactPanelRight.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.statusBarContactPanelRight.Width = 10;
			//
			// timer2
			//
			this.timer2.Interval = 500;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			//
			// contextMenuMain
			//
			this.contextMenuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemListen,
            this.menuItemSep1,
            this.menuItemHideCharacter,
            this.menuItemSep2,
            this.menuItemAddFavorites,
            this.menuItemChangeCharacter,
            this.menuItemChangeAccuracy,
            this.menuItemSep3,
            this.menuItemChangeUserProfile,
            this.menuItemMicTrainingWizard,
            this.menuItemUserTrainingWizard,
            this.menuItemProfileWizard,
            this.menuItemSep4,
            this.menuItemSpeechExit});
			//
			// menuItemListen
			//
			this.menuItemListen.Index = 0;
			this.menuItemListen.Text = "Stop Listen";
			this.menuItemListen.Click += new System.EventHandler(this.menuItemListen_Click);
			//
			// menuItemSep1
			//
			this.menuItemSep1.Index = 1;
			this.menuItemSep1.Text = "-";
			//
			// menuItemHideCharacter
			//
			this.menuItemHideCharacter.Index = 2;
			this.menuItemHideCharacter.Text = "Show Character";
			this.menuItemHideCharacter.Click += new System.EventHandler(this.menuItemHideCharacter_Click);
			//
			// menuItemSep2
			//
			this.menuItemSep2.Index = 3;
			this.menuItemSep2.Text = "-";
			//
			// menuItemAddFavorites
			//
			this.menuItemAddFavorites.Index = 4;
			this.menuItemAddFavorites.Text = "Add Favorites";
			this.menuItemAddFavorites.Click += new System.EventHandler(this.menuItemAddFavorites_Click);
			//
			// menuItemChangeCharacter
			//
			this.menuItemChangeCharacter.Index = 5;
			this.menuItemChangeCharacter.Text = "Change Character";
			this.menuItemChangeCharacter.Click += new System.EventHandler(this.menuItemChangeCharacter_Click);
			//
			// menuItemChangeAccuracy
			//
			this.menuItemChangeAccuracy.Index = 6;
			this.menuItemChangeAccuracy.Text = "Change Accuracy Limit";
			this.menuItemChangeAccuracy.Click += new System.EventHandler(this.menuItemChangeAccuracy_Click);
			//
			// menuItemSep3
			//
			this.menuItemSep3.Index = 7;
			this.menuItemSep3.Text = "-";
			//
			// menuItemChangeUserProfile
			//
			this.menuItemChangeUserProfile.Index = 8;
			this.menuItemChangeUserProfile.Text = "Change User Profile";
			this.menuItemChangeUserProfile.Click += new System.EventHandler(this.menuItemChangeUserProfile_Click);
			//
			// menuItemMicTrainingWizard
			//
			this.menuItemMicTrainingWizard.Index = 9;
			this.menuItemMicTrainingWizard.Text = "Mic Training Wizard...";
			this.menuItemMicTrainingWizard.Click += new System.EventHandler(this.menuItemMicTrainingWizard_Click);
			//
			// menuItemUserTrainingWizard
			//
			this.menuItemUserTrainingWizard.Index = 10;
			this.menuItemUserTrainingWizard.Text = "User Training Wizard...";
			this.menuItemUserTrainingWizard.Click += new System.EventHandler(this.menuItemUserTrainingWizard_Click);
			//
			// menuItemProfileWizard
			//
			this.menuItemProfileWizard.Index = 11;
			this.menuItemProfileWizard.Text = "Profile Proporties Wizard...";
			this.menuItemProfileWizard.Click += new System.EventHandler(this.menuItemProfileWizard_Click);
			//
			// menuItemSep4
			//
			this.menuItemSep4.Index = 12;
			this.menuItemSep4.Text = "-";
			//
			// menuItemSpeechExit
			//
			this.menuItemSpeechExit.Index = 13;
			this.menuItemSpeechExit.Text = "Exit";
			this.menuItemSpeechExit.Click += new System.EventHandler(this.menuItemSpeechExit_Click);
			//
			// progressBarAlbum
			//
			this.progressBarAlbum.Location = new System.Drawing.Point(416, 704);
			this.progressBarAlbum.Name = "progressBarAlbum";
			this.progressBarAlbum.TabIndex = 55;
			//
			// xpButtonCancel
			//
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 40;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(552, 704);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.Size = new System.Drawing.Size(80, 23);
			this.xpButtonCancel.TabIndex = 56;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonCancel.Click += new System.EventHandler(this.xpButtonCancel_Click);
			//
			// headerControlMain
			//
			this.headerControlMain.Controls.Add(this.groupBoxPhotoCalendar);
			this.headerControlMain.Controls.Add(this.groupBoxContact);
			this.headerControlMain.Controls.Add(this.groupBoxRight);
			this.headerControlMain.Controls.Add(this.statusBarTools);
			this.headerControlMain.Controls.Add(this.imageButtonProperty);
			this.headerControlMain.Controls.Add(this.imageButtonBack);
			this.headerControlMain.Controls.Add(this.imageButtonForward);
			this.headerControlMain.Controls.Add(this.imageButtonMedium);
			this.headerControlMain.Controls.Add(this.imageButtonList);
			this.headerControlMain.Controls.Add(this.imageButtonLarge);
			this.headerControlMain.Controls.Add(this.imageButtonSmall);
			this.headerControlMain.Controls.Add(this.xpButtonRotate);
			this.headerControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.headerControlMain.DockPadding.Bottom = 1;
			this.headerControlMain.DockPadding.Left = 1;
			this.headerControlMain.DockPadding.Right = 1;
			this.headerControlMain.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.headerControlMain.Location = new System.Drawing.Point(3, 16);
			this.headerControlMain.Name = "headerControlMain";
			this.headerControlMain.Size = new System.Drawing.Size(682, 610);
			this.headerControlMain.TabIndex = 58;
			this.headerControlMain.Text = "Organize";
			//
			// groupBoxRightAll
			//
			this.groupBoxRightAll.Controls.Add(this.headerControlMain);
			this.groupBoxRightAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxRightAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBoxRightAll.Location = new System.Drawing.Point(208, 70);
			this.groupBoxRightAll.Name = "groupBoxRightAll";
			this.groupBoxRightAll.Size = new System.Drawing.Size(688, 629);
			this.groupBoxRightAll.TabIndex = 61;
			this.groupBoxRightAll.TabStop = false;
			//
			// contextMenuNotify
			//
			this.contextMenuNotify.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNotifyShow,
            this.menuItemNotifySep,
            this.menuItemNotifyAbout,
            this.menuItemNotifySep1,
            this.menuItemNotifyExit});
			//
			// menuItemNotifyShow
			//
			this.menuItemNotifyShow.Index = 0;
			this.menuItemNotifyShow.Text = "Hide PhotoAlbum";
			this.menuItemNotifyShow.Click += new System.EventHandler(this.menuItemNotifyShow_Click);
			//
			// menuItemNotifySep
			//
			this.menuItemNotifySep.Index = 1;
			this.menuItemNotifySep.Text = "-";
			//
			// menuItemNotifyAbout
			//
			this.menuItemNotifyAbout.Index = 2;
			this.menuItemNotifyAbout.Text = "About PhotoAlbum";
			this.menuItemNotifyAbout.Click += new System.EventHandler(this.menuItemNotifyAbout_Click);
			//
			// menuItemNotifySep1
			//
			this.menuItemNotifySep1.Index = 3;
			this.menuItemNotifySep1.Text = "-";
			//
			// menuItemNotifyExit
			//
			this.menuItemNotifyExit.Index = 4;
			this.menuItemNotifyExit.Text = "&Quit PhotoAlbum";
			this.menuItemNotifyExit.Click += new System.EventHandler(this.menuItemNotifyExit_Click);
			//
			// PhotoAlbumWindow
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(896, 721);
            this.ContextMenu = this.contextMenuAlbum;
            this.Controls.Add(this.groupBoxRightAll);
			this.Controls.Add(this.splitterVertical);
			this.Controls.Add(this.groupBoxLeft);
			this.Controls.Add(this.xpButtonCancel);
			this.Controls.Add(this.progressBarAlbum);
			this.Controls.Add(this.progressBarSearch);
			this.Controls.Add(this.statusBarAlbum);
			this.Controls.Add(this.toolBarAlbum);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Menu = this.mainMenuAlbum;
			this.Name = "PhotoAlbumWindow";
			this.formSettings.SetRestoreLocation(this, true);
			this.Text = "Photo-Essence PhotoAlbum";
			base.TitleRoot = "Photo-Essence PhotoAlbum";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhotoAlbumWindow_KeyDown);
			this.SizeChanged += new System.EventHandler(this.PhotoAlbumWindow_SizeChanged);
			this.Load += new System.EventHandler(this.PhotoAlbumWindow_Load);
			this.VisibleChanged += new System.EventHandler(this.PhotoAlbumWindow_VisibleChanged);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PhotoAlbumWindow_KeyUp);
			this.Closed += new System.EventHandler(this.PhotoAlbumWindow_Closed);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelRight)).EndInit();
			this.EyefinderAlbum.ResumeLayout(false);
			this.navPaneContacts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axAgent1)).EndInit();
			this.navPaneSearch.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.navPaneCalendar.ResumeLayout(false);
			this.navPaneOrganize.ResumeLayout(false);
			this.groupBoxLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFilename)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStars)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFileSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTool1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolProperty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolEmpty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolRotate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolBack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolForward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolPhotoCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolPhotoSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelSpring)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelToolLarge)).EndInit();
			this.groupBoxRight.ResumeLayout(false);
			this.groupBoxRightBottom.ResumeLayout(false);
			this.groupBoxRightTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfoLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfoCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfoRight)).EndInit();
			this.groupBoxPhotoCalendar.ResumeLayout(false);
			this.tabControlContact.ResumeLayout(false);
			this.tabPageGroup.ResumeLayout(false);
			this.tabPageCompany.ResumeLayout(false);
			this.tabPageHome.ResumeLayout(false);
			this.tabPagePersonal.ResumeLayout(false);
			this.tabPageAllContacts.ResumeLayout(false);
			this.groupBoxContact.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarContactPanelRight)).EndInit();
			this.headerControlMain.ResumeLayout(false);
			this.groupBoxRightAll.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
