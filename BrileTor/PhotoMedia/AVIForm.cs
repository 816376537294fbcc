/*
 * Shows an AVI file one frame at a time in a picture box, and saves either the current frame or
 * every frame as bitmap files. The toolbar handler sends each button to its branch. Opening a file
 * sets currentFrame and maximumFrame. The navigation buttons then move currentFrame within that
 * range, and ShowFrame redraws. aviManager is the one open video shared by all operations. Each
 * frame read or export asks it for a video stream and wraps the work between GetFrameOpen and
 * GetFrameClose. Every handler catches its exceptions and passes them to LoggingError, so failures
 * never reach the user.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BrileTor.AviFile;

namespace BrileTor.PhotoMedia {
	public class AVIForm : System.Windows.Forms.Form {
		private System.Windows.Forms.ToolBar toolBarAvi;
		private System.Windows.Forms.ToolBarButton toolBarButtonOpen;
		private System.Windows.Forms.ToolBarButton toolBarButtonExtract;
		private System.Windows.Forms.ImageList imageListAvi;
		private System.Windows.Forms.ToolBarButton toolBarButtonFirst;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrevious;
		private System.Windows.Forms.ToolBarButton toolBarButtonNext;
		private System.Windows.Forms.ToolBarButton toolBarButtonLast;
		private System.Windows.Forms.PictureBox pictureBoxAvi;
		private System.Windows.Forms.StatusBar statusBarAvi;
		private System.Windows.Forms.StatusBarPanel statusBarPanelName;
		private System.Windows.Forms.StatusBarPanel statusBarPanelWidth;
		private System.Windows.Forms.StatusBarPanel statusBarPanelHeight;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCurrentFrame;
		private System.Windows.Forms.StatusBarPanel statusBarPanelTotalFrameCount;
		private System.Windows.Forms.ToolBarButton toolBarButtonExtractAll;
		private System.Windows.Forms.ToolBarButton toolBarButtonPlay;
		private System.Windows.Forms.ToolBarButton toolBarButtonStop;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Zero-based index of the frame that is shown and exported; maximumFrame is the last valid
		/// index and is set only when a file opens.
		/// </summary>
		int currentFrame = 0;
		int maximumFrame = 0;

		/// <summary>
		/// Null until a file is opened, and set back to null whenever another file is picked;
		/// ShowFrame and both extract methods do nothing while it is null.
		/// </summary>
		AviManager aviManager = null;

		public AVIForm() {
			InitializeComponent();
		}

		/// <summary>
		/// The video is closed on both the disposing and finalizer paths, before the designer
		/// components are released.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(aviManager != null) {
				aviManager.Close();
			}

			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AVIForm));
			this.toolBarAvi = new System.Windows.Forms.ToolBar();
			this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExtract = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFirst = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrevious = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonNext = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonLast = new System.Windows.Forms.ToolBarButton();
			this.imageListAvi = new System.Windows.Forms.ImageList(this.components);
			this.statusBarAvi = new System.Windows.Forms.StatusBar();
			this.statusBarPanelWidth = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelHeight = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelCurrentFrame = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelTotalFrameCount = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelName = new System.Windows.Forms.StatusBarPanel();
			this.pictureBoxAvi = new System.Windows.Forms.PictureBox();
			this.toolBarButtonExtractAll = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPlay = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStop = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentFrame)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTotalFrameCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelName)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBarAvi
			// 
			this.toolBarAvi.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						  this.toolBarButtonOpen,
																						  this.toolBarButtonExtract,
																						  this.toolBarButtonExtractAll,
																						  this.toolBarButtonPlay,
																						  this.toolBarButtonStop,
																						  this.toolBarButtonFirst,
																						  this.toolBarButtonPrevious,
																						  this.toolBarButtonNext,
																						  this.toolBarButtonLast});
			this.toolBarAvi.DropDownArrows = true;
			this.toolBarAvi.ImageList = this.imageListAvi;
			this.toolBarAvi.Name = "toolBarAvi";
			this.toolBarAvi.ShowToolTips = true;
			this.toolBarAvi.Size = new System.Drawing.Size(504, 25);
			this.toolBarAvi.TabIndex = 0;
			this.toolBarAvi.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarAvi.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarAvi_ButtonClick);
			// 
			// toolBarButtonOpen
			// 
			this.toolBarButtonOpen.ImageIndex = 0;
			this.toolBarButtonOpen.Text = "Open";
			// 
			// toolBarButtonExtract
			// 
			this.toolBarButtonExtract.ImageIndex = 1;
			this.toolBarButtonExtract.Text = "Extract";
			this.toolBarButtonExtract.ToolTipText = "Extract current frame into bitmap file";
			// 
			// toolBarButtonFirst
			// 
			this.toolBarButtonFirst.ImageIndex = 2;
			this.toolBarButtonFirst.ToolTipText = "First Frame";
			// 
			// toolBarButtonPrevious
			// 
			this.toolBarButtonPrevious.ImageIndex = 3;
			this.toolBarButtonPrevious.ToolTipText = "Previous Frame";
			// 
			// toolBarButtonNext
			// 
			this.toolBarButtonNext.ImageIndex = 4;
			this.toolBarButtonNext.ToolTipText = "Next Frame";
			// 
			// toolBarButtonLast
			// 
			this.toolBarButtonLast.ImageIndex = 5;
			this.toolBarButtonLast.ToolTipText = "Last Frame";
			// 
			// imageListAvi
			// 
			this.imageListAvi.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListAvi.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListAvi.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAvi.ImageStream")));
			this.imageListAvi.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// statusBarAvi
			// 
			this.statusBarAvi.Location = new System.Drawing.Point(0, 344);
			this.statusBarAvi.Name = "statusBarAvi";
			this.statusBarAvi.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							this.statusBarPanelWidth,
																							this.statusBarPanelHeight,
																							this.statusBarPanelCurrentFrame,
																							this.statusBarPanelTotalFrameCount,
																							this.statusBarPanelName});
			this.statusBarAvi.ShowPanels = true;
			this.statusBarAvi.Size = new System.Drawing.Size(504, 22);
			this.statusBarAvi.TabIndex = 1;
			this.statusBarAvi.Text = "statusBarAvi";
			// 
			// statusBarPanelWidth
			// 
			this.statusBarPanelWidth.Text = "Width: 100";
			this.statusBarPanelWidth.ToolTipText = "AVI Frame Width";
			// 
			// statusBarPanelHeight
			// 
			this.statusBarPanelHeight.Text = "Height: 100";
			this.statusBarPanelHeight.ToolTipText = "AVI Frame Height";
			// 
			// statusBarPanelCurrentFrame
			// 
			this.statusBarPanelCurrentFrame.Text = "Current Frame: 0";
			this.statusBarPanelCurrentFrame.ToolTipText = "Current Frame Number";
			this.statusBarPanelCurrentFrame.Width = 150;
			// 
			// statusBarPanelTotalFrameCount
			// 
			this.statusBarPanelTotalFrameCount.Text = "Total Frame: 100";
			this.statusBarPanelTotalFrameCount.ToolTipText = "Total Frame Count";
			this.statusBarPanelTotalFrameCount.Width = 150;
			// 
			// statusBarPanelName
			// 
			this.statusBarPanelName.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelName.Text = "statusBarPanel1";
			this.statusBarPanelName.Width = 10;
			// 
			// pictureBoxAvi
			// 
			this.pictureBoxAvi.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxAvi.Location = new System.Drawing.Point(0, 25);
			this.pictureBoxAvi.Name = "pictureBoxAvi";
			this.pictureBoxAvi.Size = new System.Drawing.Size(504, 319);
			this.pictureBoxAvi.TabIndex = 2;
			this.pictureBoxAvi.TabStop = false;
			// 
			// toolBarButtonExtractAll
			// 
			this.toolBarButtonExtractAll.ImageIndex = 1;
			this.toolBarButtonExtractAll.Text = "Extract All";
			this.toolBarButtonExtractAll.ToolTipText = "Extract all AVI frame into bitmap files";
			// 
			// toolBarButtonPlay
			// 
			this.toolBarButtonPlay.ImageIndex = 6;
			this.toolBarButtonPlay.Text = "Play";
			this.toolBarButtonPlay.ToolTipText = "Play the AVI file";
			// 
			// toolBarButtonStop
			// 
			this.toolBarButtonStop.ImageIndex = 7;
			this.toolBarButtonStop.Text = "Stop";
			this.toolBarButtonStop.ToolTipText = "Stop playing the AVI file";
			// 
			// AVIForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 366);
			this.Controls.Add(this.pictureBoxAvi);
			this.Controls.Add(this.statusBarAvi);
			this.Controls.Add(this.toolBarAvi);
			this.Name = "AVIForm";
			this.Text = "AVIForm";
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrentFrame)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTotalFrameCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelName)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Every button is handled here; any exception is logged and not shown to the user.
		/// </summary>
		private void toolBarAvi_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			try {

				if(e.Button == toolBarButtonOpen) {
					string fileName = GetFileName("Videos (*.avi)|*.avi");
					if(fileName != null) {
						// The previous video is closed before the new name is checked, so picking
						// a missing file leaves no video open.
						if(aviManager != null) {
							aviManager.Close();
							aviManager = null;
						}
						if(System.IO.File.Exists(fileName)) {
							aviManager = new AviManager(fileName, true);

							VideoStream aviStream = aviManager.GetVideoStream();
							System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
		
							// currentFrame is reset when a new file opens, so the new video is
							// shown from its first frame.
							currentFrame = 0;
							this.statusBarPanelCurrentFrame.Text = currentFrame.ToString();
							this.statusBarPanelHeight.Text = "Height: " + aviStream.Height.ToString();
							this.statusBarPanelName.Text = fileInfo.Name;
							this.statusBarPanelTotalFrameCount.Text = aviStream.CountFrames.ToString();
							this.statusBarPanelWidth.Text = "Width: " + aviStream.Width.ToString();
	
							// Frame numbers are zero-based, so a stream of 100 frames gives a last
							// index of 99; an empty stream gives -1, which Last then puts into
							// currentFrame.
							this.maximumFrame = aviStream.CountFrames - 1;
							// This stream is closed once its size and frame count are read;
							// ShowFrame and the extract methods each ask aviManager for their own
							// stream.
							aviStream.Close();
	
							ShowFrame();
						}
					}
				}
				else if(e.Button == toolBarButtonExtract) {
					ExtractCurrentBitmap();
				}
				else if(e.Button == toolBarButtonExtractAll) {
					ExtractAllBitmaps();
				}
				else if(e.Button == toolBarButtonFirst) {
					// Each navigation branch sets currentFrame first, because ShowFrame reads that
					// field, and only then copies the new number to the status panel.
					currentFrame = 0;
					ShowFrame();
					this.statusBarPanelCurrentFrame.Text = currentFrame.ToString();
				}
				else if(e.Button == toolBarButtonLast) {
					// Before any file is opened, maximumFrame is still 0, so Last shows frame 0,
					// and ShowFrame does nothing without a video.
					currentFrame = maximumFrame;
					ShowFrame();
					this.statusBarPanelCurrentFrame.Text = currentFrame.ToString();
				}
				else if(e.Button == toolBarButtonNext) {
					// With maximumFrame 99, Next turns frame 5 into 6 and frame 99 into 0.
					if(currentFrame < maximumFrame) {
						currentFrame++;
					}
					else {
						// Next wraps from the last frame back to frame 0, while Previous stops at
						// 0 and does not wrap.
						currentFrame = 0;
					}
					
					ShowFrame();
					this.statusBarPanelCurrentFrame.Text = currentFrame.ToString();
				}
				else if(e.Button == toolBarButtonPrevious) {
					// At frame 0 the else branch keeps 0, so currentFrame never goes below zero
					// here.
					if(currentFrame > 0) {
						currentFrame--;
					}
					else {
						currentFrame = 0;
					}
					
					ShowFrame();
					this.statusBarPanelCurrentFrame.Text = currentFrame.ToString();
				}
				else if(e.Button == toolBarButtonPlay) {
				}
				else if(e.Button == toolBarButtonStop) {
				}

			}
				catch(Exception exc) {
				// The full exception text, including the stack, goes to the log with the handler
				// name in front of it.
				LoggingError("AVIForm:toolBarAvi_ButtonClick - " + exc.ToString());
			}
		}

		/// <summary>
		/// Returns the chosen path, or null when the dialog is cancelled or fails.
		/// </summary>
		string GetFileName(string filter) {
			try {
				OpenFileDialog fileDialog = new OpenFileDialog();
				fileDialog.Filter = filter;
				fileDialog.RestoreDirectory = true;

				// Passing the form as owner makes the dialog modal to this window.
				if(fileDialog.ShowDialog(this) == DialogResult.OK) {
					return fileDialog.FileName;
				}
				else {
					return null;
				}
			}
			catch(Exception exc) {
				LoggingError("AVIForm:GetFileName - " + exc.ToString());
				return null;
			}
		}

		/// <summary>
		/// Works like GetFileName but shows a save dialog; it returns null on cancel or on any
		/// exception.
		/// </summary>
		string GetSaveFileName(string filter) {
			try {
				SaveFileDialog fileDialog = new SaveFileDialog();
				fileDialog.Filter = filter;
				fileDialog.RestoreDirectory = true;

				if(fileDialog.ShowDialog(this) == DialogResult.OK) {
					return fileDialog.FileName;
				}
				else {
					return null;
				}
			}
			catch(Exception exc) {
				LoggingError("AVIForm:GetSaveFileName - " + exc.ToString());
				return null;
			}
		}

		/// <summary>
		/// Opens frame access, reads the bitmap at currentFrame into the picture box, then closes
		/// it; if a step throws, the close is skipped and the error is only logged.
		/// </summary>
		void ShowFrame() {
			try {
				if(aviManager != null) {
					VideoStream aviStream = aviManager.GetVideoStream();
					aviStream.GetFrameOpen();

					Bitmap bitmap = aviStream.GetBitmap(currentFrame);
					this.pictureBoxAvi.Image = bitmap;

					aviStream.GetFrameClose();
				}
			}
				catch(Exception exc) {
				LoggingError("AVIForm:ShowFrame - " + exc.ToString());
			}
		}

		/// <summary>
		/// Saves only the frame at currentFrame; nothing is written when the dialog is cancelled or
		/// no video is open.
		/// </summary>
		void ExtractCurrentBitmap() {
			try {
				string fileName = GetSaveFileName("Bitmap (*.bmp)|*.bmp");
				// The save dialog opens even when no video is loaded, so both checks are needed: a
				// cancelled dialog or no video both skip the export.
				if((fileName != null)&&(aviManager != null)) {
					VideoStream aviStream = aviManager.GetVideoStream();
					aviStream.GetFrameOpen();

					aviStream.ExportBitmap(currentFrame, fileName);

					aviStream.GetFrameClose();
				}
			}
				catch(Exception exc) {
				LoggingError("AVIForm:ExtractCurrentBitmap - " + exc.ToString());
			}
		}

		/// <summary>
		/// Saves every frame to numbered bitmap files built from one chosen name, using a single
		/// GetFrameOpen and GetFrameClose pair around the whole loop.
		/// </summary>
		void ExtractAllBitmaps() {
			try {
				string fileName = GetSaveFileName("Bitmap (*.bmp)|*.bmp");
				if((fileName != null)&&(aviManager != null)) {
					VideoStream aviStream = aviManager.GetVideoStream();
					aviStream.GetFrameOpen();

					// The name is cut four characters before its end, which drops ".bmp" only when
					// the dialog adds that extension; each frame is then saved as the base name
					// plus its zero-based index, e.g. "clip.bmp" gives "clip0.bmp", "clip1.bmp".
					string baseFileName = fileName.Substring(0, fileName.Length - 4);
					// The loop bound comes from this stream's CountFrames, not maximumFrame, so a
					// stream of 3 frames writes indices 0, 1 and 2; an empty stream writes
					// nothing.
					for(int index = 0; index < aviStream.CountFrames; index++) {
						aviStream.ExportBitmap(index, baseFileName + index.ToString() + ".bmp");
					}

					aviStream.GetFrameClose();
				}
			}
				catch(Exception exc) {
				LoggingError("AVIForm:ExtractAllBitmaps - " + exc.ToString());
			}
		}

		/// <summary>
		/// All handlers in this form report their errors through this one method.
		/// </summary>
		void LoggingError(string msg) {
			// The message is passed on unchanged to the shared utility, so every entry written
			// here carries the form and method prefix its caller added.
			BrileTor.SystemFramework.Utils.LogginError(msg);
		}
	}
}
