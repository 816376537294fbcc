#region File Information
//-------------------------------------------------------------------------------------------------
// Filename: PhotoAlbumForm.cs
//
// Version: 1.0
//------------------------------------------------------------------------------------------------- 
 
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;

using Microsoft.Win32;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.PhotoDialog;
using BrileTor.PhotoBrowser;
using BrileTor.ModifyRegistrys;
#endregion

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Summary description for PhotoAlbumForm.
	/// </summary>
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter,
	IProgressCallback
    {
		#region Main Menu Handler Routines
        public void EditDelete() 
		{
			try {
				ZenteTixView activeZenteTixView;
				ZenteTixDoc document;
				BrileTor.GraphicObjects.GraphicPage page;

				activeZenteTixView = (ZenteTixView) this.ActiveMdiChild;
                if (activeZenteTixView != null) 
				{
					document = activeZenteTixView.Document;
					if (document != null) 
					{
						page = document.GetCurrentPage();
						if (page != null) 
						{
							// The undo snapshot is taken even when nothing is selected, so a
							// Delete with an empty selection still adds an undo entry.
							SaveToUndoList(page);
							if (page.SelectedObjectsCount > 0) 
							{
								// The selection is copied before DeleteSelection, because the
								// selection no longer exists once it has run.
								SaveSelectedObjectToClipboard(page);
								page.DeleteSelection();
								activeZenteTixView.Invalidate(true);
								PopulatePropertyGrids();
							}
						}
					}
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"Main:EditDelete " + e.ToString());
				fileLogger.Log(Level.Debug,"Main:EditDelete - Error");
			}
		}
        public void EditGrouping() 
		{
			try {
				ZenteTixView activeZenteTixView;
				ZenteTixDoc document;
				BrileTor.GraphicObjects.GraphicPage page;

				activeZenteTixView = (ZenteTixView) this.ActiveMdiChild;
                if (activeZenteTixView != null) 
				{
					document = activeZenteTixView.Document;
					if (document != null) 
					{
						page = document.GetCurrentPage();
						if ((page != null) && (page.SelectedObjectsCount > 0)) 
						{
							page.GroupingSelected();
							activeZenteTixView.Invalidate(true);
							PopulatePropertyGrids();
						}
					}
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"Main:EditGrouping " + e.ToString());
				fileLogger.Log(Level.Debug,"Main:EditGrouping - Error");
			}
		}
        public void EditUngrouping() 
		{
			try {
				ZenteTixView activeZenteTixView;
				ZenteTixDoc document;
				BrileTor.GraphicObjects.GraphicPage page;

				activeZenteTixView = (ZenteTixView) this.ActiveMdiChild;
                if (activeZenteTixView != null) 
				{
					document = activeZenteTixView.Document;
					if (document != null) 
					{
						page = document.GetCurrentPage();
						if ((page != null) && (page.SelectedObjectsCount > 0)) 
						{
							page.UngroupingSelected();
							activeZenteTixView.Invalidate(true);
							PopulatePropertyGrids();
						}
					}
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"Main:EditUngrouping " + e.ToString());
				fileLogger.Log(Level.Debug,"Main:EditUngrouping - Error");
			}
		}

		private void HelpMenuHandler(MenuItem item) 
		{
			if (item == this.menuItemHelpTopics)
				ShowHelpTopics();
			else
			if (item == this.menuItemHelpAbout)
				AboutHelp();
		}

		private void AboutHelp()	
		{
			BrileTor.ApplicationFramework.DialogBoxes.AboutForm aboutBox = new BrileTor.ApplicationFramework.DialogBoxes.AboutForm();
			aboutBox.ShowDialog();		
		}

		private void ShowHelpTopics() 
		{
            // HelpEventArgs2 lets OnHelpRequested tell a menu request apart from a control's own
            // help event.
            this.OnHelpRequested(new HelpEventArgs2(Control.MousePosition));
		}

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            string fileLocation = Path.Combine(Application.StartupPath, "help.chm");
            if (File.Exists(fileLocation))
            {
                if (!hevent.Handled)
                {
                    // Only the help menu passes HelpEventArgs2, and only that opens the help file.
                    // Any other unhandled help request, such as one from F1, is marked handled
                    // without opening anything.
                    if (hevent is HelpEventArgs2)
                    {
                        Process.Start(fileLocation);
                    }

                    hevent.Handled = true;
                }

                base.OnHelpRequested(hevent);
            }
            else
                Process.Start("IExplore.exe", "www.album-help.example/Help/HelpIndex.aspx");
        }

		private void FileMenuHandler(MenuItem item) 
		{
			if (item == this.menuItemFileNew)
			{
				New();
                // New, Open and Close change the set of open documents, so the page menu state is
                // rechecked after each of them.
                CheckPageMenuItemState();
            }
			else
			if (item == this.menuItemFileSaveAs)
				SaveAs();
			else
			if (item == this.menuItemFileOpen)
			{
				Open();
                CheckPageMenuItemState();
			}
            else
            if (item == this.menuItemFileBrowse)
				BrowsePhotos();
			else
			if (item == this.menuItemFileSave)
				Save();
			else
			if (item == this.menuItemFilePreview)
				PrintPreview();
			else
			if (item == this.menuItemFilePrint)
				Print();
			else
			if (item == this.menuItemFilePrintSetup)
				PageSetup();
			else
			if (item == this.menuItemFileEMailOptions)
				EMailOptions();
			else
            if (item == this.menuItemFileEMailSend)
                AttachPhotoToEmail();
            else
			if (item == this.menuItemFileClose)
			{
				CloseView();
                CheckPageMenuItemState();
            }
            else
			if (item == this.menuItemFileExit)
				Close();
			else
			if (item == this.menuItemFileAssociate)
				FileAssociate();
		}

		private void FileAssociate() 
		{
			FileAssociateForm fileAssociateDlg = new FileAssociateForm(m_SettingsManager.AppSettings);
			fileAssociateDlg.ShowDialog();
		}
		#endregion
	    #region Closing Routines
		public void ClosingMainAppHander(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			// A view's Cancel at its save question reaches here; the window then stays open.
			if (e.Cancel)
				return;
			Exit();	
		}

		/// <summary>
		/// Application.Exit (an edit dialog's licence refusal) runs the Closing handler above. Under
		/// Mono its quit goes to the refusing dialog, gone by then, so Application.Run in
		/// AlbumViewer.Main would wait on with no window; a thread without a loop posts its quit
		/// to Run's loop.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.ApplicationExitCall)
				new System.Threading.Thread(Application.ExitThread).Start();
		}
		#endregion
		#region MIDI Child Activate Routine
		/// <summary>
		/// Description of OnMdiChildActivate.
		/// 
		/// Event handler to change the menu when the active ZenteTixView window is changed
		/// It modifies the display menu for the layers
		/// </summary>
	    private void OnMdiChildActivate(System.Object sender, System.EventArgs e)  
		{
			try{
                // While isThreadRunning is set, activating a child refreshes nothing, so the layer
                // list, preview, menus and toolbar stay as they were.
                if (!this.isThreadRunning) 
				{
					ZenteTixView  activeZenteTixView = (ZenteTixView) this.ActiveMdiChild;
					
					if (activeZenteTixView != null) 
					{
						m_CurrentDocumentId = GetDocumentId(activeZenteTixView.Document);
						PopulateLayerListViewBox();
						Preview_AddImages(activeZenteTixView.Document);
						Menu_UpdateMainMenu();
						SetToolbarTools();
					}
				}
			}
			catch (Exception ex) {
				fileLogger.Log(Level.Debug,"MainWin:OnMdiChildActivate - " + ex.ToString());
				fileLogger.Log(Level.Exception,"MainWin:OnMdiChildActivate - Error");     
			}
		}
		#endregion

		#region Recent Opened File Routines
		private void OpenRecentFile(string fileName) 
		{
			CreateDocument();
			documentManager.Load(fileName, InsertMode.StartNew);
		}

		private void OpenRecentFile(string fileName, ImageEntry entry) 
		{
			ZenteTixDoc document = CreateDocument();
			document.ImageEntry = entry;
			documentManager.Load(fileName, InsertMode.StartNew);
		}

        /// <summary>
        /// This keeps at most 8 entries with the newest first, and an existing copy of myFile is
        /// dropped rather than duplicated. For example, adding c to [a,b,c,d] gives [c,a,b,d].
        /// Adding a new name to a full list of 8 drops the oldest. It expects arrayRecentFiles to
        /// hold at least 8 slots.
        /// </summary>
        public void AddRecentFile(string myFile)
        {
            try
            {
                MenuItem mItem = null;
                string[] holdRecentFiles = new string[8];

                holdRecentFiles[0] = myFile;
                int i = 1;
                for (int j = 0; j < 8; j++)
                {
                    if ((arrayRecentFiles[j] != myFile) && (i < 8))
                    {
                        holdRecentFiles[i++] = arrayRecentFiles[j];
                    }
                }

                arrayRecentFiles = holdRecentFiles;
                menuItemRecentFiles.MenuItems.Clear();
                for (int k = 0; k < 8; k++)
                {
                    // Empty slots are always at the end, so the first null marks the end of the
                    // list.
                    if (arrayRecentFiles[k] == null)
                        break;
                    // Menu text has the form "1. path", numbered from 1.
                    mItem = new MenuItem(System.Convert.ToString(k + 1) + ". " + arrayRecentFiles[k], new System.EventHandler(this.MenuItemHandler));
                    menuItemRecentFiles.MenuItems.Add(mItem);
                }
            }
            catch (Exception e)
            {
                fileLogger.Log(Level.Debug, "MainWin:AddRecentFile - " + e.ToString());
                fileLogger.Log(Level.Exception, "MainWin:AddRecentFile - Error");
            }
        }

		public void UpdateRecentFileRegistry() 
		{
			try {
				//Clear the existing key from the machine
				ModifyRegistry myRegistry = new ModifyRegistry();
				myRegistry.SubKey = RegKeyMRUList;
				myRegistry.ShowError = true;
				// The whole key is removed before writing, so that a shorter list does not leave
				// stale higher-numbered values behind.
				myRegistry.DeleteSubKeyTree();

				//Manually Add the Values to the registry
                for (int i = 0; i < 8; i++)
                {
					if (arrayRecentFiles[i] == null)
						break;
					// Values are named "0" to "7" in list order. UpdateRecentFileMenu reads them
					// back by these names, so the names must stay consecutive from 0.
					myRegistry.Write(i.ToString(), arrayRecentFiles[i]);
                }
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:UpdateRecentFileRegistry - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:UpdateRecentFileRegistry - Error");
			}
		}

		public void UpdateRecentFileMenu() 
		{
			try {
				MenuItem mItem = null;
				ModifyRegistry myRegistry = new ModifyRegistry();
				myRegistry.SubKey = RegKeyMRUList;
				myRegistry.ShowError = true;

				//Get the Count
				int RegValCount = myRegistry.ValueCount();

				//Get the values
				for(int i = 0; i < RegValCount; i++) 
				{
					//Assign this value to the list of recent files array
					arrayRecentFiles[i] = myRegistry.Read(i.ToString());
		
					/* Add that to the MRU menu */
					mItem = new MenuItem(System.Convert.ToString(i + 1) + ". " + arrayRecentFiles[i],new System.EventHandler(this.MenuItemHandler));
					menuItemRecentFiles.MenuItems.Add(mItem);
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:UpdateRecentFileMenu - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:UpdateRecentFileMenu - Error");
			}
		}

		#endregion
        #region Printing Routine

		private void Print() 
		{
			//Print the page of the active document to the printer
			try {
				if (audioOutputEnabled && agent1Started)
					agent1.Speak("Print the photos", "");
				printDialog1.Document = printDoc;
				DialogResult result = printDialog1.ShowDialog();
				if (result == DialogResult.OK)
				{
					// A range of pages chosen in the dialog is one-based, ZenteTixPrintPage walks
					// page indices; any other choice prints every page.
					bool somePages = printDialog1.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages;
					startPage = somePages ? printDialog1.PrinterSettings.FromPage - 1 : 0;
					endPage = somePages ? printDialog1.PrinterSettings.ToPage - 1 : ActiveDocument().PageList.Count - 1;
					pageNumber = startPage;

					ZenteTixDoc document = ActiveDocument();
					printDoc.DocumentName = document.FileName;
					printDoc.Print();
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:Print - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:Print - Error");
			}
		}

		private void ZenteTixPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev) 
		{
			try {
				ZenteTixDoc document = ActiveDocument();
				// pageNumber is a zero-based page index that is post-incremented below, and
				// printing continues while it is below endPage and the album's last index. For
				// example, PrintPreview on a 3-page album sets endPage to 2, so indices 0 and 1
				// request more pages and index 2 is the last.
				if (pageNumber < document.PageList.Count - 1)
				{
					if (pageNumber < endPage)
						ev.HasMorePages = true;
					else
						ev.HasMorePages = false;
				}
				else
					ev.HasMorePages = false;

				BrileTor.GraphicObjects.GraphicPage page = document.GetPageAt(pageNumber ++);
				PrintPage(ev, page);
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:ZenteTixPrintPage - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:ZenteTixPrintPage - Error");
			}
		}
		private void PrintPage(System.Drawing.Printing.PrintPageEventArgs ev, BrileTor.GraphicObjects.GraphicPage page) 
		{
			try {
				if (page == null)
					return;

				int      angle = 0;
      
                IntPtr hdc = ev.Graphics.GetHdc();

                int offx, offy;
                try {
                    offx = GetDeviceCaps(hdc, PHYSICALOFFSETX);
                    offy = GetDeviceCaps(hdc, PHYSICALOFFSETY);
                }
                finally {
                    // The HDC has to be released before ev.Graphics is used again, because GDI+ will
                    // not draw on a Graphics whose HDC is still held; also when gdi32 is missing (Mono).
                    ev.Graphics.ReleaseHdc(hdc);
                }
      
                // GetDeviceCaps reports the unprintable offset in device pixels, while
                // PrintPageEventArgs bounds are in hundredths of an inch. For example, 100 pixels
                // at 600 dpi gives 100 * 100 / 600 = 16 after truncation.
                offx = (int)(offx * 100.0 / ev.Graphics.DpiX);
                offy = (int)(offy * 100.0 / ev.Graphics.DpiY);

				RectangleF bounds = ev.MarginBounds;
				float cx = bounds.Width;
				float cy = bounds.Height;
				bool fitPage = this.m_SettingsManager.AppSettings.FitToPaper;
				
				//System.Drawing.Image is an abstract base class providing functionality for the Bitmap class.
				//System.Drawing.Bitmap encapsulates a GDI+ bitmap, which consists of the pixel data for a graphics image and its attributes. 
				//A Bitmap is an object used to work with images defined by pixel data.
				//The Bitmap.Width and Bitmap.Height are in pixels.
				SizeF sizeImage = page.Size;
				
                if (this.AppSettings.BestFit)
				{
					// BestFit turns the page by 90 degrees only when its orientation differs from
					// the paper's: a portrait page on landscape paper, or a landscape page on
					// portrait paper. A square page is never rotated.
					if (ev.PageSettings.Landscape)
					{
						if (sizeImage.Width < sizeImage.Height)
							angle = 90;
					}
					else
					{
						if (sizeImage.Width > sizeImage.Height)
							angle = 90;
					}
				}

				// The bitmap has one pixel per hundredth of an inch of the margin bounds, so 650 x
				// 900 bounds give a 650 x 900 pixel image. It is later stretched back onto those
				// same bounds.
				Bitmap target = new Bitmap((int)cx, (int)cy, PixelFormat.Format32bppPArgb); //Set the target size

				Graphics targetg = Graphics.FromImage(target);  //GDI drawing region object initialised from the new target bitmap
				targetg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; 

				System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
				                                                
				DisplayMode displayMode = DisplayMode.FitToSize;
				
                switch (displayMode)
				{
				    case DisplayMode.FitToSize:
				    {
						float     scale;
						RectangleF rectDest;
						PointF   pt;

						// FitToPaper uses the larger ratio, so the page covers the whole margin
						// area and the excess is cut off. Otherwise the smaller ratio fits the
						// whole page inside it. For example, with 650 x 900 bounds and a 1300 x
						// 900 page, Min gives 0.5 (650 x 450, centred at Y = 225) and Max gives
						// 1.0 (1300 x 900, centred at X = -325).
						if (fitPage)
						    scale = Math.Max(cx / sizeImage.Width, cy / sizeImage.Height);
						else
						    scale = Math.Min(cx / sizeImage.Width, cy / sizeImage.Height);
						
						rectDest = new RectangleF(0, 0, (int)(sizeImage.Width * scale), (int)(sizeImage.Height * scale));
						rectDest.X = (cx - rectDest.Width) / 2;
						rectDest.Y = (cy - rectDest.Height) / 2;
						
						// Matrix - specifies an affine transformation matrix.
						//The m11 property gets or sets a value that represents the element in the first row 
						// and first column of this System.Drawing.Drawing2D.Matrix
						//The m12 property gets or sets a value that represents the element in the first row and second column of 
						// this System.Drawing.Drawing2D.Matrix
						//The m21 property gets or sets a value that represents the element in the second row and first column of this
						// System.Drawing.Drawing2D.Matrix
						//The m22 property gets or sets a value that represents the element in the second row and second column of this
						// System.Drawing.Drawing2D.Matrix
						//The offsetX property gets or sets a value that represents the element in the third row and first column of 
						// this System.Drawing.Drawing2D.Matrix
						//The offsetY property gets or sets a value that represents the element in the third row and second column of
						// this System.Drawing.Drawing2D.Matrix

						//Translates the matrix by a specified vector. Specifies an affine transformation matrix.
						//The m11 property gets or sets a value that represents the element in the first row and first column of 
						// this System.Drawing.Drawing2D.Matrix
						//The m12 property gets or sets a value that represents the element in the first row and second column
						// of this System.Drawing.Drawing2D.Matrix
						//The m21 property gets or sets a value that represents the element in the second row and first column
						// of this System.Drawing.Drawing2D.Matrix
						//The m22 property gets or sets a value that represents the element in the second row and second column
						// of this System.Drawing.Drawing2D.Matrix
						//The offsetX property gets or sets a value that represents the element in the third row and first column
						// of this System.Drawing.Drawing2D.Matrix
						//The offsetY property gets or sets a value that represents the element in the third row and second column
						// of this System.Drawing.Drawing2D.Matrix
						matrix.Translate(rectDest.X, rectDest.Y);
						//Applies the specified scale vector to the transformation matrix by prepending the scale vector.
						//Specifies an affine transformation matrix.
						//The m11 property gets or sets a value that represents the element in the first row and first column of
						// this Matrix.
						// The m12 property gets or sets a value that represents the element in the first row and
						// second column of this Matrix.
						// The m21 property gets or sets a value that represents the element in the second row and
						// first column of this Matrix.
						// The m22 property gets or sets a value that represents the element in the second row and
						// second column of this Matrix.
						// The offsetX property gets or sets a value that represents the element in the
						// third row and first column of this Matrix.
						// The offsetY property gets or sets a value that represents the element in the
						// third row and second column of this Matrix.
						matrix.Scale(scale, scale);
						
						// PointF - represents an ordered pair of floating-point x- and y-coordinates that defines a point in a two-dimensional plane.
						// The X property gets or sets the x-coordinate of this System.Drawing.PointF.
						// The Y property gets or sets the y-coordinate of this System.drawing.PointF.
						pt = new PointF(rectDest.X + rectDest.Width / 2, rectDest.Y + rectDest.Height / 2);
						// Translate followed by a prepended Scale means each point is scaled first
						// and then moved. The rotation is appended about the centre of the placed
						// rectangle, so it turns the page in place after scaling and positioning.
						// The scale is worked out from the unrotated size.
						if (angle != 0)
					        matrix.RotateAt(angle, pt, MatrixOrder.Append);
						targetg.Transform = matrix;  //Set the user defined transformation matrix

						// IsPrinting is set only for the duration of this Draw call.
						page.IsPrinting = true;
						page.Draw(targetg);
						page.IsPrinting = false;
					    break;
					}
				}
                
                targetg.Dispose();
                
                // Check to see if this is a print preview
                // The print dialog magically repositions the margins to the upper left corner, so
                // we only need to offset the the graphics by the amount of the unprintable area.
                if (!this.bPrintPreview)
                   bounds.Offset(0 - offx, 0 - offy) ;

                // The flag is cleared after every drawn page, so the offset is skipped only for
                // the first page drawn after PrintPreview sets it.
                bPrintPreview = false ;
                ev.Graphics.DrawImage(target, bounds) ; 
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:PrintPage - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:PrintPage - Error");
			}
		}

		private void PrintPreview() 
		{
			try {
				if (audioOutputEnabled && agent1Started)
					agent1.Speak("Preview print out", "");

				pageNumber = 0;
				startPage = 0;

                bPrintPreview = true;

				ZenteTixDoc document = ActiveDocument();
                //Setup for print page so that it can track which pages to print
				endPage = document.PageList.Count-1;
				PrintPreviewDialog printPreviewDlg = new PrintPreviewDialog();
				printDoc.DocumentName = document.FileName;
				printPreviewDlg.Document = printDoc;
                printPreviewDlg.Size = new Size(600, 480);
				printPreviewDlg.ShowDialog();
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:PrintPreview - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:PrintPreview - Error");
			}
		}

		private void PageSetup() 
		{
			try {
				if (audioOutputEnabled && agent1Started)
					agent1.Speak("Setting up print page", "");

				this.pageSetupDialog.Document = printDoc;
				System.Drawing.Printing.PageSettings page = new System.Drawing.Printing.PageSettings();
				page.Margins.Bottom = this.m_SettingsManager.AppSettings.Margin.Bottom;
				page.Margins.Top = this.m_SettingsManager.AppSettings.Margin.Top;
				page.Margins.Left = this.m_SettingsManager.AppSettings.Margin.Left;
				page.Margins.Right = this.m_SettingsManager.AppSettings.Margin.Right;
				page.Landscape = this.m_SettingsManager.AppSettings.Landscape;
				this.pageSetupDialog.PageSettings = page;
				DialogResult result = this.pageSetupDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					printDoc.PrinterSettings = this.pageSetupDialog.PrinterSettings;
					printDoc.DefaultPageSettings = this.pageSetupDialog.PageSettings;
					// pageSetupDialog edits the PageSettings object assigned to it, so after OK
					// the margins and orientation read from page are the user's new values. The
					// constructor takes them in the order bottom, top, left, right.
					Margin margin = new Margin(page.Margins.Bottom, page.Margins.Top, page.Margins.Left, page.Margins.Right);
					this.m_SettingsManager.AppSettings.Margin = margin;
					this.m_SettingsManager.AppSettings.Landscape = page.Landscape;
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:PageSetup - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:PageSetup - Error");
			}
		}
		#endregion
		#region E-Mail Routine
		private void AttachPhotoToEmail() 
		{
			PhotoAlbumDocument photoAlbumDocument = new PhotoAlbumDocument();
			ZenteTixDoc    document = ActiveDocument();

			int pageCounter = 1;
			foreach (GraphicPage page in document.PageList) 
			{
			    Bitmap bmp = page.Rasterize(page.Width, page.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				ImageEntry entry = new ImageEntry(bmp);
				// Pages are numbered from 1, so the second page of "Trip" is named "Trip Page 2".
				// Each page is rasterized at its own Width x Height.
				entry.FileName = document.FileName + " Page " + pageCounter.ToString();
				pageCounter++;
				photoAlbumDocument.Images.Add(entry);
			}
				
			if (photoAlbumDocument == null) 
				return;

			AttachEmailForm attachEmailDlg = new AttachEmailForm(photoAlbumDocument, null, contacts);
			attachEmailDlg.ShowDialog();
		}

		private void EMailOptions() 
		{
			try {
				if (audioOutputEnabled)
					agent1.Speak("Setting up email options", "");

	            MailDomain mailDlg = new MailDomain();
				mailDlg.ShowDialog();
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:EMailOptions - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:EMailOptions - Error");
			}
		}

		private void EMailSend() 
		{
			try {
				if (audioOutputEnabled && agent1Started)
					agent1.Speak("Sending photos to a friend", "");

				Process proc = new Process();
				ProcessStartInfo procStart = new ProcessStartInfo("outlook.exe");
				proc.StartInfo = procStart;
				proc.Start();
				createProc();
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:EMailSend - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:EMailSend - Error");
			}
		}

		void createProc() 
		{
			try {
				// maillist.xml is resolved against the current working directory, not the startup
				// path. With XmlResolver set to null, external DTDs and entities are not fetched.
				XmlTextReader reader = new XmlTextReader("maillist.xml");
				reader.XmlResolver = null;
				while (reader.Read()) 
				{
					switch (reader.NodeType) 
					{
					    case XmlNodeType.Element:
						{
						    // Every attribute value on every element starts a separate browser
						    // process.
						    while(reader.MoveToNextAttribute())
						        createIEProc(reader.Value);
						    break;
						}
					}
				}
				reader.Close();
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:createProc - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:createProc - Error");
			}
		}

		void createIEProc(string site) 
		{
			try {
				Process proc = new Process();
				ProcessStartInfo procStart = new ProcessStartInfo("iexplore.exe", site);
				proc.StartInfo = procStart;
				proc.Start();
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug,"MainWin:createIEProc - " + e.ToString());
				fileLogger.Log(Level.Exception,"MainWin:createIEProc - Error");
			}
		}
		#endregion
	    #region Exit and Close Routine
		private void Exit() 
		{
			if (audioOutputEnabled && agent1Started)
				agent1.Speak("Goodbye", "");
			// Children are closed before their documents are disposed. The log files are closed
			// last so that every earlier step can still log.
			Form[] childForms = this.MdiChildren;
			for (int i = 0; i < childForms.Length; i++) 
				childForms[i].Close();
			
			for (int i = 0; i < m_DocumentList.Count; i++) 
			{
				ZenteTixDoc document = (ZenteTixDoc)m_DocumentList[i];
				document.Dispose();
			}
			
			//Save the SettingsFile 
			m_SettingsManager.SaveAppSettings();
			documentManager.CloseLogFile();
			if(fileLogger != null)
				fileLogger.Close();
        }

        private void CloseView() 
		{
			if (audioOutputEnabled && agent1Started)
				agent1.Speak("Closing the active window", "");
			// This expects an active child. With none, view is null and the next line throws,
			// because there is no try block here.
			ZenteTixView view = (ZenteTixView) this.ActiveMdiChild;
			ZenteTixDoc document = view.Document;
			// This is counted before Close so that the decision does not depend on what Close does
			// to ViewList. The document is disposed only when this was its last view.
			bool onlyView = (document.ViewList.Count == 1);
			view.Close();
            if (onlyView) 
				document.Dispose();
			PopulateLayerListViewBox();
            Preview_AddImages(null);
		}

		private void CloseAllViews() 
		{
			if (audioOutputEnabled && agent1Started)
				agent1.Speak("Closing all windows", "");
            Form[] childForms = this.MdiChildren;
			for (int i = 0; i < childForms.Length; i++) 
				childForms[i].Close();
			for (int i = 0; i < m_DocumentList.Count; i++) 
			{
				ZenteTixDoc document = (ZenteTixDoc) m_DocumentList[i];
				document.Dispose();
			}
			PopulateLayerListViewBox();
            Preview_AddImages(null);
        }
        #endregion

		#region Loading Documents Methods
        private void LoadFilesIntoAlbum(ImageEntry[] entries, bool bAddToAlbum)
        {
            string[] fileNames = new string[entries.Length] ;
            
            for (int i = 0 ; i < entries.Length ; i++)
            {
                 fileNames[i] = entries[i].FileName ;
            }

            if (fileNames.Length == 1)
            {
                OpenRecentFile(fileNames[0], entries[0]);
            }
            else if (((FileDialog)openFileDialogMain).FileName.EndsWith(".Album") || ((FileDialog)openFileDialogMain).FileName.EndsWith(".album") || ((FileDialog)openFileDialogMain).FileName.EndsWith(".ALBUM"))
            {
                // One document is created per file before Load is called. entries[i] goes to the
                // i-th new document, so entries and fileNames must stay in the same order.
                for (int i = 0; i < fileNames.Length; i++)
                {
                    ZenteTixDoc document = CreateDocument();
                    document.ImageEntry = entries[i];
                }

                documentManager.Load(fileNames);
            }
            else
            {
                for (int i = 0; i < fileNames.Length; i++)
                {
                    ZenteTixDoc document = CreateDocument();
                    document.ImageEntry = entries[i];
                }

                documentManager.Load(fileNames, bAddToAlbum);
            }
        }

		private void LoadFilesIntoAlbum(string[] fileNames, bool bAddToAlbum)
		{
			if (fileNames.Length == 1)
			{
				OpenRecentFile(fileNames[0]);
			}
			else
			if (((FileDialog)openFileDialogMain).FileName.EndsWith(".Album") || ((FileDialog)openFileDialogMain).FileName.EndsWith(".album") || ((FileDialog)openFileDialogMain).FileName.EndsWith(".ALBUM"))
			{
				for (int i = 0; i < fileNames.Length; i++)
				{
					CreateDocument();
				}

				documentManager.Load(fileNames);
			}
			else
			{
			  for (int i = 0; i < fileNames.Length; i++) 
			  {
				  CreateDocument(); 
			  }
			  
			  documentManager.Load(fileNames, bAddToAlbum);
			}
		}

		private void LoadFilesIntoAlbum(string[] fileNames)
		{
			if (fileNames.Length == 1)
			{
				OpenRecentFile(fileNames[0]);
			}
			else
			if (((FileDialog)openFileDialogMain).FileName.EndsWith(".Album") || ((FileDialog)openFileDialogMain).FileName.EndsWith(".album") || ((FileDialog)openFileDialogMain).FileName.EndsWith(".ALBUM"))
			{
				for (int i = 0; i < fileNames.Length; i++)
				{
					CreateDocument();
				}

				documentManager.Load(fileNames);
			}
			else
			{
			  for (int i = 0; i < fileNames.Length; i++) 
			  {
				  CreateDocument(); 
			  }
			  
			  // Unlike the overloads that take bAddToAlbum, this one always passes true.
			  documentManager.Load(fileNames, true);
			}
		}

		private void Open() 
		{
			// Display the open dialog box
			try {
				if (audioOutputEnabled && agent1Started)
					agent1.Speak("Open a photo file", "");

                openFileDialogMain.Filter = Utils.GetImageFilterString();
                // This is cleared so that the previous selection does not prefill the dialog.
                openFileDialogMain.FileName = "";
				openFileDialogMain.InitialDirectory = m_SettingsManager.AppSettings.DefaultDirectory;
				openFileDialogMain.DefaultExt = ".Album";
				openFileDialogMain.CheckFileExists = true;
				openFileDialogMain.CheckPathExists = true;
				DialogResult result = openFileDialogMain.ShowDialog();
                if (result == DialogResult.OK)
				{
				    FileInfo fileInfo = new FileInfo(((FileDialog)openFileDialogMain).FileName);
				    // The default directory is remembered from the first selected file only.
				    m_SettingsManager.AppSettings.DefaultDirectory = fileInfo.DirectoryName;
					string[] fileNames = ((FileDialog)openFileDialogMain).FileNames;
					LoadFilesIntoAlbum(fileNames); 
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug, "MainWin:Open - " + e.ToString());
				fileLogger.Log(Level.Exception, "MainWin:Open - Error");
			}
		}
		#endregion
		#region Saving Documents Method
		private void Save()
		{
			try {
				if (audioOutputEnabled && agent1Started)
					agent1.Speak("Saving the changes to the existing file", "");

				ZenteTixDoc document         = ActiveDocument();
				SaveMode  saveMode      = FileSaveMode();
				
                DialogResult dialogResult = MessageBox.Show("Are you sure you want to save changes to the file?", "Save changes to file", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				// Only Yes saves. No and Cancel both leave the file untouched.
				if (dialogResult == DialogResult.Yes)
				{
					statusBarPanelStatus.Text = "Saving file " + document.FileName;
					bSaved = true;
					documentManager.SaveDocument(document, document.FullName, saveMode);
					PopulateLayerListViewBox();
					statusBarPanelStatus.Text = "Ready";
				}
			}
			catch (Exception e) {
				fileLogger.Log(Level.Debug, "MainWin:Save - " + e.ToString());
				fileLogger.Log(Level.Exception, "MainWin:Save - Error");
			}
		}
		#endregion
	}
}
