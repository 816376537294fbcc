using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationConfiguration;
using BrileTor.ExtendedMenus;
using BrileTor.GraphicObjects;
using BrileTor.GraphicTools;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoAlbumViewer
{
	public class ZenteTixView : System.Windows.Forms.Form
	{
        private IContainer components;
        private PhotoAlbumForm mainWin;
        private float m_ZoomFactor;
        private BrileTor.PhotoAlbumViewer.PhotoAlbumViewer panelPhotoViewer;
        private int m_ViewId;
        protected PointF m_PreviousPoint;
        private ContextMenu contextMenuOps;
        private MenuItem menuItemSelect;
        private MenuItem menuItemDeselectAll;
        private MenuItem menuItemCopy;
        private MenuItem menuItemPaste;
        private MenuItem menuItemDelete;
        private MenuItem menuItemMoveResize;
        private MenuItem menuItemRotate;
        private MenuItem menuItemProperties;

        private MenuItem menuItemFit;
        private MenuItem menuItemZoomIn;
        private MenuItem menuItemZoomOut;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        protected BrileTor.GraphicTools.GraphicTools m_GraphicTools;
   		private PointF		m_RightClickPoint;
        private ImageList imageListIcons;
        private MenuItem menuItemGrouping;
        private MenuItem menuItemUngrouping;
        private MenuItem menuItem6;
        private MenuItem menuItemSelectAll;
        private OfficeMenus officeMenus1;

        /// <summary>
        /// A view of the document in the main window, showing its current page. The caller adds
        /// it to the document's ViewList.
        /// </summary>
        public ZenteTixView(ZenteTixDoc document, PhotoAlbumForm mainWindow)
        {
            InitializeComponent();
            mainWin = mainWindow;
            m_ZoomFactor = 1;
            MdiParent = mainWindow;
            panelPhotoViewer.mParent = this;
            panelPhotoViewer.Document = document;
            this.Activated += new EventHandler(MdiChildActivated);
            panelPhotoViewer.ContextMenu = contextMenuOps;
        }

        public PhotoAlbumForm mParent
        {
            get
            {
                lock (this)
                {
                    return mainWin;
                }
            }
        }
        public Rectangle SelectionRectangle
        {
            get
            {
                lock (this) return panelPhotoViewer.SelectionRectangle;
            }
            set
            {
                lock (this) panelPhotoViewer.SelectionRectangle = value;
            }
        }
        public void SetWindowText()
        {
            Text = panelPhotoViewer.Document.FileName + ": Page " + panelPhotoViewer.Document.CurrentPageNumber.ToString() + ":" + m_ViewId.ToString();
        }
        public void ClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Application.Exit (a dialog's licence refusal) raises this on a view already disposed
            // with the window, which can own no question.
            if (!IsDisposed && panelPhotoViewer.Document.isDirty && panelPhotoViewer.Document.ViewList.Count == 1)
            {
                FileSaveMessageBox fileSaveUI = new FileSaveMessageBox();
                DialogResult result = fileSaveUI.ShowDialog(this);

                if (result == DialogResult.Yes)
                {
                    mainWin.SaveAs();
                    // The save runs on a worker that calls back to this thread; it is let end
                    // (its end clears isDirty) before the close goes on to dispose the document.
                    // A save that did not happen keeps the window and its changes.
                    while (mainWin.bSavedAs)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                    e.Cancel = panelPhotoViewer.Document.isDirty;
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (result == DialogResult.No)
                {
                    panelPhotoViewer.Document.ViewList.Remove(this);

                }
            }
            else
            {
                panelPhotoViewer.Document.ViewList.Remove(this);
            }

            mainWin.Preview_AddImages(null);
        }

        public void ClosedHandler(object sender, EventArgs e)
        {
            if (mainWin.MdiChildren.Length == 1)
            {
                mainWin.Menu_DisableMainMenu();
                mainWin.ClearListViewBox();
            }
        }

        public ZenteTixDoc GetDocument()
        {
            return panelPhotoViewer.Document;
        }

        private void MdiChildActivated(Object sender, EventArgs e)
        {
            mainWin.CurrentDocumentId = mainWin.GetDocumentId(Document);
        }

        private void OnFormSizeChanged(object sender, System.EventArgs e)
        {

        }
        
        public ZenteTixDoc Document
        {
            get { return panelPhotoViewer.Document; }
            set { panelPhotoViewer.Document = value; }
        }

        public float ZoomFactor
        {
            get { lock (this) return m_ZoomFactor; }
            set { lock (this) m_ZoomFactor = value; }
        }
        public DisplayMode DisplayMode
        {
            set { lock (this) panelPhotoViewer.DisplayMode = value; }
        }

        public float Rotation
        {
            get { lock (this) return panelPhotoViewer.Rotation; }
            set { lock (this) panelPhotoViewer.Rotation = value; } 
        }

        public float GridSize
        {
            get { lock (this) return panelPhotoViewer.GridSize; }
            set { lock (this) panelPhotoViewer.GridSize = value; }
        }
        public bool ShowGrid
        {
            get { lock (this) return panelPhotoViewer.ShowGrid; }
            set { lock (this) panelPhotoViewer.ShowGrid = value; }
        }

        public int ViewId
        {
            get { lock (this) return m_ViewId; }
            set { lock (this) m_ViewId = value; }
        }

        public DrawingTool DrawingTool
        {
            get { lock (this) return panelPhotoViewer.DrawingTool; }
            set { lock (this) panelPhotoViewer.DrawingTool = value; }
        }

        public void SetCropTool(bool bSet)
        {
            panelPhotoViewer.SetCropTool(bSet);
        }

        public void StartAnimation(object sender, EventArgs e)
        {
            panelPhotoViewer.StartAnimation(sender, e);
        }

        public void StopAnimation(object sender, EventArgs e)
        {
            panelPhotoViewer.StopAnimation(sender, e);
        }

        public void SetMainStatusCoordinate(String coordinate)
        {
            mainWin.SetStatusBarCoord(coordinate);
        }

		public void ShowContextMenu(PointF clickPt)
		{
			m_RightClickPoint = clickPt;
		}

		public void ToolSelectAll()
		{
			panelPhotoViewer.SelectAll();
		}
		
		public void ToolDeselectAll()
		{
			panelPhotoViewer.DeselectAll();
			mParent.SetToolbarTools();
		}

		private void ContextMenuItemHandler(object sender, EventArgs e)
		{
			try
			{
				MenuItem menuItem = (MenuItem)sender;
				if (menuItem == menuItemCopy)
				{
					mParent.EditCopy();
				}
				else if (menuItem == menuItemDelete)
				{
					mParent.EditDelete();
				}
				else if (menuItem == menuItemDeselectAll)
				{
					ToolDeselectAll();
				}
				else if (menuItem == menuItemSelectAll)
				{
					ToolSelectAll();
				}
				else if (menuItem == menuItemMoveResize)
				{
					panelPhotoViewer.MoveObject();
				}
				else if (menuItem == menuItemRotate)
				{
					panelPhotoViewer.RotateObject();
				}
				else if (menuItem == menuItemPaste)
				{
					mParent.EditPaste();
				} 
				else if (menuItem == menuItemGrouping)
				{
					mParent.EditGrouping();
				}
				else if (menuItem == menuItemUngrouping)
				{
					mParent.EditUngrouping();
				}
				else if (menuItem == menuItemProperties)
				{
					this.menuItemProperties_Click(sender, e);
				}
				else if (menuItem == menuItemSelect)
				{
					this.menuItemSelect_Click(sender, e);
				}
				else if (menuItem == menuItemFit)
				{
					mParent.ViewFit();
				}
				else if (menuItem == menuItemZoomIn)
				{
					mParent.OnZoomIn();
				}
				else if (menuItem == menuItemZoomOut)
				{
					mParent.OnZoomOut();
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.ToString());
			}
		}

		private void menuItemSelect_Click(object sender, EventArgs e)
		{
			mParent.ToolSelect(true);
			panelPhotoViewer.SelectObject(m_RightClickPoint);
		}

		private void menuItemDeselectAll_Click(object sender, EventArgs e)
		{
			panelPhotoViewer.DeselectAll();
			mParent.SetToolbarTools();
		}

		private void menuItemProperties_Click(object sender, EventArgs e)
		{
			panelPhotoViewer.ShowObjectProperties();
		}

        public ApplicationSettings AppSettings()
        {
            return mainWin.AppSettings;
        }

        private void ZenteTixView_Load(object sender, EventArgs e)
        {                
            //
            // Set up context menu images for the images
            //
            officeMenus1.AddPicture(this.menuItemSelect, 0);
            officeMenus1.AddPicture(this.menuItemCopy, 1);
            officeMenus1.AddPicture(this.menuItemPaste, 2);
            officeMenus1.AddPicture(this.menuItemDelete, 3);
            officeMenus1.AddPicture(this.menuItemProperties, 4);

            officeMenus1.AddPicture(this.menuItemZoomIn, 5);
            officeMenus1.AddPicture(this.menuItemZoomOut, 6);
            officeMenus1.AddPicture(this.menuItemRotate, 7);
            officeMenus1.AddPicture(this.menuItemMoveResize, 8);
            officeMenus1.AddPicture(this.menuItemGrouping, 9);

            officeMenus1.AddPicture(this.menuItemUngrouping, 10);
            //
            // Start up the Office menus manager
            //
            officeMenus1.Start(this);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta != 0)
            {
                if (e.Delta < 0)
                {
                    mParent.OnZoomIn();
                }
                else
                {
                    mParent.OnZoomOut();
                }
            }
        }

        private void ChangeMenuItemState(bool bEnable)
        {
            menuItemDelete.Enabled = bEnable;
            menuItemDeselectAll.Enabled = bEnable;
            menuItemCopy.Enabled = bEnable;
            menuItemMoveResize.Enabled = bEnable;
            menuItemRotate.Enabled = bEnable;
            menuItemProperties.Enabled = bEnable;
        }

        private void contextMenuOps_Popup(object sender, EventArgs e)
        {
            GraphicPage page = Document.GetCurrentPage();
            if (page.HasActiveLayer())
            {
                menuItemSelect.Enabled = true;
                if (page.SelectedObjectsCount > 0) 
                {
                    ChangeMenuItemState(true);
                }
                else
                {
                    ChangeMenuItemState(false);
                } // end if

                if (page.SelectedObjectsCount > 1)
                {
                    menuItemGrouping.Enabled = true;
                }
                else
                {
                    menuItemGrouping.Enabled = false;
                }

                menuItemUngrouping.Enabled = page.HasSelectedGroup();                

                menuItemPaste.Enabled = mainWin.PasteAvailable;
            }
            else
            {
                menuItemSelect.Enabled = false;
                ChangeMenuItemState(false);
                menuItemGrouping.Enabled = false;
                menuItemUngrouping.Enabled = false;
                menuItemPaste.Enabled = false;
            } // end if
        }

        protected override void Dispose(bool disposing)
        {
            ZenteTixDoc doc = panelPhotoViewer.Document;
            if (doc.ViewList.Count == 0)
            {
                doc.Dispose();
            }
            panelPhotoViewer.Dispose();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
 #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZenteTixView));
            this.panelPhotoViewer = new BrileTor.PhotoAlbumViewer.PhotoAlbumViewer();
            this.contextMenuOps = new System.Windows.Forms.ContextMenu();
            this.menuItemFit = new System.Windows.Forms.MenuItem();
            this.menuItemZoomIn = new System.Windows.Forms.MenuItem();
            this.menuItemZoomOut = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemSelect = new System.Windows.Forms.MenuItem();
            this.menuItemSelectAll = new System.Windows.Forms.MenuItem();
            this.menuItemDeselectAll = new System.Windows.Forms.MenuItem();
            this.menuItemMoveResize = new System.Windows.Forms.MenuItem();
            this.menuItemRotate = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemCopy = new System.Windows.Forms.MenuItem();
            this.menuItemPaste = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemGrouping = new System.Windows.Forms.MenuItem();
            this.menuItemUngrouping = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItemProperties = new System.Windows.Forms.MenuItem();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.officeMenus1 = new BrileTor.ExtendedMenus.OfficeMenus(this.components);
            this.SuspendLayout();
            // 
            // panelPhotoViewer
            // 
            this.panelPhotoViewer.AutoScroll = true;
            this.panelPhotoViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPhotoViewer.Document = null;
            this.panelPhotoViewer.DrawingTool = BrileTor.GraphicTools.DrawingTool.None;
            this.panelPhotoViewer.Location = new System.Drawing.Point(0, 0);
            this.panelPhotoViewer.MouseMode = BrileTor.GraphicObjects.MOUSE_MODE.SELECT;
            this.panelPhotoViewer.mParent = null;
            this.panelPhotoViewer.Name = "panelPhotoViewer";
            this.panelPhotoViewer.ObjectSelected = false;
            this.panelPhotoViewer.Rotation = 0F;
            this.panelPhotoViewer.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.panelPhotoViewer.ShowGrid = false;
            this.panelPhotoViewer.Size = new System.Drawing.Size(696, 446);
            this.panelPhotoViewer.TabIndex = 2;
            // 
            // contextMenuOps
            // 
            this.contextMenuOps.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFit,
            this.menuItemZoomIn,
            this.menuItemZoomOut,
            this.menuItem3,
            this.menuItemSelect,
            this.menuItemSelectAll,
            this.menuItemDeselectAll,
            this.menuItemMoveResize,
            this.menuItemRotate,
            this.menuItem1,
            this.menuItemCopy,
            this.menuItemPaste,
            this.menuItemDelete,
            this.menuItem2,
            this.menuItemGrouping,
            this.menuItemUngrouping,
            this.menuItem6,
            this.menuItemProperties});
            this.contextMenuOps.Popup += new System.EventHandler(this.contextMenuOps_Popup);
            // 
            // menuItemFit
            // 
            this.menuItemFit.Index = 0;
            this.menuItemFit.Text = "Fit";
            this.menuItemFit.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemZoomIn
            // 
            this.menuItemZoomIn.Index = 1;
            this.menuItemZoomIn.Text = "Zoom In";
            this.menuItemZoomIn.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemZoomOut
            // 
            this.menuItemZoomOut.Index = 2;
            this.menuItemZoomOut.Text = "Zoom Out";
            this.menuItemZoomOut.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 3;
            this.menuItem3.Text = "-";
            // 
            // menuItemSelect
            // 
            this.menuItemSelect.Index = 4;
            this.menuItemSelect.Text = "Select";
            this.menuItemSelect.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemSelectAll
            // 
            this.menuItemSelectAll.Index = 5;
            this.menuItemSelectAll.Text = "Select All";
            this.menuItemSelectAll.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemDeselectAll
            // 
            this.menuItemDeselectAll.Index = 6;
            this.menuItemDeselectAll.Text = "Deselect All";
            this.menuItemDeselectAll.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemMoveResize
            // 
            this.menuItemMoveResize.Index = 7;
            this.menuItemMoveResize.Text = "Move / Resize";
            this.menuItemMoveResize.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemRotate
            // 
            this.menuItemRotate.Index = 8;
            this.menuItemRotate.Text = "Rotate";
            this.menuItemRotate.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 9;
            this.menuItem1.Text = "-";
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Index = 10;
            this.menuItemCopy.Text = "Copy";
            this.menuItemCopy.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Index = 11;
            this.menuItemPaste.Text = "Paste";
            this.menuItemPaste.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Index = 12;
            this.menuItemDelete.Text = "Delete";
            this.menuItemDelete.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 13;
            this.menuItem2.Text = "-";
            // 
            // menuItemGrouping
            // 
            this.menuItemGrouping.Index = 14;
            this.menuItemGrouping.Text = "Grouping Selected";
            this.menuItemGrouping.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItemUngrouping
            // 
            this.menuItemUngrouping.Index = 15;
            this.menuItemUngrouping.Text = "Ungrouping";
            this.menuItemUngrouping.Click += new System.EventHandler(this.ContextMenuItemHandler);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 16;
            this.menuItem6.Text = "-";
            // 
            // menuItemProperties
            // 
            this.menuItemProperties.Index = 17;
            this.menuItemProperties.Text = "Properties...";
            this.menuItemProperties.Click += new System.EventHandler(this.menuItemProperties_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // officeMenus1
            // 
            this.officeMenus1.ImageList = null;
            // 
            // ZenteTixView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 446);
            this.ContextMenu = this.contextMenuOps;
            this.Controls.Add(this.panelPhotoViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ZenteTixView";
            this.ShowInTaskbar = false;
            this.Text = "ZenteTixDoc";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ClosingHandler);
            this.SizeChanged += new System.EventHandler(this.OnFormSizeChanged);
            this.Load += new System.EventHandler(this.ZenteTixView_Load);
            this.Closed += new System.EventHandler(this.ClosedHandler);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
