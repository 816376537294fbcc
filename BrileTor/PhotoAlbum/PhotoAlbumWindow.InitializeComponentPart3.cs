using System;
using System.Windows.Forms;
using System.Drawing;

using BrileTor.ApplicationFramework;


namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
	{
        /// <summary>
        ///  The third part of InitializeComponent
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoAlbumWindow));
            GlacialComponents.Controls.GLColumn glColumnType = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumnName = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumnAddress = new GlacialComponents.Controls.GLColumn();

            this.statusBarPanelFileSize.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.statusBarPanelFileSize.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelFileSize.MinWidth = 200;
            this.statusBarPanelFileSize.Width = 200;
            // 
            // imageButtonProperty
            // 
            this.imageButtonProperty.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.imageButtonProperty.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.imageButtonProperty.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.imageButtonProperty.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.imageButtonProperty.ImageIndex = 0;
            this.imageButtonProperty.ImageList = this.imageListButton;
            this.imageButtonProperty.Location = new System.Drawing.Point(0, 160);
            this.imageButtonProperty.Name = "imageButtonProperty";
            this.imageButtonProperty.Pressed = false;
            this.imageButtonProperty.Size = new System.Drawing.Size(32, 23);
            this.imageButtonProperty.TabIndex = 32;
            this.toolTipInfo.SetToolTip(this.imageButtonProperty, "Photo property");
            this.imageButtonProperty.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.imageButtonProperty.Click += new System.EventHandler(this.imageButtonProperty_Click);
            // 
            // imageButtonLarge
            // 
            this.imageButtonLarge.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.imageButtonLarge.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.imageButtonLarge.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.imageButtonLarge.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.imageButtonLarge.ImageIndex = 4;
            this.imageButtonLarge.ImageList = this.imageListButton;
            this.imageButtonLarge.Location = new System.Drawing.Point(120, 96);
            this.imageButtonLarge.Name = "imageButtonLarge";
            this.imageButtonLarge.Pressed = false;
            this.imageButtonLarge.Size = new System.Drawing.Size(32, 23);
            this.imageButtonLarge.TabIndex = 35;
            this.toolTipInfo.SetToolTip(this.imageButtonLarge, "Show full resolution photo");
            this.imageButtonLarge.Type = BrileTor.ExtendedInterface.ButtonType.Pressed;
            this.imageButtonLarge.Click += new System.EventHandler(this.imageButtonLarge_Click);
            // 
            // imageButtonMedium
            // 
            this.imageButtonMedium.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.imageButtonMedium.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.imageButtonMedium.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.imageButtonMedium.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.imageButtonMedium.ImageIndex = 3;
            this.imageButtonMedium.ImageList = this.imageListButton;
            this.imageButtonMedium.Location = new System.Drawing.Point(88, 96);
            this.imageButtonMedium.Name = "imageButtonMedium";
            this.imageButtonMedium.Pressed = false;
            this.imageButtonMedium.Size = new System.Drawing.Size(32, 23);
            this.imageButtonMedium.TabIndex = 36;
            this.toolTipInfo.SetToolTip(this.imageButtonMedium, "Show large size thumbnails");
            this.imageButtonMedium.Type = BrileTor.ExtendedInterface.ButtonType.Pressed;
            this.imageButtonMedium.Click += new System.EventHandler(this.imageButtonMedium_Click);
            // 
            // imageButtonSmall
            // 
            this.imageButtonSmall.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.imageButtonSmall.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.imageButtonSmall.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.imageButtonSmall.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Embossed;
            this.imageButtonSmall.ImageIndex = 2;
            this.imageButtonSmall.ImageList = this.imageListButton;
            this.imageButtonSmall.Location = new System.Drawing.Point(56, 96);
            this.imageButtonSmall.Name = "imageButtonSmall";
            this.imageButtonSmall.Pressed = false;
            this.imageButtonSmall.Size = new System.Drawing.Size(32, 23);
            this.imageButtonSmall.TabIndex = 37;
            this.toolTipInfo.SetToolTip(this.imageButtonSmall, "Show medium size thumbnails");
            this.imageButtonSmall.Type = BrileTor.ExtendedInterface.ButtonType.Pressed;
            this.imageButtonSmall.Click += new System.EventHandler(this.imageButtonSmall_Click);
            // 
            // imageButtonList
            // 
            this.imageButtonList.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.imageButtonList.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.imageButtonList.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.imageButtonList.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Embossed;
            this.imageButtonList.ImageIndex = 1;
            this.imageButtonList.ImageList = this.imageListButton;
            this.imageButtonList.Location = new System.Drawing.Point(16, 96);
            this.imageButtonList.Name = "imageButtonList";
            this.imageButtonList.Pressed = false;
            this.imageButtonList.Size = new System.Drawing.Size(32, 23);
            this.imageButtonList.TabIndex = 38;
            this.toolTipInfo.SetToolTip(this.imageButtonList, "Show photos as smallest thumbnail");
            this.imageButtonList.Type = BrileTor.ExtendedInterface.ButtonType.Pressed;
            this.imageButtonList.Click += new System.EventHandler(this.imageButtonList_Click);
            // 
            // imageButtonBack
            // 
            this.imageButtonBack.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.imageButtonBack.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.imageButtonBack.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.imageButtonBack.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.imageButtonBack.ImageIndex = 5;
            this.imageButtonBack.ImageList = this.imageListButton;
            this.imageButtonBack.Location = new System.Drawing.Point(0, 120);
            this.imageButtonBack.Name = "imageButtonBack";
            this.imageButtonBack.Pressed = false;
            this.imageButtonBack.Size = new System.Drawing.Size(32, 23);
            this.imageButtonBack.TabIndex = 40;
            this.toolTipInfo.SetToolTip(this.imageButtonBack, "Previous Photo");
            this.imageButtonBack.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.imageButtonBack.Click += new System.EventHandler(this.imageButtonBack_Click);
            // 
            // xpButtonRotate
            // 
            this.xpButtonRotate.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonRotate.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonRotate.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonRotate.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.xpButtonRotate.ImageIndex = 7;
            this.xpButtonRotate.ImageList = this.imageListButton;
            this.xpButtonRotate.Location = new System.Drawing.Point(0, 56);
            this.xpButtonRotate.Name = "xpButtonRotate";
            this.xpButtonRotate.Pressed = false;
            this.xpButtonRotate.Size = new System.Drawing.Size(32, 23);
            this.xpButtonRotate.TabIndex = 63;
            this.toolTipInfo.SetToolTip(this.xpButtonRotate, "Rotate photo");
            this.xpButtonRotate.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonRotate.Click += new System.EventHandler(this.xpButtonRotate_Click);
            // 
            // imageButtonForward
            // 
            this.imageButtonForward.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.imageButtonForward.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.imageButtonForward.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.imageButtonForward.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
            this.imageButtonForward.ImageIndex = 6;
            this.imageButtonForward.ImageList = this.imageListButton;
            this.imageButtonForward.Location = new System.Drawing.Point(40, 120);
            this.imageButtonForward.Name = "imageButtonForward";
            this.imageButtonForward.Pressed = false;
            this.imageButtonForward.Size = new System.Drawing.Size(32, 23);
            this.imageButtonForward.TabIndex = 39;
            this.toolTipInfo.SetToolTip(this.imageButtonForward, "Next Photo");
            this.imageButtonForward.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.imageButtonForward.Click += new System.EventHandler(this.imageButtonForward_Click);
            // 
            // statusBarTools
            // 
            this.statusBarTools.Location = new System.Drawing.Point(2, 583);
            this.statusBarTools.Name = "statusBarTools";
            this.statusBarTools.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                               this.statusBarPanelToolCombo,
                                                                                               this.statusBarPanelToolDetail,
                                                                                               this.statusBarPanelTool1,
                                                                                               this.statusBarPanelToolProperty,
                                                                                               this.statusBarPanelToolEmpty,
                                                                                               this.statusBarPanelToolRotate,
                                                                                               this.statusBarPanelToolBack,
                                                                                               this.statusBarPanelToolForward,
                                                                                               this.statusBarPanelToolPhotoCount,
                                                                                               this.statusBarPanelToolPhotoSize,
                                                                                               this.statusBarPanelSpring,
                                                                                               this.statusBarPanelToolView,
                                                                                               this.statusBarPanelToolList,
                                                                                               this.statusBarPanelToolSmall,
                                                                                               this.statusBarPanelToolMedium,
                                                                                               this.statusBarPanelToolLarge});
            this.statusBarTools.ShowPanels = true;
            this.statusBarTools.Size = new System.Drawing.Size(678, 25);
            this.statusBarTools.TabIndex = 17;
            // 
            // statusBarPanelToolCombo
            // 
            this.statusBarPanelToolCombo.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolCombo.MinWidth = 140;
            this.statusBarPanelToolCombo.ToolTipText = "Photo Size";
            this.statusBarPanelToolCombo.Width = 140;
            // 
            // statusBarPanelToolDetail
            // 
            this.statusBarPanelToolDetail.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolDetail.MinWidth = ViewMedium;
            this.statusBarPanelToolDetail.Width = ViewMedium;
            // 
            // statusBarPanelTool1
            // 
            this.statusBarPanelTool1.MinWidth = 2;
            this.statusBarPanelTool1.Width = 2;
            // 
            // statusBarPanelToolProperty
            // 
            this.statusBarPanelToolProperty.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolProperty.MinWidth = 40;
            this.statusBarPanelToolProperty.Width = 40;
            // 
            // statusBarPanelToolEmpty
            // 
            this.statusBarPanelToolEmpty.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolEmpty.MinWidth = ViewSmall;
            this.statusBarPanelToolEmpty.Width = ViewSmall;
            // 
            // statusBarPanelToolRotate
            // 
            this.statusBarPanelToolRotate.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolRotate.MinWidth = 40;
            this.statusBarPanelToolRotate.Width = 40;
            // 
            // statusBarPanelToolBack
            // 
            this.statusBarPanelToolBack.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolBack.MinWidth = 40;
            this.statusBarPanelToolBack.Width = 40;
            // 
            // statusBarPanelToolForward
            // 
            this.statusBarPanelToolForward.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolForward.MinWidth = 40;
            this.statusBarPanelToolForward.Width = 40;
            // 
            // statusBarPanelToolPhotoCount
            // 
            this.statusBarPanelToolPhotoCount.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanelToolPhotoCount.Text = "0 Item(s)";
            this.statusBarPanelToolPhotoCount.ToolTipText = "Photo Counts";
            this.statusBarPanelToolPhotoCount.Width = 80;
            // 
            // statusBarPanelToolPhotoSize
            // 
            this.statusBarPanelToolPhotoSize.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanelToolPhotoSize.MinWidth = 80;
            this.statusBarPanelToolPhotoSize.Text = "0 MB";
            this.statusBarPanelToolPhotoSize.ToolTipText = "Photo File Size";
            this.statusBarPanelToolPhotoSize.Width = 80;
            // 
            // statusBarPanelSpring
            // 
            this.statusBarPanelSpring.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelSpring.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelSpring.Width = 10;
            // 
            // statusBarPanelToolView
            // 
            this.statusBarPanelToolView.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelToolView.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolView.Text = "View:";
            this.statusBarPanelToolView.Width = 42;
            // 
            // statusBarPanelToolList
            // 
            this.statusBarPanelToolList.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolList.MinWidth = 40;
            this.statusBarPanelToolList.Width = 40;
            // 
            // statusBarPanelToolSmall
            // 
            this.statusBarPanelToolSmall.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolSmall.MinWidth = 40;
            this.statusBarPanelToolSmall.Width = 40;
            // 
            // statusBarPanelToolMedium
            // 
            this.statusBarPanelToolMedium.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolMedium.MinWidth = 40;
            this.statusBarPanelToolMedium.Width = 40;
            // 
            // statusBarPanelToolLarge
            // 
            this.statusBarPanelToolLarge.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelToolLarge.MinWidth = 40;
            this.statusBarPanelToolLarge.Width = 40;
            // 
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.Add(this.splitterHorizontal);
            this.groupBoxRight.Controls.Add(this.groupBoxRightBottom);
            this.groupBoxRight.Controls.Add(this.groupBoxRightTop);
            this.groupBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRight.Location = new System.Drawing.Point(8, 200);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(656, 352);
            this.groupBoxRight.TabIndex = 18;
            this.groupBoxRight.TabStop = false;
            // 
            // splitterHorizontal
            // 
            this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterHorizontal.Location = new System.Drawing.Point(3, 156);
            this.splitterHorizontal.Name = "splitterHorizontal";
            this.splitterHorizontal.Size = new System.Drawing.Size(650, 3);
            this.splitterHorizontal.TabIndex = 5;
            this.splitterHorizontal.TabStop = false;
            this.splitterHorizontal.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterHorizontal_SplitterMoved);
            // 
            // groupBoxRightBottom
            // 
            this.groupBoxRightBottom.Controls.Add(this.photoPreview);
            this.groupBoxRightBottom.Controls.Add(this.statusBarFilename);
            this.groupBoxRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRightBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRightBottom.Location = new System.Drawing.Point(3, 156);
            this.groupBoxRightBottom.Name = "groupBoxRightBottom";
            this.groupBoxRightBottom.Size = new System.Drawing.Size(650, 193);
            this.groupBoxRightBottom.TabIndex = 4;
            this.groupBoxRightBottom.TabStop = false;
            // 
            // photoPreview
            // 
            this.photoPreview.Album = null;
            this.photoPreview.BackColor = System.Drawing.Color.Silver;
            this.photoPreview.ControlPressed = false;
            this.photoPreview.CurrentIndex = 0;
            this.photoPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.photoPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.photoPreview.Document = null;
            this.photoPreview.FitToPage = false;
            this.photoPreview.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photoPreview.Location = new System.Drawing.Point(3, 16);
            this.photoPreview.Name = "photoPreview";
            this.photoPreview.PreviewSize = ViewMedium;
            this.photoPreview.ShiftPressed = false;
            this.photoPreview.Size = new System.Drawing.Size(644, 152);
            this.photoPreview.TabIndex = 0;
            this.photoPreview.UsePreview = false;
            this.photoPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.photoPreview_MouseUp);
            this.photoPreview.MouseEnter += new System.EventHandler(this.photoPreview_MouseEnter);
            this.photoPreview.ImageIndexChanged += new BrileTor.PhotoBrowser.ImageIndexChangedHandler(this.photoPreview_ImageIndexChanged);
            this.photoPreview.SelectedImageChanged += new BrileTor.PhotoBrowser.ImageChangedHandler(this.photoPreview_SelectedImageChanged);
            this.photoPreview.ImageClicked += new BrileTor.PhotoBrowser.ImageClickedHandler(this.photoPreview_ImageClicked);
            this.photoPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.photoPreview_MouseDown);
            this.photoPreview.AfterMouseDown += new System.Windows.Forms.MouseEventHandler(this.photoPreview_AfterMouseDown);
            // 
            // groupBoxRightTop
            // 
            this.groupBoxRightTop.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxRightTop.Controls.Add(this.listViewPhotoList);
            this.groupBoxRightTop.Controls.Add(this.statusBarInfo);
            this.groupBoxRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxRightTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRightTop.Location = new System.Drawing.Point(3, 16);
            this.groupBoxRightTop.Name = "groupBoxRightTop";
            this.formSettings.SetRestoreLocation(this.groupBoxRightTop, true);
            this.groupBoxRightTop.Size = new System.Drawing.Size(650, 140);
            this.groupBoxRightTop.TabIndex = 3;
            this.groupBoxRightTop.TabStop = false;
            this.groupBoxRightTop.SizeChanged += new System.EventHandler(this.groupBoxRightTop_SizeChanged);
            // 
            // listViewPhotoList
            // 
            this.listViewPhotoList.AutoArrange = false;
            this.listViewPhotoList.BackColor = System.Drawing.Color.Silver;
            this.listViewPhotoList.CheckBoxes = true;
            this.listViewPhotoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                this.columnHeaderChangeRating,
                                                                                                this.columnHeaderName,
                                                                                                this.columnHeaderType,
                                                                                                this.columnHeaderSize,
                                                                                                this.columnHeaderCreateDate,
                                                                                                this.columnHeaderRating,
                                                                                                this.columnHeaderPath});
            this.listViewPhotoList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPhotoList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listViewPhotoList.FullRowSelect = true;
            this.listViewPhotoList.GridLines = true;
            this.listViewPhotoList.HideSelection = false;
            this.listViewPhotoList.LabelEdit = true;
            this.listViewPhotoList.Location = new System.Drawing.Point(3, 16);
            this.listViewPhotoList.Name = "listViewPhotoList";
            this.listViewPhotoList.Size = new System.Drawing.Size(644, 99);
            this.listViewPhotoList.TabIndex = 0;
            this.listViewPhotoList.View = System.Windows.Forms.View.Details;
            this.listViewPhotoList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewPhotoList_MouseDown);
            this.listViewPhotoList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewPhotoList_MouseUp);
            this.listViewPhotoList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewPhotoList_AfterLabelEdit);
            this.listViewPhotoList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewPhotoList_ItemDrag);
            this.listViewPhotoList.SelectedIndexChanged += new System.EventHandler(this.listViewPhotoList_SelectedIndexChanged);
            this.listViewPhotoList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewPhotoList_ItemCheck);
            // 
            // columnHeaderChangeRating
            // 
            this.columnHeaderChangeRating.Text = "Rating";
            this.columnHeaderChangeRating.Width = 50;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 160;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size( KB )";
            this.columnHeaderSize.Width = 80;
            // 
            // columnHeaderCreateDate
            // 
            this.columnHeaderCreateDate.Text = "Photo Taken Date";
            this.columnHeaderCreateDate.Width = 160;
            // 
            // columnHeaderRating
            // 
            this.columnHeaderRating.Text = "Stars";
            this.columnHeaderRating.Width = 100;
            // 
            // columnHeaderPath
            // 
            this.columnHeaderPath.Text = "Path";
            // 
            // statusBarInfo
            // 
            this.statusBarInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.statusBarInfo.Location = new System.Drawing.Point(3, 115);
            this.statusBarInfo.Name = "statusBarInfo";
            this.statusBarInfo.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                              this.statusBarPanelInfoLeft,
                                                                                              this.statusBarPanelInfoCenter,
                                                                                              this.statusBarPanelInfoRight});
            this.statusBarInfo.ShowPanels = true;
            this.statusBarInfo.Size = new System.Drawing.Size(644, 22);
            this.statusBarInfo.TabIndex = 2;
            // 
            // statusBarPanelInfoLeft
            // 
            this.statusBarPanelInfoLeft.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelInfoLeft.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelInfoLeft.MinWidth = 80;
            this.statusBarPanelInfoLeft.Text = "0 Items";
            this.statusBarPanelInfoLeft.ToolTipText = "Number of Items in Current Folder";
            // 
            // statusBarPanelInfoCenter
            // 
            this.statusBarPanelInfoCenter.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelInfoCenter.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelInfoCenter.Width = 328;
            // 
            // statusBarPanelInfoRight
            // 
            this.statusBarPanelInfoRight.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.statusBarPanelInfoRight.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanelInfoRight.MinWidth = 200;
            this.statusBarPanelInfoRight.Text = "0 MB";
            this.statusBarPanelInfoRight.ToolTipText = "Total Size of Files in Current Folder";
            this.statusBarPanelInfoRight.Width = 200;
            // 
            // PhotoCalendar
            // 
            this.PhotoCalendar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PhotoCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhotoCalendar.EndDate = new System.DateTime(2004, 8, 16, 21, 36, 37, ViewLarge);
            this.PhotoCalendar.Location = new System.Drawing.Point(3, 16);
            this.PhotoCalendar.Name = "PhotoCalendar";
            this.PhotoCalendar.Size = new System.Drawing.Size(178, 397);
            this.PhotoCalendar.StartDate = new System.DateTime(2004, 8, 16, 21, 36, 37, ViewLarge);
            this.PhotoCalendar.TabIndex = 0;
            this.PhotoCalendar.OnCellDoubleClicked += new BrileTor.PhotoCalendar.PhotoCalendar.CellDoubleDelegate(this.PhotoCalendar_OnCellDoubleClicked);
            // 
            // groupBoxPhotoCalendar
            // 
            this.groupBoxPhotoCalendar.Controls.Add(this.PhotoCalendar);
            this.groupBoxPhotoCalendar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPhotoCalendar.Location = new System.Drawing.Point(544, -80);
            this.groupBoxPhotoCalendar.Name = "groupBoxPhotoCalendar";
            this.groupBoxPhotoCalendar.Size = new System.Drawing.Size(184, 416);
            this.groupBoxPhotoCalendar.TabIndex = 42;
            this.groupBoxPhotoCalendar.TabStop = false;
            // 
            // progressBarSearch
            // 
            this.progressBarSearch.Location = new System.Drawing.Point(184, 704);
            this.progressBarSearch.Name = "progressBarSearch";
            this.progressBarSearch.Size = new System.Drawing.Size(152, 23);
            this.progressBarSearch.TabIndex = 53;
            // 
            // tabControlContact
            // 
            this.tabControlContact.Controls.Add(this.tabPageGroup);
            this.tabControlContact.Controls.Add(this.tabPageCompany);
            this.tabControlContact.Controls.Add(this.tabPageHome);
            this.tabControlContact.Controls.Add(this.tabPagePersonal);
            this.tabControlContact.Controls.Add(this.tabPageAllContacts);
            this.tabControlContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlContact.Location = new System.Drawing.Point(3, 16);
            this.tabControlContact.Name = "tabControlContact";
            this.tabControlContact.SelectedIndex = 0;
            this.tabControlContact.Size = new System.Drawing.Size(570, 437);
            this.tabControlContact.TabIndex = 7;

            // 
            // tabPageGroup
            // 
            this.tabPageGroup.Controls.Add(this.xpButtonGroupNewContact);
            this.tabPageGroup.Controls.Add(this.xpButtonGroupRemove);
            this.tabPageGroup.Controls.Add(this.xpButtonGroupProperties);
            this.tabPageGroup.Controls.Add(this.xpButtonGroupSelectMember);
            this.tabPageGroup.Controls.Add(this.glacialListGroupMember);
            this.tabPageGroup.Controls.Add(this.label2);
            this.tabPageGroup.Controls.Add(this.labelGroupTips);
            this.tabPageGroup.Controls.Add(this.labelNumberOfMembers);
            this.tabPageGroup.Controls.Add(this.textBoxGroupName);
            this.tabPageGroup.Controls.Add(this.labelGroupName);
            this.tabPageGroup.Controls.Add(this.headerControlGroup);
            this.tabPageGroup.Controls.Add(this.labelGroupPanel);
            this.tabPageGroup.Controls.Add(this.pictureBoxGroup);
            this.tabPageGroup.Location = new System.Drawing.Point(4, 22);
            this.tabPageGroup.Name = "tabPageGroup";
            this.tabPageGroup.Size = new System.Drawing.Size(562, 411);
            this.tabPageGroup.TabIndex = 3;
            this.tabPageGroup.Text = "Group";
            // 
            // xpButtonGroupNewContact
            // 
            this.xpButtonGroupNewContact.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupNewContact.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupNewContact.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupNewContact.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Embossed;
            this.xpButtonGroupNewContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupNewContact.ImageIndex = 29;
            this.xpButtonGroupNewContact.ImageList = this.imageListIcons;
            this.xpButtonGroupNewContact.Location = new System.Drawing.Point(456, 248);
            this.xpButtonGroupNewContact.Name = "xpButtonGroupNewContact";
            this.xpButtonGroupNewContact.Pressed = false;
            this.xpButtonGroupNewContact.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupNewContact.TabIndex = 46;
            this.xpButtonGroupNewContact.Text = "New Contact";
            this.xpButtonGroupNewContact.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonGroupNewContact.Click += new System.EventHandler(this.xpButtonGroupNewContact_Click);
            // 
            // xpButtonGroupRemove
            // 
            this.xpButtonGroupRemove.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupRemove.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupRemove.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupRemove.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Embossed;
            this.xpButtonGroupRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupRemove.ImageIndex = 30;
            this.xpButtonGroupRemove.ImageList = this.imageListIcons;
            this.xpButtonGroupRemove.Location = new System.Drawing.Point(456, 288);
            this.xpButtonGroupRemove.Name = "xpButtonGroupRemove";
            this.xpButtonGroupRemove.Pressed = false;
            this.xpButtonGroupRemove.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupRemove.TabIndex = 45;
            this.xpButtonGroupRemove.Text = "Remove";
            this.xpButtonGroupRemove.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonGroupRemove.Click += new System.EventHandler(this.xpButtonGroupRemove_Click);
            // 
            // xpButtonGroupProperties
            // 
            this.xpButtonGroupProperties.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupProperties.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupProperties.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupProperties.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Embossed;
            this.xpButtonGroupProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupProperties.ImageIndex = 36;
            this.xpButtonGroupProperties.ImageList = this.imageListIcons;
            this.xpButtonGroupProperties.Location = new System.Drawing.Point(456, 328);
            this.xpButtonGroupProperties.Name = "xpButtonGroupProperties";
            this.xpButtonGroupProperties.Pressed = false;
            this.xpButtonGroupProperties.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupProperties.TabIndex = 44;
            this.xpButtonGroupProperties.Text = "Properties";
            this.xpButtonGroupProperties.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonGroupProperties.Click += new System.EventHandler(this.xpButtonGroupProperties_Click);
            // 
            // xpButtonGroupSelectMember
            // 
            this.xpButtonGroupSelectMember.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonGroupSelectMember.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonGroupSelectMember.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonGroupSelectMember.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Embossed;
            this.xpButtonGroupSelectMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonGroupSelectMember.ImageIndex = 53;
            this.xpButtonGroupSelectMember.ImageList = this.imageListIcons;
            this.xpButtonGroupSelectMember.Location = new System.Drawing.Point(456, 208);
            this.xpButtonGroupSelectMember.Name = "xpButtonGroupSelectMember";
            this.xpButtonGroupSelectMember.Pressed = false;
            this.xpButtonGroupSelectMember.Size = new System.Drawing.Size(104, 25);
            this.xpButtonGroupSelectMember.TabIndex = 42;
            this.xpButtonGroupSelectMember.Text = "Select Members";
            this.xpButtonGroupSelectMember.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
            this.xpButtonGroupSelectMember.Click += new System.EventHandler(this.xpButtonGroupSelectMember_Click);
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
            glColumnType.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumnType.CheckBoxes = false;
            glColumnType.ImageIndex = -1;
            glColumnType.Name = "ColumnType";
            glColumnType.NumericSort = false;
            glColumnType.Text = "";
            glColumnType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnType.Width = 20;
            glColumnName.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            glColumnName.CheckBoxes = false;
            glColumnName.ImageIndex = -1;
            glColumnName.Name = "ColumnName";
            glColumnName.NumericSort = false;
            glColumnName.Text = "Name";
            glColumnName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnName.Width = 160;
            glColumnAddress.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.TextBox;
            glColumnAddress.CheckBoxes = false;
            glColumnAddress.ImageIndex = -1;
            glColumnAddress.Name = "ColumnAddress";
            glColumnAddress.NumericSort = false;
            glColumnAddress.Text = "Address";
            glColumnAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumnAddress.Width = 224;
            this.glacialListGroupMember.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
                                                                                                       glColumnType,
                                                                                                       glColumnName,
                                                                                                       glColumnAddress});
            this.glacialListGroupMember.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListGroupMember.FullRowSelect = true;
            this.glacialListGroupMember.GridColor = System.Drawing.Color.LightGray;
            this.glacialListGroupMember.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListGroupMember.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialListGroupMember.GridTypes = GlacialComponents.Controls.GLGridTypes.gridNormal;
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
            this.glacialListGroupMember.RowClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.glacialListGroupMember_RowClickedEvent);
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
            this.labelGroupTips.Text = "You can add to a group in three ways: select some one from your contact book, sel" +
                "ect a group from your contact book, or add a new contact";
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
            this.headerControlGroup.Size = new System.Drawing.Size(600, 23);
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
            this.pictureBoxGroup.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGroup.Image")));
            this.pictureBoxGroup.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxGroup.Name = "pictureBoxGroup";
            this.pictureBoxGroup.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxGroup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxGroup.TabIndex = 29;
            this.pictureBoxGroup.TabStop = false;
            // 
            // tabPageCompany
            // 
            this.tabPageCompany.Controls.Add(this.textBoxCompanyPager);
            this.tabPageCompany.Controls.Add(this.label25);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyFax);
            this.tabPageCompany.Controls.Add(this.label26);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyMobilePhone);
            this.tabPageCompany.Controls.Add(this.label27);
            this.tabPageCompany.Controls.Add(this.label24);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyPhone);
            this.tabPageCompany.Controls.Add(this.label3);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyDepartement);
            this.tabPageCompany.Controls.Add(this.label16);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyJobTitle);
            this.tabPageCompany.Controls.Add(this.label17);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyCountry);
            this.tabPageCompany.Controls.Add(this.label18);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyPostalCode);
            this.tabPageCompany.Controls.Add(this.label19);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyState);
            this.tabPageCompany.Controls.Add(this.label20);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyCity);
            this.tabPageCompany.Controls.Add(this.label21);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyAddress);
            this.tabPageCompany.Controls.Add(this.label22);
            this.tabPageCompany.Controls.Add(this.textBoxCompanyName);
            this.tabPageCompany.Controls.Add(this.label23);
            this.tabPageCompany.Controls.Add(this.headerControlCompany);
            this.tabPageCompany.Controls.Add(this.labelCompanyPanel);
            this.tabPageCompany.Controls.Add(this.pictureBoxCompany);
            this.tabPageCompany.Location = new System.Drawing.Point(4, 22);
            this.tabPageCompany.Name = "tabPageCompany";
            this.tabPageCompany.Size = new System.Drawing.Size(562, 411);
            this.tabPageCompany.TabIndex = 1;
            this.tabPageCompany.Text = "Business";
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
            this.label23.Size = new System.Drawing.Size(64, 198);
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
            this.headerControlCompany.Size = new System.Drawing.Size(600, 23);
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
            this.pictureBoxCompany.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCompany.Image")));
            this.pictureBoxCompany.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxCompany.Name = "pictureBoxCompany";
            this.pictureBoxCompany.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxCompany.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCompany.TabIndex = 29;
            this.pictureBoxCompany.TabStop = false;
        }
	}
}
