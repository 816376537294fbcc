/*
 * A dialog for choosing group members. Contacts from a supplied collection are listed on the left
 * and the group's current members on the right. The constructor fills both lists through
 * PopulateListView, which builds every row with CreateNewListItem and keeps the contact in the
 * row's Tag. Add copies the selected contacts into the member list and into _members, skipping any
 * contact whose Tag already appears there. Remove takes the selected rows out of both. Typing in
 * the name box selects the closest matching contact, and row clicks turn the Add and Remove
 * buttons on or off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrileTor.PhotoBrowser;
using GlacialComponents.Controls;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for SelectMemberForm.
	/// </summary>
	[CLSCompliant(true)]
	public class SelectMemberForm : System.Windows.Forms.Form
	{
		#region enum ImageIndex

		/// <summary>
		/// Values are indices into imageListIcons, so their order must match the order of images in
		/// that strip: Contact is 0, Group is 1.
		/// </summary>
		enum ImageIndex
		{
			Contact,
			Group,
		}
		#endregion

		#region Constructors and Destructors

		public SelectMemberForm(PhotoContactCollection contacts, Group group)
		{
			// Controls must exist before anything below touches the lists or buttons.
			InitializeComponent();
			_photoContacts	=	contacts;
			_group			=	group;
			// Created before PopulateListView, which clears and refills it. Otherwise the call
			// would fail inside its try block and leave both lists partly filled.
			_members		=	new PhotoContactCollection();
			// If group is null, reading group.Items throws inside PopulateListView's try block and
			// the exception is swallowed. The contact list is then filled and the member list
			// stays empty.
			PopulateListView(contacts, _group);
			// Both buttons stay off until a row is clicked or a search finds a match.
			xpButtonAdd.Enabled		=	false;
			xpButtonRemove.Enabled	=	false;
		}

		protected override void Dispose( bool disposing )
		{
			// Clean up any resources being used.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base class disposes the child controls added to Controls in InitializeComponent.
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GlacialComponents.Controls.GLColumn column1 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn column2 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn column3 = new GlacialComponents.Controls.GLColumn();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectMemberForm));
			GlacialComponents.Controls.GLColumn column4 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn column5 = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn column6 = new GlacialComponents.Controls.GLColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.glacialListContacts = new GlacialComponents.Controls.GlacialList();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.glacialListMembers = new GlacialComponents.Controls.GlacialList();
			this.xpButtonAdd = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonRemove = new BrileTor.ExtendedInterface.XPButton();
			this.label3 = new System.Windows.Forms.Label();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Type name or select from list";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(16, 40);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(248, 20);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.Text = "";
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// label2
			// 
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(16, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Contacts:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// glacialListContacts
			// 
			this.glacialListContacts.AllowColumnResize = true;
			this.glacialListContacts.AllowMultiselect = false;
			this.glacialListContacts.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.glacialListContacts.AlternatingColors = false;
			this.glacialListContacts.AutoHeight = true;
			this.glacialListContacts.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListContacts.BackgroundStretchToFit = true;
			column1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			column1.CheckBoxes = false;
			column1.ImageIndex = -1;
			column1.Name = "ColumnType";
			column1.NumericSort = false;
			column1.Text = "";
			column1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			column1.Width = 20;
			column2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.Edit;
			column2.CheckBoxes = false;
			column2.ImageIndex = -1;
			column2.Name = "ColumnName";
			column2.NumericSort = false;
			column2.Text = "Name";
			column2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			column2.Width = 120;
			column3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.Edit;
			column3.CheckBoxes = false;
			column3.ImageIndex = -1;
			column3.Name = "ColumnEmail";
			column3.NumericSort = false;
			column3.Text = "Address";
			column3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			column3.Width = 160;
			this.glacialListContacts.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																									column1,
																									column2,
																									column3});
			this.glacialListContacts.ControlStyle = GlacialComponents.Controls.GLControlStyles.HeaderNormal;
			this.glacialListContacts.FullRowSelect = true;
			this.glacialListContacts.GridColor = System.Drawing.Color.LightGray;
			this.glacialListContacts.GridLines = GlacialComponents.Controls.GLGridLines.None;
			this.glacialListContacts.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.None;
			this.glacialListContacts.GridTypes = GlacialComponents.Controls.GLGridTypes.gltHorizontal;
			this.glacialListContacts.HeaderHeight = 22;
			this.glacialListContacts.HeaderVisible = true;
			this.glacialListContacts.HeaderWordWrap = false;
			this.glacialListContacts.HotColumnTracking = false;
			this.glacialListContacts.HotItemTracking = false;
			this.glacialListContacts.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListContacts.HoverEvents = false;
			this.glacialListContacts.HoverTime = 1;
			this.glacialListContacts.ImageList = this.imageListIcons;
			this.glacialListContacts.ItemHeight = 17;
			this.glacialListContacts.ItemWordWrap = false;
			this.glacialListContacts.Location = new System.Drawing.Point(16, 104);
			this.glacialListContacts.Name = "glacialListContacts";
			this.glacialListContacts.Selectable = true;
			this.glacialListContacts.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListContacts.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glacialListContacts.ShowBorder = true;
			this.glacialListContacts.ShowFocusRect = false;
			this.glacialListContacts.Size = new System.Drawing.Size(248, 224);
			this.glacialListContacts.SortType = GlacialComponents.Controls.SortTypes.ClickHeader;
			this.glacialListContacts.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListContacts.TabIndex = 3;
			this.glacialListContacts.RowClickedEvent += new GlacialList.ClickedEventHandler(this.glacialListContacts_RowClickedEvent);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// glacialListMembers
			// 
			this.glacialListMembers.AllowColumnResize = true;
			this.glacialListMembers.AllowMultiselect = false;
			this.glacialListMembers.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.glacialListMembers.AlternatingColors = false;
			this.glacialListMembers.AutoHeight = true;
			this.glacialListMembers.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListMembers.BackgroundStretchToFit = true;
			column4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			column4.CheckBoxes = false;
			column4.ImageIndex = -1;
			column4.Name = "ColumnType";
			column4.NumericSort = false;
			column4.Text = "";
			column4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			column4.Width = 20;
			column5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.Edit;
			column5.CheckBoxes = false;
			column5.ImageIndex = -1;
			column5.Name = "ColumnName";
			column5.NumericSort = false;
			column5.Text = "Name";
			column5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			column5.Width = 120;
			column6.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.Edit;
			column6.CheckBoxes = false;
			column6.ImageIndex = -1;
			column6.Name = "ColumnEmail";
			column6.NumericSort = false;
			column6.Text = "Address";
			column6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			column6.Width = 160;
			this.glacialListMembers.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																								   column4,
																								   column5,
																								   column6});
			this.glacialListMembers.ControlStyle = GlacialComponents.Controls.GLControlStyles.HeaderNormal;
			this.glacialListMembers.FullRowSelect = true;
			this.glacialListMembers.GridColor = System.Drawing.Color.LightGray;
			this.glacialListMembers.GridLines = GlacialComponents.Controls.GLGridLines.None;
			this.glacialListMembers.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.None;
			this.glacialListMembers.GridTypes = GlacialComponents.Controls.GLGridTypes.gltHorizontal;
			this.glacialListMembers.HeaderHeight = 22;
			this.glacialListMembers.HeaderVisible = true;
			this.glacialListMembers.HeaderWordWrap = false;
			this.glacialListMembers.HotColumnTracking = false;
			this.glacialListMembers.HotItemTracking = false;
			this.glacialListMembers.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListMembers.HoverEvents = false;
			this.glacialListMembers.HoverTime = 1;
			this.glacialListMembers.ImageList = this.imageListIcons;
			this.glacialListMembers.ItemHeight = 17;
			this.glacialListMembers.ItemWordWrap = false;
			this.glacialListMembers.Location = new System.Drawing.Point(368, 104);
			this.glacialListMembers.Name = "glacialListMembers";
			this.glacialListMembers.Selectable = true;
			this.glacialListMembers.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListMembers.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glacialListMembers.ShowBorder = true;
			this.glacialListMembers.ShowFocusRect = false;
			this.glacialListMembers.Size = new System.Drawing.Size(248, 224);
			this.glacialListMembers.SortType = GlacialComponents.Controls.SortTypes.ClickHeader;
			this.glacialListMembers.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListMembers.TabIndex = 4;
			this.glacialListMembers.Text = "glacialList2";
			this.glacialListMembers.RowClickedEvent += new GlacialList.ClickedEventHandler(this.glacialListMembers_RowClickedEvent);
			// 
			// xpButtonAdd
			// 
			this.xpButtonAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAdd.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAdd.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAdd.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonAdd.Location = new System.Drawing.Point(280, 128);
			this.xpButtonAdd.Name = "xpButtonAdd";
			this.xpButtonAdd.Pressed = false;
			this.xpButtonAdd.Size = new System.Drawing.Size(72, 23);
			this.xpButtonAdd.TabIndex = 5;
			this.xpButtonAdd.Text = "Add >>";
			this.xpButtonAdd.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonAdd.Click += new System.EventHandler(this.xpButtonAdd_Click);
			// 
			// xpButtonRemove
			// 
			this.xpButtonRemove.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonRemove.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonRemove.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonRemove.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonRemove.Location = new System.Drawing.Point(280, 192);
			this.xpButtonRemove.Name = "xpButtonRemove";
			this.xpButtonRemove.Pressed = false;
			this.xpButtonRemove.Size = new System.Drawing.Size(72, 23);
			this.xpButtonRemove.TabIndex = 6;
			this.xpButtonRemove.Text = "Remove <<";
			this.xpButtonRemove.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonRemove.Click += new System.EventHandler(this.xpButtonRemove_Click);
			// 
			// label3
			// 
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(360, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Members:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonOk.Image")));
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOk.Location = new System.Drawing.Point(224, 352);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 8;
			this.xpButtonOk.Text = "Ok";
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Office2003;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.Location = new System.Drawing.Point(336, 352);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 9;
			this.xpButtonCancel.Text = "Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			// 
			// SelectMemberForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(634, 392);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.xpButtonCancel,
																		  this.xpButtonOk,
																		  this.label3,
																		  this.xpButtonRemove,
																		  this.xpButtonAdd,
																		  this.glacialListMembers,
																		  this.glacialListContacts,
																		  this.label2,
																		  this.textBoxName,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SelectMemberForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Group Members";
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Holds the contacts currently in the member list. Read it after the dialog returns OK.
		/// </summary>
		public PhotoContactCollection Members
		{
			get {return _members;}
		}

		#endregion

		#region Call backs

		private void xpButtonAdd_Click(object sender, System.EventArgs e)
		{
			// Only the contacts selected at click time are copied. The contact list itself never
			// loses rows.
			for (int i=0; i<glacialListContacts.SelectedItems.Count; i++)
			{
				GlacialComponents.Controls.GLItem item	=	(GlacialComponents.Controls.GLItem)glacialListContacts.SelectedItems[i];
				bool alreadyMember	=	false;
				// Scans every member row. The flag stays set once any row's Tag equals the
				// selected contact by Equals, so a contact already shown is never added twice.
				for (int j=0; j<glacialListMembers.Items.Count; j++)
				{
					if (item.Tag.Equals(glacialListMembers.Items[j].Tag))
					{
						alreadyMember	=	true;
					}
				}
				if (alreadyMember)
				{
					continue;
				}
				// A fresh row is built instead of reusing the contact row, so each list owns its
				// own items.
				GlacialComponents.Controls.GLItem newItem = CreateNewListItem((PhotoContact)item.Tag);
				glacialListMembers.Items.Add(newItem);
				_members.Add((PhotoContact)item.Tag);
			}
			// Repaints the member list so the new rows show at once.
			glacialListMembers.Invalidate(true);
		}

		private void xpButtonRemove_Click(object sender, System.EventArgs e)
		{
			// Each selected row leaves both the visible list and the Members collection, keeping
			// them in step.
			foreach (GLItem item in glacialListMembers.SelectedItems)
			{
				glacialListMembers.Items.Remove(item);
				_members.Remove((PhotoContact)item.Tag);
			}
			// Cleared after the rows are gone, so no removed row is still counted as selected.
			glacialListMembers.SelectedItems.Clear();
			glacialListMembers.Invalidate(true);
		}

		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			// Empty text drops the selection and skips the search.
			if (textBoxName.Text.Length == 0)
			{
				glacialListContacts.SelectedItems.Clear();
				return;
			}

			// Finds the contact whose name contains the typed text nearest its start. Typing "an"
			// against "Anna" (match at 0) and "Joan" (match at 2) selects Anna. The strict
			// comparison keeps the earlier row on ties.
			int minIndex		=	int.MaxValue;
			GlacialComponents.Controls.GLItem selectedItem	=	null;
			// Both sides are upper-cased, so matching ignores case.
			string fullNameEntered	=	textBoxName.Text.ToUpper();
			for (int i=0; i<glacialListContacts.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem item	=	glacialListContacts.Items[i];
				// This column index must name the column that CreateNewListItem fills with
				// FullName.
				string strFullName	=	item.SubItems[(int)PhotoBrowser.Column.Name].Text;
				strFullName			=	strFullName.ToUpper();
				// IndexOf returns -1 when the typed text is absent, and the check below skips
				// those rows.
				int index	=	strFullName.IndexOf(fullNameEntered);
				if (index>-1 && minIndex>index)
				{
					minIndex	=	index;
					selectedItem=	item;
				}
			}

			// Cleared first so that only the best match stays selected.
			glacialListContacts.SelectedItems.Clear();
			if (selectedItem!=null)
			{
				selectedItem.Selected	=	true;
				glacialListContacts.SelectedItems.Add(selectedItem);
				// Add is only switched on here. When nothing matches, the button keeps whatever
				// state it had before.
				xpButtonAdd.Enabled		=	true;
				glacialListContacts.Invalidate(true);
			}
		// Focus goes back to the text box so the user can keep typing after the list selection
		// changes.
		textBoxName.Focus();
		}

		private void glacialListContacts_RowClickedEvent(object source, ClickEventArgs e)
		{
			// The button follows whether any contact row is still selected after the click, so
			// clicking off a selection turns Add back off.
			if (glacialListContacts.SelectedItems.Count>0)
			{
				xpButtonAdd.Enabled	=	true;
			}
			else
			{
				xpButtonAdd.Enabled	=	false;
			}
		}

		private void glacialListMembers_RowClickedEvent(object source, ClickEventArgs e)
		{
			// Same rule as the contact list: Remove is enabled only while a member row is
			// selected.
			if (glacialListMembers.SelectedItems.Count>0)
			{
				xpButtonRemove.Enabled	=	true;
			}
			else
			{
				xpButtonRemove.Enabled	=	false;
			}

		}
		#endregion

		#region private methods

		/// <summary>
		/// The contact goes in Tag so that rows can be mapped back to contacts when they are added
		/// or removed.
		/// </summary>
		private GlacialComponents.Controls.GLItem CreateNewListItem(PhotoContact contact)
		{
			GlacialComponents.Controls.GLItem		newItem	=	new GlacialComponents.Controls.GLItem();
			newItem.Tag											=	contact;

			newItem.SubItems[0].ImageAlignment		=	System.Windows.Forms.HorizontalAlignment.Center;
			// Any type other than Contact gets the group icon.
			if (contact.Type == ContactType.Contact)
			{
				newItem.SubItems[0].ImageIndex		=	(int)ImageIndex.Contact;
			}
			else
			{
				newItem.SubItems[0].ImageIndex		=	(int)ImageIndex.Group;
			}
			// Subitems 1 and 2 fill the Name and Address columns that InitializeComponent adds in
			// that order.
			newItem.SubItems[1].Text					=	contact.FullName();
			newItem.SubItems[2].Text				=	contact.Address();
			return newItem;
		}


		private void PopulateListView(PhotoContactCollection photoContacts, Group group)
		{
			try
			{
				// A null or empty contact collection leaves the contact list empty, but the
				// group's current members still load.
				if (photoContacts == null)
				{
					photoContacts	=	new PhotoContactCollection();
				}

				// Clearing first lets repeated calls refill the lists without duplicate rows.
				glacialListContacts.Items.Clear();

				foreach(PhotoContact photoContact in photoContacts)
				{
					GlacialComponents.Controls.GLItem itemNew	=	CreateNewListItem(photoContact);
					glacialListContacts.Items.Add(itemNew);
				}

				glacialListMembers.Items.Clear();
				// _members mirrors the rows of glacialListMembers, and the add and remove handlers
				// keep the two in step.
				_members.Clear();
				// Current members start in the member list and also stay in the contact list,
				// where Add's duplicate check ignores them.
				foreach(PhotoContact photoContact in group.Items)
				{
					GlacialComponents.Controls.GLItem newItem	=	CreateNewListItem(photoContact);
					glacialListMembers.Items.Add(newItem);
					_members.Add(photoContact);
				}
			}
			catch(Exception){}
		}
		#endregion

		#region private members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label2;
		private BrileTor.ExtendedInterface.XPButton xpButtonAdd;
		private BrileTor.ExtendedInterface.XPButton xpButtonRemove;
		private System.Windows.Forms.Label label3;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private GlacialComponents.Controls.GlacialList glacialListContacts;
		private GlacialComponents.Controls.GlacialList glacialListMembers;
		
		private PhotoContactCollection	_photoContacts;
		private PhotoContactCollection	_members;
		private ImageList imageListIcons;
		private BrileTor.PhotoBrowser.Group _group;
		#endregion
	}
}
