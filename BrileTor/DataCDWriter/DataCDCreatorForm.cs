/*
 * Builds a list of files and folders, shows their total size against the disc capacity, and then
 * either burns them to CD through the IMAPI wrapper or copies them into a chosen folder. The
 * constructor picks the mode: on Windows XP or later with a working disc master it subscribes to
 * the burn events, and otherwise it switches to copy mode with a fixed capacity. Adding an item
 * either sizes a file at once or starts a background DirectoryBrowser, whose end handlers list the
 * folder and add its size to fileSize; SetDiscSpace then redraws the used and capacity displays. A
 * burn checks the media, writes a serialized map from source paths to disc paths, adds that map
 * and the listed items to a DataCDCreator, and runs CreateCD asynchronously, while burnInProgress
 * and cancel drive the Burn button and IMAPI's cancel query. Most disc-master events that arrive
 * off the UI thread are re-posted to it with BeginInvoke.
 */
#region Namespace

using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework.AsyncUtils;
using BrileTor.ExtendedInterface;
using BrileTor.SystemFramework;

#endregion Namespace

namespace BrileTor.DataCDWriter {  
	/// <summary>
	/// Each list item carries its full source path in Tag, and every sizing, copying, hashing and
	/// burning method reads the path back from there rather than from the displayed text.
	/// </summary>
	public class DataCDCreatorForm : System.Windows.Forms.Form {
        #region Controls
        private System.Windows.Forms.StatusBar sbrMain;
        private System.Windows.Forms.Label lblRecorder;
        private System.Windows.Forms.ComboBox cboRecorder;
        private System.Windows.Forms.CheckBox chkEjectWhenComplete;
        private System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.ListView listViewFiles;
        private BrileTor.ExtendedInterface.XPButton xpButtonAddFiles;
        private BrileTor.ExtendedInterface.XPButton xpButtonBurn;
        private BrileTor.ExtendedInterface.XPButton xpButtonDelete;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderType;
		private System.Windows.Forms.ColumnHeader columnHeaderSize;
		private System.Windows.Forms.ColumnHeader columnHeaderModified;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTotalSpaceUsed;
        private System.Windows.Forms.Label label3;
        private BrileTor.ExtendedInterface.XPButton xpButtonDone;
        private System.ComponentModel.IContainer components;        
		/// <summary>
		/// The background folder walker for the search in progress; each search replaces it, and
		/// the end handlers set it back to null.
		/// </summary>
		private DirectoryBrowser m_DirBrowser = null;
        private System.Windows.Forms.ProgressBar progressBar;
        private StatusBarPanel spStatus;
        private StatusBarPanel spProgress;
        private StatusBarPanel spSpaceUsed;
        private StatusBarPanel spTotalSpace;
        private System.Windows.Forms.Label labelTotalSpaceAvailable;
        private BrileTor.ExtendedInterface.SpaceTrackBar trackBarSpace;
        private System.Windows.Forms.CheckBox checkBoxSimulate;
        private BrileTor.ExtendedInterface.XPButton xpButtonHelp;
        #endregion Controls

        /// <summary>
        /// Running total in kilobytes of everything listed. folderSize accumulates only for the
        /// folder currently being searched.
        /// </summary>
        float fileSize = 0f;
        float folderSize = 0f;
        /// <summary>
        /// Capacity in kilobytes: either the fixed copy-mode value or, in burn mode, the figure
        /// derived from the selected recorder's Joliet data blocks. SetDiscSpace compares fileSize
        /// against it.
        /// </summary>
        float discSize = 0f;

        /// <summary>
        /// Selects burn mode (true) or copy mode (false). It is settled in the constructor and read
        /// by Dispose, OnClosing, btnBurn_Click and the Load handler.
        /// </summary>
        bool bWinXP = false;

        /// <summary>
        /// Created by GetRecorders and null until then; if its constructor throws, it stays null
        /// and the form falls back to copy mode.
        /// </summary>
        vbAccelerator.Components.ImapiWrapper.DiscMaster discMaster = null;
        /// <summary>
        /// Supplies the block size and block count used for the capacity, and is handed to
        /// DataCDCreator for each burn.
        /// </summary>
        vbAccelerator.Components.ImapiWrapper.JolietDiscMaster jolietDiscMaster = null;
        /// <summary>
        /// The answer returned to IMAPI's QueryCancel poll; it is set only while a burn runs.
        /// </summary>
        bool cancel = false;
        /// <summary>
        /// True from the moment CreateCD is started until createCD_Complete runs on the UI thread.
        /// While true, closing is refused and the Burn button acts as Cancel.
        /// </summary>
        bool burnInProgress = false;
        /// <summary>
        /// Path of the serialized path map that is burned alongside the listed items; it is
        /// assigned only in burn mode.
        /// </summary>
        string hashFileName;

        /// <summary>
        /// A new creator is built for every burn so that items from an earlier burn are not carried
        /// over.
        /// </summary>
        private DataCDCreator creator = null;
        /// <summary>
        /// Kept in a field because EndInvoke must be called on the same delegate instance that
        /// started CreateCD.
        /// </summary>
        private CreateCDDelegate createCDHandler = null;
        /// <summary>
        /// Set by the Add button to the path the user picked, for both files and folders.
        /// </summary>
        private string currentPath;

		/// <summary>
		/// The order matters: the controls must exist before the mode is detected, and GetRecorders
		/// may downgrade to copy mode before any disc-master event is hooked.
		/// </summary>
		public DataCDCreatorForm() {
			InitializeComponent();
            
            // Unhandled exceptions on the UI thread are routed to application_ThreadException,
            // which reports them and closes the form.
            Application.ThreadException += new ThreadExceptionEventHandler(this.application_ThreadException);
            // Windows XP reports version 5.1, so bWinXP is true on XP and later. Anything earlier
            // falls back to copying into a folder instead of burning.
            if (Environment.OSVersion.Version.Major < 5 || (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor < 1)) {
                this.bWinXP = false;
            }
            else {
                this.bWinXP = true;
            }

            // Ensure the progress bar is placed correctly
            this.progressBar.Parent = this.sbrMain;
            // The bar is parented to the status bar and starts where spStatus ends, so it sits
            // over the spProgress panel.
            this.progressBar.Location = new Point(this.spStatus.Width, 0);
            // The width is matched to the spProgress panel so the bar fills that slot of the
            // status bar exactly.
            this.progressBar.Width = this.spProgress.Width;
            // Hidden until a copy, hash generation or burn sets its range and shows it.
            this.progressBar.Visible = false;
            // Stays disabled until listViewFiles_SelectedIndexChanged sees exactly one selected
            // item.
            this.xpButtonDelete.Enabled = false;

            if (bWinXP) {
                // Fills the recorder list; selecting the first entry there also computes discSize
                // through cboRecorder_SelectedIndexChanged.
                GetRecorders();
                // Without a disc master the form falls back to copying into a folder.
                this.bWinXP = (this.discMaster != null);
            }
            if (bWinXP) {
                // The events are hooked only in burn mode, because discMaster is null or unusable
                // otherwise.
                this.discMaster.AddProgress += new vbAccelerator.Components.ImapiWrapper.ProgressEventHandler(this.discMaster_AddProgress);
                this.discMaster.BlockProgress += new vbAccelerator.Components.ImapiWrapper.ProgressEventHandler(this.discMaster_BlockProgress);
                this.discMaster.BurnComplete += new vbAccelerator.Components.ImapiWrapper.CompletionStatusEventHandler(this.discMaster_BurnComplete);
                this.discMaster.ClosingDisc += new vbAccelerator.Components.ImapiWrapper.EstimatedTimeOperationEventHandler(this.discMaster_ClosingDisc);
                this.discMaster.EraseComplete += new vbAccelerator.Components.ImapiWrapper.CompletionStatusEventHandler(this.discMaster_EraseComplete);
                this.discMaster.PnPActivity += new System.EventHandler(this.discMaster_PnPActivity);
                this.discMaster.PreparingBurn += new vbAccelerator.Components.ImapiWrapper.EstimatedTimeOperationEventHandler(this.discMaster_PreparingBurn);
                this.discMaster.QueryCancel += new vbAccelerator.Components.ImapiWrapper.QueryCancelEventHandler(this.discMaster_QueryCancel);
                this.discMaster.TrackProgress += new vbAccelerator.Components.ImapiWrapper.ProgressEventHandler(this.discMaster_TrackProgress);

                // Hidden in burn mode, so its checked state is never read by btnBurn_Click.
                this.checkBoxSimulate.Visible = false;

                // The hash file path is set only in burn mode. The Closed handler deletes this
                // file.
                this.hashFileName = System.IO.Path.Combine(Application.StartupPath, @"Temp\Hashtable\CDHashtable.data");
            }
            else {
                // In copy mode the recorder options have no effect, so they are disabled, and the
                // Burn button becomes Save because btnBurn_Click copies into a folder instead.
                this.cboRecorder.Enabled = false;
                this.xpButtonBurn.Text = "Save";
                this.chkEjectWhenComplete.Enabled = false;
                this.chkOverwrite.Enabled = false;

                // The capacity is in kilobytes, the same unit as fileSize, because SetDiscSpace
                // compares the two directly.
                this.discSize = 720000.0F;
                // Paints the fixed capacity straight away; in burn mode the capacity arrives only
                // when a recorder is selected.
                SetDiscSpace();
            }
        }

		/// <summary>
		/// Releases the designer components and, in burn mode, the Joliet and disc master objects.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}

                if (bWinXP) {
                    jolietDiscMaster.Dispose();
                    discMaster.Dispose();
                }
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The event wiring here connects the buttons, list, combo box and form
		/// events to the handlers below. The track bar's initial range is replaced by SetDiscSpace
		/// once a capacity is known.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataCDCreatorForm));
            this.sbrMain = new System.Windows.Forms.StatusBar();
            this.spStatus = new System.Windows.Forms.StatusBarPanel();
            this.spProgress = new System.Windows.Forms.StatusBarPanel();
            this.spSpaceUsed = new System.Windows.Forms.StatusBarPanel();
            this.spTotalSpace = new System.Windows.Forms.StatusBarPanel();
            this.lblRecorder = new System.Windows.Forms.Label();
            this.cboRecorder = new System.Windows.Forms.ComboBox();
            this.chkEjectWhenComplete = new System.Windows.Forms.CheckBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModified = new System.Windows.Forms.ColumnHeader();
            this.xpButtonAddFiles = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonBurn = new BrileTor.ExtendedInterface.XPButton();
            this.xpButtonDelete = new BrileTor.ExtendedInterface.XPButton();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTotalSpaceUsed = new System.Windows.Forms.Label();
            this.labelTotalSpaceAvailable = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.xpButtonDone = new BrileTor.ExtendedInterface.XPButton();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.trackBarSpace = new BrileTor.ExtendedInterface.SpaceTrackBar();
            this.checkBoxSimulate = new System.Windows.Forms.CheckBox();
            this.xpButtonHelp = new BrileTor.ExtendedInterface.XPButton();
            ((System.ComponentModel.ISupportInitialize)(this.spStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSpaceUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTotalSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrMain
            // 
            this.sbrMain.Location = new System.Drawing.Point(0, 372);
            this.sbrMain.Name = "sbrMain";
            this.sbrMain.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.spStatus,
            this.spProgress,
            this.spSpaceUsed,
            this.spTotalSpace});
            this.sbrMain.ShowPanels = true;
            this.sbrMain.Size = new System.Drawing.Size(688, 20);
            this.sbrMain.TabIndex = 13;
            // 
            // spStatus
            // 
            this.spStatus.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.spStatus.Text = "Ready";
            this.spStatus.Width = 220;
            // 
            // spProgress
            // 
            this.spProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.spProgress.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.spProgress.Width = 292;
            // 
            // spSpaceUsed
            // 
            this.spSpaceUsed.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.spSpaceUsed.MinWidth = 80;
            this.spSpaceUsed.Text = "0 MB";
            this.spSpaceUsed.ToolTipText = "Total space used";
            this.spSpaceUsed.Width = 80;
            // 
            // spTotalSpace
            // 
            this.spTotalSpace.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.spTotalSpace.MinWidth = 80;
            this.spTotalSpace.Text = "700 MB";
            this.spTotalSpace.ToolTipText = "Total space available";
            this.spTotalSpace.Width = 80;
            // 
            // lblRecorder
            // 
            this.lblRecorder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecorder.Location = new System.Drawing.Point(8, 12);
            this.lblRecorder.Name = "lblRecorder";
            this.lblRecorder.Size = new System.Drawing.Size(76, 16);
            this.lblRecorder.TabIndex = 14;
            this.lblRecorder.Text = "&Recorder:";
            // 
            // cboRecorder
            // 
            this.cboRecorder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRecorder.Location = new System.Drawing.Point(72, 8);
            this.cboRecorder.Name = "cboRecorder";
            this.cboRecorder.Size = new System.Drawing.Size(472, 21);
            this.cboRecorder.TabIndex = 15;
            this.cboRecorder.SelectedIndexChanged += new System.EventHandler(this.cboRecorder_SelectedIndexChanged);
            // 
            // chkEjectWhenComplete
            // 
            this.chkEjectWhenComplete.Checked = true;
            this.chkEjectWhenComplete.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEjectWhenComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEjectWhenComplete.Location = new System.Drawing.Point(72, 312);
            this.chkEjectWhenComplete.Name = "chkEjectWhenComplete";
            this.chkEjectWhenComplete.Size = new System.Drawing.Size(236, 16);
            this.chkEjectWhenComplete.TabIndex = 18;
            this.chkEjectWhenComplete.Text = "&Eject When Complete";
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOverwrite.Location = new System.Drawing.Point(72, 344);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new System.Drawing.Size(236, 16);
            this.chkOverwrite.TabIndex = 19;
            this.chkOverwrite.Text = "&Overwrite files on CDRW disc";
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listViewFiles
            // 
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderType,
            this.columnHeaderSize,
            this.columnHeaderModified});
            this.listViewFiles.LargeImageList = this.imageListIcons;
            this.listViewFiles.Location = new System.Drawing.Point(72, 40);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(472, 224);
            this.listViewFiles.SmallImageList = this.imageListIcons;
            this.listViewFiles.StateImageList = this.imageListIcons;
            this.listViewFiles.TabIndex = 23;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            this.listViewFiles.SelectedIndexChanged += new System.EventHandler(this.listViewFiles_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 140;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.Width = 80;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderSize.Width = 80;
            // 
            // columnHeaderModified
            // 
            this.columnHeaderModified.Text = "Modified";
            this.columnHeaderModified.Width = 160;
            // 
            // xpButtonAddFiles
            // 
            this.xpButtonAddFiles.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonAddFiles.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonAddFiles.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonAddFiles.BtnStyle = XPStyle.Resizeable;
            this.xpButtonAddFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonAddFiles.ImageIndex = 2;
            this.xpButtonAddFiles.ImageList = this.imageListIcons;
            this.xpButtonAddFiles.Location = new System.Drawing.Point(568, 40);
            this.xpButtonAddFiles.Name = "xpButtonAddFiles";
            this.xpButtonAddFiles.Pressed = false;
            this.xpButtonAddFiles.Size = new System.Drawing.Size(88, 23);
            this.xpButtonAddFiles.TabIndex = 24;
            this.xpButtonAddFiles.Text = "&Add...";
            this.xpButtonAddFiles.Type = BrileTor.ExtendedInterface.ButtonType.Push;
            this.xpButtonAddFiles.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // xpButtonBurn
            // 
            this.xpButtonBurn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonBurn.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonBurn.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonBurn.BtnStyle = XPStyle.Resizeable;
            this.xpButtonBurn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonBurn.ImageIndex = 3;
            this.xpButtonBurn.ImageList = this.imageListIcons;
            this.xpButtonBurn.Location = new System.Drawing.Point(568, 296);
            this.xpButtonBurn.Name = "xpButtonBurn";
            this.xpButtonBurn.Pressed = false;
            this.xpButtonBurn.Size = new System.Drawing.Size(88, 23);
            this.xpButtonBurn.TabIndex = 25;
            this.xpButtonBurn.Text = "&Burn...";
            this.xpButtonBurn.Type = BrileTor.ExtendedInterface.ButtonType.Push;
            this.xpButtonBurn.Click += new System.EventHandler(this.btnBurn_Click);
            // 
            // xpButtonDelete
            // 
            this.xpButtonDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonDelete.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonDelete.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonDelete.BtnStyle = XPStyle.Resizeable;
            this.xpButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonDelete.ImageIndex = 4;
            this.xpButtonDelete.ImageList = this.imageListIcons;
            this.xpButtonDelete.Location = new System.Drawing.Point(568, 80);
            this.xpButtonDelete.Name = "xpButtonDelete";
            this.xpButtonDelete.Pressed = false;
            this.xpButtonDelete.Size = new System.Drawing.Size(88, 23);
            this.xpButtonDelete.TabIndex = 26;
            this.xpButtonDelete.Text = "&Delete";
            this.xpButtonDelete.Type = BrileTor.ExtendedInterface.ButtonType.Push;
            this.xpButtonDelete.Click += new System.EventHandler(this.xpButtonDelete_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(568, 176);
            this.label1.Name = "label1";
            this.label1.TabIndex = 27;
            this.label1.Text = "Total Space Used:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTotalSpaceUsed
            // 
            this.labelTotalSpaceUsed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalSpaceUsed.Location = new System.Drawing.Point(568, 202);
            this.labelTotalSpaceUsed.Name = "labelTotalSpaceUsed";
            this.labelTotalSpaceUsed.Size = new System.Drawing.Size(96, 23);
            this.labelTotalSpaceUsed.TabIndex = 28;
            this.labelTotalSpaceUsed.Text = "0 MB";
            this.labelTotalSpaceUsed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTotalSpaceAvailable
            // 
            this.labelTotalSpaceAvailable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalSpaceAvailable.Location = new System.Drawing.Point(568, 254);
            this.labelTotalSpaceAvailable.Name = "labelTotalSpaceAvailable";
            this.labelTotalSpaceAvailable.Size = new System.Drawing.Size(96, 23);
            this.labelTotalSpaceAvailable.TabIndex = 30;
            this.labelTotalSpaceAvailable.Text = "0 MB";
            this.labelTotalSpaceAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(568, 228);
            this.label3.Name = "label3";
            this.label3.TabIndex = 29;
            this.label3.Text = "Space Available:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xpButtonDone
            // 
            this.xpButtonDone.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonDone.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonDone.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonDone.BtnStyle = XPStyle.Resizeable;
            this.xpButtonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonDone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonDone.ImageIndex = 4;
            this.xpButtonDone.ImageList = this.imageListIcons;
            this.xpButtonDone.Location = new System.Drawing.Point(568, 336);
            this.xpButtonDone.Name = "xpButtonDone";
            this.xpButtonDone.Pressed = false;
            this.xpButtonDone.Size = new System.Drawing.Size(88, 23);
            this.xpButtonDone.TabIndex = 31;
            this.xpButtonDone.Text = "&Close";
            this.xpButtonDone.Type = BrileTor.ExtendedInterface.ButtonType.Push;
            this.xpButtonDone.Click += new System.EventHandler(this.xpButtonDone_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(392, 312);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(168, 20);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 32;
            // 
            // trackBarSpace
            // 
            this.trackBarSpace.DivisionNum = 20;
            this.trackBarSpace.HeightOfBar = 8;
            this.trackBarSpace.HeightOfMark = 24;
            this.trackBarSpace.HeightOfTick = 6;
            this.trackBarSpace.InnerColor = System.Drawing.Color.LightGreen;
            this.trackBarSpace.LeftColor = System.Drawing.Color.LawnGreen;
            this.trackBarSpace.Location = new System.Drawing.Point(72, 272);
            this.trackBarSpace.MarkerNumber = BrileTor.ExtendedInterface.MarkerNumber.LeftMarker;
            this.trackBarSpace.MarkerShape = BrileTor.ExtendedInterface.MarkerShape.UpTriangle;
            this.trackBarSpace.Name = "trackBarSpace";
            this.trackBarSpace.Orientation = BrileTor.ExtendedInterface.RangeBarOrientation.Horizontal;
            this.trackBarSpace.RangeMaximum = 760;
            this.trackBarSpace.RangeMedian = 760;
            this.trackBarSpace.RangeMinimum = 0;
            this.trackBarSpace.RightColor = System.Drawing.Color.Red;
            this.trackBarSpace.ScaleOrientation = BrileTor.ExtendedInterface.TopBottomOrientation.Bottom;
            this.trackBarSpace.Size = new System.Drawing.Size(472, 24);
            this.trackBarSpace.TabIndex = 34;
            this.trackBarSpace.TotalMaximum = 760;
            this.trackBarSpace.TotalMinimum = 0;
            // 
            // checkBoxSimulate
            // 
            this.checkBoxSimulate.Checked = true;
            this.checkBoxSimulate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSimulate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSimulate.Location = new System.Drawing.Point(272, 312);
            this.checkBoxSimulate.Name = "checkBoxSimulate";
            this.checkBoxSimulate.Size = new System.Drawing.Size(104, 16);
            this.checkBoxSimulate.TabIndex = 35;
            this.checkBoxSimulate.Text = "Simulate";
            // 
            // xpButtonHelp
            // 
            this.xpButtonHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonHelp.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonHelp.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonHelp.BtnStyle = XPStyle.Standard;
            this.xpButtonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpButtonHelp.ImageIndex = 5;
            this.xpButtonHelp.ImageList = this.imageListIcons;
            this.xpButtonHelp.Location = new System.Drawing.Point(568, 120);
            this.xpButtonHelp.Name = "xpButtonHelp";
            this.xpButtonHelp.Pressed = false;
            this.xpButtonHelp.Size = new System.Drawing.Size(88, 23);
            this.xpButtonHelp.TabIndex = 36;
            this.xpButtonHelp.Text = "&Help";
            this.xpButtonHelp.Type = BrileTor.ExtendedInterface.ButtonType.Push;
            this.xpButtonHelp.Click += new System.EventHandler(this.xpButtonHelp_Click);
            // 
            // DataCDCreatorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(688, 392);
            this.Controls.Add(this.xpButtonHelp);
            this.Controls.Add(this.checkBoxSimulate);
            this.Controls.Add(this.trackBarSpace);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.xpButtonDone);
            this.Controls.Add(this.labelTotalSpaceAvailable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelTotalSpaceUsed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.xpButtonDelete);
            this.Controls.Add(this.xpButtonBurn);
            this.Controls.Add(this.xpButtonAddFiles);
            this.Controls.Add(this.listViewFiles);
            this.Controls.Add(this.chkOverwrite);
            this.Controls.Add(this.chkEjectWhenComplete);
            this.Controls.Add(this.cboRecorder);
            this.Controls.Add(this.lblRecorder);
            this.Controls.Add(this.sbrMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataCDCreatorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup Data to CD";
            this.Load += new System.EventHandler(this.DataCDCreatorForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataCDCreatorForm_KeyUp);
            this.Closed += new System.EventHandler(this.DataCDCreatorForm_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.spStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSpaceUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTotalSpace)).EndInit();
            this.ResumeLayout(false);

		}

        #region Private member functions
        /// <summary>
        /// Serializes the whole map with BinaryFormatter, so any reader must deserialize it with
        /// the same formatter as a Hashtable of string pairs.
        /// </summary>
        private void BackupPhotoHashtable(Hashtable backup, string fileName)
        {
            // FileMode.Create truncates an existing file. The containing directory must already
            // exist, because FileStream does not create it.
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            // The finally block closes the stream even when serialization throws; the exception
            // still reaches the caller's catch.
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, backup);
            }
            finally
            {
                fs.Close();
            }
        }
        /// <summary>
        /// Writes the map of original path to disc path that gets burned with the items. Files are
        /// counted first so that progressBar.Maximum is set before any Value++. If the count were
        /// lower than the files visited, setting Value would throw ArgumentOutOfRangeException and
        /// end the run in the catch.
        /// </summary>
        private void GeneratePhotoHashtable()
        {
            // Runs synchronously on the UI thread before the burn starts, so the form does not
            // repaint between status updates apart from what the controls draw themselves.
            try
            {
                int nFileNums = 0;
                // Add, Burn and Close are disabled while the tree is walked; the finally block
                // turns them back on whether or not the walk fails.
                this.xpButtonAddFiles.Enabled = false;
                this.xpButtonBurn.Enabled = false;
                this.xpButtonDone.Enabled = false;

                // First pass: counts every file beneath every listed path, so the progress bar's
                // range is known before the second pass steps it.
                foreach (ListViewItem item in listViewFiles.Items)
                {
                    string srcPath = item.Tag.ToString();
                    CountFileNumbers(srcPath, ref nFileNums);
                }

                // Value is reset to 0 before the new Maximum is applied, so each run counts up
                // from zero.
                progressBar.Value = 0;
                progressBar.Maximum = nFileNums;
                progressBar.Visible = true;

                // An empty root makes the recorded paths relative to the disc root. For example, a
                // listed folder C:\Photos holding a.jpg maps to Photos\a.jpg.
                string destPath = "";
                // Keys are source full paths and values are disc-relative paths, filled by
                // GenerateDirectoryHash through BuildHashtable.
                Hashtable backup = new Hashtable();
                foreach (ListViewItem item in listViewFiles.Items)
                {
                    string srcPath = item.Tag.ToString();
                    GenerateDirectoryHash(backup, srcPath, destPath);
                }

                // Any exception above is only logged, so a partial or missing hash file does not
                // stop the burn. BurnCd adds the file only if it exists.
                BackupPhotoHashtable(backup, this.hashFileName);
            }
            catch (Exception ex)
            {
                LoggingError("DateCDCreatorForm:GeneratePhotoHashtable - " + ex.ToString());
            }
            finally
            {
                this.progressBar.Visible = false;
                this.xpButtonAddFiles.Enabled = true;
                this.xpButtonBurn.Enabled = true;
                this.xpButtonDone.Enabled = true;
                this.spStatus.Text = "Ready";
            }
        }
        /// <summary>
        /// A listed file maps to destPath plus its name. A folder maps each of its files to
        /// destPath\folderName\file and then recurses with that folder as the new prefix; for
        /// example, C:\Photos\2009\b.jpg under a listed C:\Photos becomes Photos\2009\b.jpg.
        /// </summary>
        private void GenerateDirectoryHash(Hashtable backup, string srcPath, string destPath)
        {
            if (File.Exists(srcPath))
            {
                FileInfo fInfo = new FileInfo(srcPath);
                
                string destFileName = System.IO.Path.Combine(destPath, fInfo.Name);
                BuildHashtable(backup, fInfo.FullName, destFileName);

                // Exactly one step per file, which matches the count that CountFileNumbers made
                // for this path.
                progressBar.Value++;
                spStatus.Text = string.Format("Generating backup file {0} of {1} ", progressBar.Value, progressBar.Maximum);
                return;
            }

            // Anything that is not an existing file is treated as a directory; a path that no
            // longer exists makes GetFiles throw into GeneratePhotoHashtable's catch.
            DirectoryInfo dInfo = new DirectoryInfo(srcPath);
            string destDirStr = System.IO.Path.Combine(destPath, dInfo.Name);
            if (!Directory.Exists(destDirStr))
                Directory.CreateDirectory(destDirStr);
            
            // Files directly in this folder are mapped before its subfolders are visited.
            FileInfo[] files = dInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                string destFileName = System.IO.Path.Combine(destDirStr, file.Name);                
                BuildHashtable(backup, file.FullName, destFileName);
                
                progressBar.Value++;
                spStatus.Text = string.Format("Generating backup file {0} of {1} ", progressBar.Value, progressBar.Maximum);
            }

            // Each subfolder recurses with destDirStr as its parent, so the relative prefix grows
            // one level per depth.
            DirectoryInfo[] subDirs = dInfo.GetDirectories();
            foreach (DirectoryInfo subDir in subDirs)
            {
                GenerateDirectoryHash(backup, subDir.FullName, destDirStr);
            }
        }
        /// <summary>
        /// Copy-mode counterpart of GeneratePhotoHashtable. It has the same two passes, but each
        /// file is physically copied under destPath, and the map is written into destPath itself.
        /// </summary>
        private void CopyFiles(string destPath)
        {
            try
            {
                int nFileNums = 0;
                this.xpButtonAddFiles.Enabled = false;
                this.xpButtonBurn.Enabled = false;
                this.xpButtonDone.Enabled = false;

                // Counting must finish before copying, because the bar's Maximum has to cover
                // every Value++ made in CopyDirectory.
                foreach (ListViewItem item in listViewFiles.Items)
                {
                    string srcPath = item.Tag.ToString();
                    CountFileNumbers(srcPath, ref nFileNums);
                }

                progressBar.Value = 0;
                progressBar.Maximum = nFileNums;
                progressBar.Visible = true;
                               
                Hashtable backup = new Hashtable();
                foreach (ListViewItem item in listViewFiles.Items)
                {
                    string srcPath = item.Tag.ToString();                    
                    // destPath and rootPath start out equal; destPath grows with each folder
                    // level, while rootPath stays fixed for map entries of top-level files.
                    CopyDirectory(backup, srcPath, destPath, destPath);
                }

                // In copy mode the map is written next to the copies rather than to the temp path
                // used for burning.
                string fileName = System.IO.Path.Combine(destPath, "CDHashtable.data");                
                BackupPhotoHashtable(backup, fileName);
            }
            catch (Exception ex)
            {
                LoggingError("DateCDCreatorForm:CopyFiles - " + ex.ToString());
            }
            finally
            {
                this.progressBar.Visible = false;
                this.xpButtonAddFiles.Enabled = true;
                this.xpButtonBurn.Enabled = true;
                this.xpButtonDone.Enabled = true;
                this.spStatus.Text = "Ready";
            }
        }
        /// <summary>
        /// Mirrors the listed item under destPath. A listed file is copied straight into destPath;
        /// a folder is recreated there, and its files and subfolders are copied recursively.
        /// </summary>
        private void CopyDirectory(Hashtable backup, string srcPath, string destPath, string rootPath)
        {
            if (File.Exists(srcPath))
            {
                FileInfo fInfo = new FileInfo(srcPath);

                string destFileName = System.IO.Path.Combine(destPath, fInfo.Name);
                // File.Copy without overwrite throws if the target exists. CopyFiles then logs the
                // error and stops copying the remaining items.
                File.Copy(srcPath, destFileName);

                // For a listed single file, the map value is built from rootPath, the folder the
                // user chose.
                destFileName = System.IO.Path.Combine(rootPath, fInfo.Name);
                BuildHashtable(backup, fInfo.FullName, destFileName);

                progressBar.Value++;
                spStatus.Text = string.Format("Copying file {0} of {1} ", progressBar.Value, progressBar.Maximum);

                return;
            }
            
            // Any path that is not a file is treated as a directory, as in GenerateDirectoryHash.
            DirectoryInfo dInfo = new DirectoryInfo(srcPath);            
            string destDirStr = System.IO.Path.Combine(destPath, dInfo.Name);            
            // The target folder is created before its files are copied, because File.Copy does not
            // create missing directories.
            if (!Directory.Exists(destDirStr))
                Directory.CreateDirectory(destDirStr);
            
            FileInfo[] files = dInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                string destFileName = System.IO.Path.Combine(destDirStr, file.Name);

                // No overwrite flag is given, so copying into a folder that already holds the same
                // names throws, and CopyFiles' catch ends the whole copy.
                File.Copy(file.FullName, destFileName);

                destFileName = System.IO.Path.Combine(destDirStr, file.Name);
                BuildHashtable(backup, file.FullName, destFileName);

                // One step per copied file, which keeps Value within the Maximum that
                // CountFileNumbers set.
                progressBar.Value++;
                spStatus.Text = string.Format("Copying file {0} of {1} ", progressBar.Value, progressBar.Maximum);
            }

            DirectoryInfo[] subDirs = dInfo.GetDirectories();
            foreach (DirectoryInfo subDir in subDirs)
            {
                // The new parent is passed down while rootPath is kept unchanged.
                CopyDirectory(backup, subDir.FullName, destDirStr, rootPath);
            }
        }
        /// <summary>
        /// The only place entries are added to the map; the key is the source file's full path.
        /// </summary>
        private void BuildHashtable(Hashtable backup, string origFileName, string destFileName)
        {
            // Hashtable.Add throws ArgumentException on a duplicate key. Listing a file and also a
            // folder that contains it aborts the whole map in the caller's catch.
            backup.Add(origFileName, destFileName);
        }
        /// <summary>
        /// The count must visit exactly the files that GenerateDirectoryHash and CopyDirectory
        /// later visit, because their Value++ calls rely on it. A path that is neither an existing
        /// file nor an existing directory makes GetFiles throw.
        /// </summary>
        private void CountFileNumbers(string srcPath, ref int count)
        {
            // A listed file counts as one.
            if ( File.Exists(srcPath) )
            {
                count++;
                return;
            }

            DirectoryInfo dInfo = new DirectoryInfo(srcPath);                        
            // Counts only the files directly in this folder; folders themselves are not counted,
            // and deeper files come from the recursion below.
            count += dInfo.GetFiles().Length;
                        
            DirectoryInfo[] subDirs = dInfo.GetDirectories();
            foreach (DirectoryInfo subDir in subDirs)
                CountFileNumbers(subDir.FullName, ref count);
        }    
        /// <summary>
        /// Recomputes the total from scratch rather than subtracting, because list items do not
        /// store their sizes. Sizes are in kilobytes; 1,536,000 bytes adds 1500.
        /// </summary>
        private void CalculateFileSize()
        {
            // Starts from zero because the method rebuilds the whole total after a removal.
            this.fileSize = 0f;
            foreach (ListViewItem item in listViewFiles.Items)
            {
                string path = item.Tag.ToString();
                if ( File.Exists(path) )
                {
                    FileInfo fInfo = new FileInfo(path);
                    // This local shadows the field; the running total is this.fileSize.
                    float fileSize = fInfo.Length / 1024.0f;
                    this.fileSize += fileSize;
                    continue;
                }

                DirectoryInfo dInfo = new DirectoryInfo(path);
                // A folder is summed synchronously by the recursive overload, which adds straight
                // into this.fileSize.
                CalculateTotalSize(dInfo);

            }

            // Redraws the used and capacity displays with the rebuilt total.
            SetDiscSpace();            
        }
        /// <summary>
        /// Redraws every space display from discSize and fileSize; it is called after every change
        /// to either value.
        /// </summary>
        private void SetDiscSpace()
        {
            // The capacity label and the status bar panel show the same text.
            this.spTotalSpace.Text = Utils.FormatFileSize(discSize, true);
            this.labelTotalSpaceAvailable.Text = this.spTotalSpace.Text;

            int maximum = (int)this.discSize;
            // The track bar's scale runs 40000 KB past the capacity so that an overfull selection
            // still has room to show. For example, discSize 720000 gives TotalMaximum 760000 and
            // RangeMaximum 720000.
            this.trackBarSpace.TotalMaximum = maximum + 40000;
            this.trackBarSpace.RangeMaximum = maximum;
            this.trackBarSpace.RangeMedian = maximum;

            // Used space equal to capacity counts as full and is drawn red. The cast truncates
            // fractional kilobytes.
            if (this.discSize > this.fileSize)
            {
                this.trackBarSpace.RangeMinimum = (int)this.fileSize;
                this.labelTotalSpaceUsed.BackColor = System.Drawing.SystemColors.Control;
                this.trackBarSpace.LeftColor = Color.LightGreen;
            }
            else
            {
                // When over capacity the marker is pinned at the capacity, since the overflow
                // cannot be drawn past RangeMaximum.
                this.trackBarSpace.RangeMinimum = this.trackBarSpace.RangeMaximum;
                this.labelTotalSpaceUsed.BackColor = Color.Red;
                this.trackBarSpace.LeftColor = Color.Red;
            }

            this.labelTotalSpaceUsed.Text = Utils.FormatFileSize(this.fileSize, true);
            this.spSpaceUsed.Text = this.labelTotalSpaceUsed.Text;
        }
        /// <summary>
        /// Synchronous, recursive sizing: every file length under dInfo is added in kilobytes to
        /// this.fileSize. It is used when recomputing after a delete.
        /// </summary>
        private void CalculateTotalSize(DirectoryInfo dInfo)
        {
            DirectoryInfo[] subDirs = dInfo.GetDirectories();
            FileInfo[] files = dInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                this.fileSize += file.Length / 1024.0f;
            }

            foreach(DirectoryInfo subDir in subDirs )
                CalculateTotalSize(subDir);

        }
        #endregion

        #region Event handler
       /// <summary>
       /// Reached for exceptions on the UI thread that no handler caught.
       /// </summary>
       private void application_ThreadException(object sender, ThreadExceptionEventArgs e)
       {
           // The box offers only OK, so the form always closes after it is shown.
           if (MessageBox.Show(this, "An untrapped exception occurred: " + e.Exception.ToString() + ".  The application will now close.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
               this.Close();
       }
        /// <summary>
        /// Runs for every close request, including the Close button and the ThreadException
        /// handler.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is refused while a burn runs. Otherwise the IMAPI objects are disposed here,
            // before the form closes.
            if (bWinXP) {
                if (burnInProgress) {
                    e.Cancel = true;
                    MessageBox.Show(this, "A CD burn is currently in progress.  Cancel the burn before closing this application.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else {
                    // Shows a wait cursor while the IMAPI objects are released, since that can
                    // take noticeable time.
                    Cursor.Current = Cursors.WaitCursor;
                    spStatus.Text = "Closing IMAPI interface...";
                    jolietDiscMaster.Dispose();
                    discMaster.Dispose();

                    Cursor.Current = Cursors.Default;
                }
            }
            // The base is called in both cases, so Closing subscribers still see whether e.Cancel
            // was set.
            base.OnClosing(e);
        }
    




        #region Burn CD Event
        /// <summary>
        /// Creates the disc master and its Joliet companion, then lists every recorder in the combo
        /// box. An exception here shows a message and clears the selection, leaving the constructor
        /// to decide the mode from whether discMaster was created.
        /// </summary>
        private void GetRecorders()
        {
            try
            {
                discMaster = new vbAccelerator.Components.ImapiWrapper.DiscMaster();
                jolietDiscMaster = discMaster.JolietDiscMaster();
                foreach (vbAccelerator.Components.ImapiWrapper.DiscRecorder recorder in discMaster.DiscRecorders)
                {
                    // The wrapper lets the combo box show readable text through ToString while
                    // keeping the recorder object for later use.
                    cboRecorder.Items.Add(new ComboRecorderWrapper(recorder));
                }
                if (cboRecorder.Items.Count > 0)
                {
                    // Selecting the first recorder fires cboRecorder_SelectedIndexChanged, which
                    // makes that recorder active and computes discSize.
                    cboRecorder.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Unable to start backup. Please check if there is a blank writeable CD in CD drive, then try again.", ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clears the selection, so the recorder handler skips the capacity calculation.
                cboRecorder.SelectedIndex = -1;
            }
        }
        #region DiscMaster Event
        /// <summary>
        /// IMAPI raises these events on its own thread. The handler re-posts itself to the UI
        /// thread with BeginInvoke and returns; the re-posted call finds InvokeRequired false and
        /// updates the status text.
        /// </summary>
        private void discMaster_AddProgress(object sender, vbAccelerator.Components.ImapiWrapper.ProgressEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new vbAccelerator.Components.ImapiWrapper.ProgressEventHandler(this.discMaster_AddProgress), new object[] { sender, e });
                return;
            }
            spStatus.Text = string.Format("Adding {0} of {1}", e.Completed, e.Total);
        }
        /// <summary>
        /// Drives the progress bar, whose Maximum BurnCd set to 100, so the value is a percentage.
        /// </summary>
        private void discMaster_BlockProgress(object sender, vbAccelerator.Components.ImapiWrapper.ProgressEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new vbAccelerator.Components.ImapiWrapper.ProgressEventHandler(this.discMaster_BlockProgress), new object[] { sender, e });
                return;
            }
            spStatus.Text = string.Format("Block {0} of {1}", e.Completed, e.Total);
            // Integer percentage, multiplied before dividing so that small ratios do not truncate
            // to 0. Completed + 1 makes the first block show progress; Completed 49 of 200 gives
            // 25.
            if (e.Completed < e.Total) {
                progressBar.Value = (100 * (e.Completed + 1) / e.Total);
            }
            else {
                // Once Completed reaches or passes Total, the bar is pinned at 100 so that Value
                // never exceeds Maximum.
                progressBar.Value = 100;
            }

        }
        /// <summary>
        /// Only the status and bar are updated here; burn mode is reset separately in
        /// createCD_Complete when CreateCD returns.
        /// </summary>
        private void discMaster_BurnComplete(object sender, vbAccelerator.Components.ImapiWrapper.CompletionStatusEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new vbAccelerator.Components.ImapiWrapper.CompletionStatusEventHandler(this.discMaster_BurnComplete), new object[] { sender, e });
                return;
            }
            spStatus.Text = string.Format("Burn Complete!", e.Succeeded, e.Status, e.Extended);
            
            progressBar.Visible = false;
        }
        /// <summary>
        /// Reports the estimated time for closing the disc and sets the combo back to the first
        /// recorder.
        /// </summary>
        private void discMaster_ClosingDisc(object sender, vbAccelerator.Components.ImapiWrapper.EstimatedTimeOperationEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new vbAccelerator.Components.ImapiWrapper.EstimatedTimeOperationEventHandler(this.discMaster_ClosingDisc), new object[] { sender, e });
                return;
            }
            spStatus.Text = string.Format("Closing disc (estimated time {0}s)...", e.EstimatedSeconds);
            if (cboRecorder.Items.Count > 0) {
                cboRecorder.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Marshalled like the other completion events; only the status text changes.
        /// </summary>
        private void discMaster_EraseComplete(object sender, vbAccelerator.Components.ImapiWrapper.CompletionStatusEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new vbAccelerator.Components.ImapiWrapper.CompletionStatusEventHandler(this.discMaster_EraseComplete), new object[] { sender, e });
                return;
            }
            spStatus.Text = string.Format("Erase Complete!", e.Succeeded, e.Status, e.Extended);
        }
        private void discMaster_PnPActivity(object sender, System.EventArgs e)
        {
            spStatus.Text = string.Format("Erase Complete!");
        }
        /// <summary>
        /// EstimatedSeconds comes from IMAPI and is shown as it is.
        /// </summary>
        private void discMaster_PreparingBurn(object sender, vbAccelerator.Components.ImapiWrapper.EstimatedTimeOperationEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new vbAccelerator.Components.ImapiWrapper.EstimatedTimeOperationEventHandler(this.discMaster_PreparingBurn), new object[] { sender, e });
                return;
            }
            spStatus.Text = string.Format("Preparing to burn disc (estimated time {0}s)...", e.EstimatedSeconds);
        }
        private void discMaster_QueryCancel(object sender, vbAccelerator.Components.ImapiWrapper.QueryCancelEventArgs e)
        {
            // IMAPI polls this during the burn. The flag is set by pressing the Burn button while
            // a burn runs and is cleared by SetApplicationMode(true).
            e.Cancel = cancel;
        }
        /// <summary>
        /// Reports which track is being added; the final event, with Completed equal to Total,
        /// shows a completion message instead.
        /// </summary>
        private void discMaster_TrackProgress(object sender, vbAccelerator.Components.ImapiWrapper.ProgressEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new vbAccelerator.Components.ImapiWrapper.ProgressEventHandler(this.discMaster_TrackProgress), new object[] { sender, e });
                return;
            }
            if (e.Completed < e.Total) {
                // Completed is zero-based, so 1 is added to show the track being written.
                spStatus.Text = string.Format("Track {0} of {1}", e.Completed + 1, e.Total);

            }
            else {
                spStatus.Text = string.Format("Completed adding last track");
            }
        }
        #endregion

        /// <summary>
        /// Runs when a recorder is chosen, including the automatic selection made in GetRecorders;
        /// an index of -1 means nothing is selected and the capacity is left unchanged.
        /// </summary>
        private void cboRecorder_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (cboRecorder.SelectedIndex > -1)
            {
                ComboRecorderWrapper selected = (ComboRecorderWrapper)cboRecorder.SelectedItem;
                // The chosen recorder is made active before the capacity is read from the Joliet
                // disc master.
                this.discMaster.DiscRecorders.ActiveDiscRecorder = selected.DiscRecorder;

                // Created here only if GetRecorders did not already obtain it.
                if (jolietDiscMaster == null)
                {
                    jolietDiscMaster = discMaster.JolietDiscMaster();
                }
                // Capacity is block size times block count, converted to kilobytes. For example,
                // 2048-byte blocks × 359847 blocks = 736,966,656 bytes, which is 719,694 KB.
                discSize = jolietDiscMaster.DataBlockSize * jolietDiscMaster.TotalDataBlocks;
                discSize = discSize / 1024;
                // Pushes the new capacity into the track bar and labels.
                SetDiscSpace();
            }
        }      
        /// <summary>
        /// Burn mode starts or cancels an IMAPI burn. Copy mode asks for a folder and copies every
        /// listed item into it synchronously.
        /// </summary>
        private void btnBurn_Click(object sender, System.EventArgs e)
        {
            // The same button starts a burn, or while one is running requests cancellation through
            // the cancel flag.
            if (bWinXP) {
                if (burnInProgress) {
                    cancel = true;
                }
                else {
                    // The Simulate box is hidden in burn mode, so simulate is always passed as
                    // false here.
                    this.BurnCd(false, chkEjectWhenComplete.Checked, chkOverwrite.Checked);
                }
            }
            else {
                // Ensures a Data\BackupCDs folder exists under the application folder; the copy
                // itself goes to the folder picked in the dialog.
                string docPhotoCDsPath = System.IO.Path.Combine(Application.StartupPath, @"Data\BackupCDs");
                if (!Directory.Exists(docPhotoCDsPath)) {
                    Directory.CreateDirectory(docPhotoCDsPath);
                }

                BrowseForFolderClass bffc = new BrowseForFolderClass();
                string folder = bffc.BrowseForFolder("Select a folder");
                // An empty result leaves the form unchanged.
                if (folder.Length > 0) {
                    if (!Directory.Exists(folder)) {
                        Directory.CreateDirectory(folder);
                    }

                    // CopyFiles catches all of its own exceptions, so the cursor is always
                    // restored afterwards.
                    this.Cursor = Cursors.WaitCursor;
                    CopyFiles(folder);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns true for an existing file as well as a directory. BurnCd relies on this to add
        /// the hash file and single listed files.
        /// </summary>
        private bool ValidateFolder(string folder) {
            // Accepts any existing path, whether a file or a directory.
            if ( Directory.Exists(folder) || File.Exists(folder) ) {
                return true;
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// The steps run in order. Media is checked first, then the hash file is generated so it
        /// exists when it is added to the disc, then the listed items are added. Items that no
        /// longer exist are skipped, and a failure to add one item is ignored so the rest still go
        /// on.
        /// </summary>
        private void BurnCd(bool simulate, bool ejectWhenComplete, bool overwrite)
        {
            // The outer catch swallows failures from CheckMedia or from creating the creator; in
            // that case burn mode is never entered and the button stays as Burn.
            try
            {
                if (CheckMedia())
                {
                    creator = new DataCDCreator(discMaster, jolietDiscMaster);
                    // Must finish before the hash file is validated below, because it writes the
                    // file that is about to be added.
                    GeneratePhotoHashtable();
                    if ( ValidateFolder(this.hashFileName) ) {
                        try {
                            creator.AddDirectory(this.hashFileName, true);
                        }
                        catch (System.Exception) {
                        }
                    }
                    string path;
                    // Items whose path has vanished since they were listed are skipped silently.
                    foreach (ListViewItem item in this.listViewFiles.Items) {
                        path = (string)item.Tag;
                        if ( ValidateFolder(path) ) {
                            try {
                                creator.AddDirectory(path, true);
                            }
                            catch (System.Exception) {
                            }
                        }
                    }
                    // The delegate's parameters match CreateCD's simulate, eject and overwrite
                    // flags, in that order.
                    createCDHandler = new CreateCDDelegate(creator.CreateCD);
                    AsyncCallback createCD_Tag = new AsyncCallback(this.createCD_Complete);
                    // The range is set to 0..100 because discMaster_BlockProgress writes
                    // percentages into Value.
                    progressBar.Value = 0;
                    progressBar.Maximum = 100;
                    progressBar.Visible = true;
                    // CreateCD runs on a thread-pool thread through BeginInvoke, which keeps the
                    // dialog responsive. createCD_Complete is called on that thread when it
                    // finishes.
                    createCDHandler.BeginInvoke(simulate, ejectWhenComplete, overwrite, createCD_Tag, null);

                    // createCD_Complete re-posts itself to the UI thread, which is still running
                    // this method, so its SetApplicationMode(false) cannot run before this call.
                    SetApplicationMode(true);
                }
            }
            catch (System.Exception) {
            }

        }
        /// <summary>
        /// Burn mode is reset before EndInvoke because EndInvoke rethrows any exception from
        /// CreateCD. Resetting first keeps the Burn button from being stuck as Cancel.
        /// </summary>
        private void createCD_Complete(IAsyncResult ar)
        {
            // The async callback runs on a thread-pool thread, so it re-posts itself to the UI
            // thread before touching any controls.
            if (this.InvokeRequired) {
                this.BeginInvoke(new AsyncCallback(this.createCD_Complete), new object[] { ar });
                return;
            }
            SetApplicationMode(false);
            try {
                // EndInvoke completes the asynchronous call and surfaces any exception thrown by
                // CreateCD, which is only logged.
                createCDHandler.EndInvoke(ar);
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:createCD_Complete - " + ex.ToString());
            }
        }
        /// <summary>
        /// Switches the Burn button between starting and cancelling. The recorder combo is locked
        /// while burning, so the active recorder and capacity cannot change mid-burn.
        /// </summary>
        private void SetApplicationMode(bool burning)
        {
            if (burning)
            {
                burnInProgress = true;
                // Clears any cancel request left from an earlier burn, so a new burn is not
                // aborted on IMAPI's first QueryCancel poll.
                cancel = false;
                this.xpButtonBurn.Text = "Cancel";
                this.cboRecorder.Enabled = false;
            }
            else
            {
                burnInProgress = false;
                this.xpButtonBurn.Text = "&Burn";
                this.cboRecorder.Enabled = true;
            }
        }
        /// <summary>
        /// Returns true only when media is present and its Writable flag is set; in the other two
        /// cases it shows a message naming the drive and returns false.
        /// </summary>
        private bool CheckMedia()
        {
            bool bOk = false;

            spStatus.Text = "Checking media in recorder...";
            // Cursor.Current is set only for the synchronous media query below and reset right
            // after it.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            vbAccelerator.Components.ImapiWrapper.DiscRecorder recorder = ((ComboRecorderWrapper)this.cboRecorder.SelectedItem).DiscRecorder;
            // Exclusive access is held only for the media query and released before the burn
            // starts. A recorder must be selected, otherwise the cast yields null and this call
            // throws into BurnCd's catch.
            recorder.OpenExclusive();
            vbAccelerator.Components.ImapiWrapper.MediaDetails media = recorder.GetMediaDetails();
            recorder.CloseExclusive();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // No media and unwritable media produce different status texts and messages, but both
            // leave bOk false.
            if (media.MediaPresent)
            {
                // Bit test: the disc is accepted only when the Writable flag is set, whatever
                // other flags are present.
                if ((media.MediaFlags & vbAccelerator.Components.ImapiWrapper.MediaFlags.Writable) == vbAccelerator.Components.ImapiWrapper.MediaFlags.Writable)
                {
                    spStatus.Text = "Preparing to burn CD.";
                    bOk = true;
                }
                else
                {
                    spStatus.Text = "Media cannot be written to.";
                    MessageBox.Show(this, string.Format("The disc in drive {0} ({1}) is either not blank or cannot be written to.", recorder.DriveLetter, recorder.PnPID), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                spStatus.Text = "No media in drive.";
                MessageBox.Show(this, string.Format("Please insert blank, writable media into drive {0} ({1})", recorder.DriveLetter, recorder.PnPID), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return bOk;
        }

        #endregion Burn CD Event

        /// <summary>
        /// The chosen path may be a file or a folder. A file is added immediately with its size. A
        /// folder is sized asynchronously and added to the list only when the search ends.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            BrowseForFolderClass bffc = new BrowseForFolderClass();
            string folder = bffc.BrowseForFolder("Select a folder");
            if (folder.Length > 0)
            {
                // Show and Refresh repaint the form after the folder dialog closes, before any
                // sizing work starts.
                this.Show();
                this.Refresh();
                currentPath = folder;
                if (File.Exists(currentPath))
                {
                    FileInfo fileInfo = new FileInfo(currentPath);
                                        
                    // Image index 1 marks a file; ResetCtls uses index 0 for folders.
                    ListViewItem item = new ListViewItem(fileInfo.Name, 1);
                    item.Tag = currentPath;
                    // Sizes are kept in kilobytes, for example 2,048 bytes adds 2.
                    float fileSize = fileInfo.Length / 1024.0f;
                    this.fileSize += fileSize;
                    item.SubItems.Add(Utils.GetMediaFormat(currentPath));
                    item.SubItems.Add(Utils.FormatFileSize(fileSize));
                    item.SubItems.Add(Utils.ShortDateTime(fileInfo.LastWriteTime));
                    this.listViewFiles.Items.Add(item);
                    this.labelTotalSpaceUsed.Text = BrileTor.SystemFramework.Utils.FormatFileSize(this.fileSize, true);
                    // Refreshes the track bar and labels with the new total.
                    SetDiscSpace();
                    
                    return;
                }

                // Folders are sized in the background; the list item and the added size appear
                // only when ResetCtls runs.
                StartSearching(currentPath);
            }
        }
        #region folderBrowser event
        /// <summary>
        /// folderSize is reset before Start because Search_Result accumulates into it. ResetCtls
        /// reads currentPath when the search ends, so it must still hold the searched folder then.
        /// </summary>
        private void StartSearching(string path)
		{
            try {
                if (path.Length > 0) {
                    // Passes the form to the browser along with the path and a pattern argument.
                    m_DirBrowser = new DirectoryBrowser(this, path, @"$");
                    this.Cursor = Cursors.WaitCursor;

                    folderSize = 0.0f;
                    // The handlers are attached before Start, so even a search that ends at once
                    // is reported.
                    m_DirBrowser.Completed += new EventHandler(this.Search_Finished);
                    m_DirBrowser.Cancelled += new EventHandler(this.Search_Cancelled);
                    m_DirBrowser.Match += new DirectoryBrowser.MatchEvent(this.Search_Result);
                    m_DirBrowser.Dir += new DirectoryBrowser.MatchEvent(this.Search_Dir);
                    m_DirBrowser.Failed += new ThreadExceptionEventHandler(this.Search_Failed);
                    // Recursion into subfolders makes folderSize cover the whole tree, the same
                    // files CountFileNumbers will count.
                    m_DirBrowser.SearchSubdirectory = true;
                    m_DirBrowser.Start();

                }
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:StartSearching - " + ex.ToString());
            }
		}
        /// <summary>
        /// Completion, cancellation and failure all go through ResetCtls, so the folder is listed
        /// whichever way the search ends.
        /// </summary>
        private void Search_Finished(object sender, EventArgs e)
		{
            try {
                ResetCtls();
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:Search_Finished - " + ex.ToString());
            }
		}
        /// <summary>
        /// A cancelled search is listed with the partial size gathered so far.
        /// </summary>
        private void Search_Cancelled(object sender, EventArgs e)
		{
            try {
                ResetCtls();
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:Search_Cancelled - " + ex.ToString());
            }
		}
        /// <summary>
        /// A failed search still adds the folder, using whatever size was accumulated up to that
        /// point.
        /// </summary>
        private void Search_Failed(object sender, ThreadExceptionEventArgs e)
		{
            try {
                ResetCtls();
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:Search_Failed - " + ex.ToString());
            }
		}
		/// <summary>
		/// Finishes a folder search. It lists currentPath as a folder with folderSize, adds that
		/// size into the running total and redraws the space display. Exceptions are logged, so a
		/// folder that disappeared is simply not listed.
		/// </summary>
		private void ResetCtls() 
		{
            try {
                m_DirBrowser = null;

                this.Cursor = Cursors.Default;

                DirectoryInfo dirInfo = new DirectoryInfo(currentPath);
                // Image index 0 marks a folder; files use index 1.
                ListViewItem item = new ListViewItem(dirInfo.Name, 0);
                item.Tag = currentPath;
                item.SubItems.Add("File Folder");
                item.SubItems.Add(Utils.FormatFileSize(folderSize));
                item.SubItems.Add(Utils.ShortDateTime(dirInfo.LastWriteTime));
                this.listViewFiles.Items.Add(item);

                // The folder's size joins the total only here, after the search has finished
                // accumulating.
                this.fileSize += this.folderSize;

                SetDiscSpace();
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:ResetCtls - " + ex.ToString());
            }
        }
        /// <summary>
        /// Directory entries are skipped, so only file lengths add to the folder size. A file that
        /// disappears mid-search is ignored.
        /// </summary>
        private void Search_Result(string name) {
            try {
                // Only existing files contribute; names of directories or of files removed
                // mid-search add nothing.
                if (File.Exists(name)) {
                    FileInfo fInfo = new FileInfo(name);
                    this.folderSize += fInfo.Length / 1024.0f;
                }    
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Directory notifications carry nothing to add to the size.
        /// </summary>
        private void Search_Dir(string name)
        {

        }
        #endregion

        #region calculate total folder size
        /// <summary>
        /// This variant adds the folder size to fileSize when the search ends but does not add a
        /// list item or refresh the display. Callers must call SetDiscSpace themselves.
        /// </summary>
        private void CalculateTotalSize(string path)
        {
            try {
                if (path.Length > 0) {
                    m_DirBrowser = new DirectoryBrowser(this, path, @"$");
                    this.Cursor = Cursors.WaitCursor;

                    // Reset before Start because Search_Result accumulates into this field.
                    folderSize = 0.0f;
                    m_DirBrowser.Completed += new EventHandler(this.Calculate_Finished);
                    m_DirBrowser.Cancelled += new EventHandler(this.Calculate_Cancelled);
                    m_DirBrowser.Match += new DirectoryBrowser.MatchEvent(this.Search_Result);
                    m_DirBrowser.Dir += new DirectoryBrowser.MatchEvent(this.Search_Dir);
                    m_DirBrowser.Failed += new ThreadExceptionEventHandler(this.Search_Failed);
                    m_DirBrowser.SearchSubdirectory = true;
                    m_DirBrowser.Start();

                }
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:CalculateTotalSize - " + ex.ToString());
            }
        }
        /// <summary>
        /// Completion and cancellation both end in ResetCalculate, which folds the partial or full
        /// folderSize into fileSize.
        /// </summary>
        private void Calculate_Finished(object sender, EventArgs e)
        {
            try {
                ResetCalculate();
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:Calculate_Finished - " + ex.ToString());
            }
        }
        private void Calculate_Cancelled(object sender, EventArgs e)
        {
            try {
                ResetCalculate();
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:Calculate_Cancelled - " + ex.ToString());
            }
        }
        /// <summary>
        /// Only the browser reference, cursor and total change; no list item is created here.
        /// </summary>
        private void ResetCalculate()
        {
            try {
                m_DirBrowser = null;
                this.Cursor = Cursors.Default;

                // Adds the accumulated folder size to the running total without redrawing.
                this.fileSize += this.folderSize;
            }
            catch (Exception ex) {
                LoggingError("DateCDCreatorForm:ResetCalculate - " + ex.ToString());
            }
        }
        #endregion
        #endregion Event handler

        /// <summary>
        /// Removes the temporary hash file. In copy mode hashFileName is never set, and
        /// File.Exists(null) returns false, so nothing is deleted.
        /// </summary>
        private void DataCDCreatorForm_Closed(object sender, EventArgs e)
        {
            // Clean up
            if (File.Exists(this.hashFileName))
                File.Delete(this.hashFileName);
        }
        /// <summary>
        /// Closing goes through OnClosing, which refuses while a burn is in progress.
        /// </summary>
        private void xpButtonDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every selection change, including the deselection caused by removing an item.
        /// </summary>
        private void listViewFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete removes SelectedItems[0], so it is enabled only when exactly one item is
            // selected.
            this.xpButtonDelete.Enabled = (listViewFiles.SelectedItems.Count == 1);
        }

        private void xpButtonDelete_Click(object sender, EventArgs e)
        {
            // The single selected item is removed; the button is enabled only while exactly one
            // item is selected.
            listViewFiles.Items.Remove(listViewFiles.SelectedItems[0]);
            this.xpButtonDelete.Enabled = false;
            // The total is rebuilt from the remaining items and the space display is refreshed.
            CalculateFileSize();
        }

        /// <summary>
        /// In copy mode the user is told that burning is unavailable and that the form will save to
        /// a folder instead.
        /// </summary>
        private void DataCDCreatorForm_Load(object sender, System.EventArgs e)
        {
            String str = "CD Writer is only supported for Windows XP and above. But you can use PhotoAlbum to create backup directory so that you can easily use CD writer application to create backup CD.";

            if ( !bWinXP )
                MessageBox.Show(str, "Backup Data Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Shows and repaints the form before returning from Load.
            this.Show();
            this.Refresh();
        }

        private void DataCDCreatorForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Comparing KeyData as well as KeyCode ignores F1 pressed with Shift, Ctrl or Alt.
            if (e.KeyCode == Keys.F1 && e.KeyData == Keys.F1)
            {
                // Opens the same help page as the Help button.
                Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "BackupToCD.htm");
            }
        }

        private void xpButtonHelp_Click(object sender, System.EventArgs e)
        {
            // The mouse position is passed as the help request location.
            Utils.OnHelpRequested(this, new HelpEventArgs(Control.MousePosition), "BackupToCD.htm");
        }

        #region open error log

        /// <summary>
        /// Every catch block in the form logs through this one method, prefixing its own method
        /// name.
        /// </summary>
        private void LoggingError(string msg)
        {
            BrileTor.SystemFramework.Utils.LogginError(msg);
        }
        #endregion 

        #region ComboRecorderWrapper
        /// <summary>
        /// Holds a recorder in the combo box. ToString supplies the text that is displayed.
        /// </summary>
        private class ComboRecorderWrapper
        {
            /// <summary>
            /// The recorder that this entry stands for, fixed at construction.
            /// </summary>
            private readonly vbAccelerator.Components.ImapiWrapper.DiscRecorder recorder;

            public ComboRecorderWrapper(vbAccelerator.Components.ImapiWrapper.DiscRecorder recorder)
            {
                this.recorder = recorder;
            }
            /// <summary>
            /// Read by the combo handler and CheckMedia to reach the underlying recorder.
            /// </summary>
            public vbAccelerator.Components.ImapiWrapper.DiscRecorder DiscRecorder
            {
                get
                {
                    return recorder;
                }
            }

            public override string ToString()
            {
                // Displays the drive letter followed by vendor, product and revision in
                // parentheses.
                return string.Format("{0} ({1} {2} {3})", recorder.DriveLetter, recorder.Vendor, recorder.Product, recorder.Revision);
            }
        }
        #endregion
 

	}
}
