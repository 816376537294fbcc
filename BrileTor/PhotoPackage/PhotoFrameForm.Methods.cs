/*
 * Lays out and previews photo print packages on a letter-size page, and shows help balloons for
 * the package options. GeneratePage builds a fresh GraphicPage with four layers in a fixed order:
 * background 0, base 1, photo 2 and frame 3. It then calls the layout method that matches the
 * selected combo-box text. RegeneratePage reuses that page after a size or option change: it
 * clears the base frames, resizes the photo and frame objects, and runs the same layout again.
 * RenderObjects and the AddObjectToPage overloads put gray frame rectangles on layer 1 and resize
 * photo objects on layer 2 that share a frame's Index. The drawing helpers paint bitmaps or
 * placeholder frames straight onto a Graphics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;
using BrileTor.PhotoBrowser;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoMessageBox;
using CustomGraphicObjects = BrileTor.GraphicObjects;
using Unit = BrileTor.SystemFramework.Unit;


namespace BrileTor.PhotoPackage
{
	public partial class PhotoFrameForm : PhotoPackageForm
	{
        #region Private winform events

        /// <summary>
        /// Shows the localized text for a string id in a new TipBalloon near the mouse. Any failure
        /// is logged and not rethrown, so a missing id or a balloon error never reaches the click
        /// handler.
        /// </summary>
        private void ShowMessageBox(string id)
        {
            try 
            {
                // A new balloon is created on every call and replaces the one held in the
                // tipBalloon field.
                tipBalloon = new TipBalloon();
                tipBalloon.Message = StringManager.GetString(id);
                // Control.MousePosition is in screen coordinates, so it is converted to this
                // form's client coordinates before the balloon is placed.
                Point position = base.PointToClient(
                    new Point(System.Windows.Forms.Control.MousePosition.X, 
                              System.Windows.Forms.Control.MousePosition.Y));
                tipBalloon.setBalloonPosition(this, position);
                tipBalloon.Show();
            } 
            catch (Exception e)
            {
                LoggingError("PhotoFrameForm:ShowMessageBox - " + e.ToString());
            }
        }

        #region LinkLabel Click Events

        /// <summary>
        /// Each link label below does nothing but show its own help string id in the balloon.
        /// </summary>
        private void linkLabelBorderless_LinkClicked(
            object sender,             
            System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ShowMessageBox("IDS_PRINT_BORDERLESS");
        }

        private void linkLabelFrame_LinkClicked(
            object sender, 
            System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ShowMessageBox("IDS_PRINT_INDIVIDUALPHOTO");
        }

        private void linkLabelBackground_LinkClicked(
            object sender, 
            System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ShowMessageBox("IDS_PRINT_PHOTOPACKAGE");
        }

        private void linkLabelPackageCropToFit_LinkClicked(
            object sender, 
            System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ShowMessageBox("IDS_PRINT_PHOTOPACKAGE_CROPFIT");
        }

        private void linkLabelPackageOffset_LinkClicked(
            object sender, 
            System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ShowMessageBox("IDS_PRINT_PHOTOPACKAGE_OFFSET");
        }
        #endregion


        #endregion

        /// <summary>
        /// Returns the photo bitmap of the document entry at index, creating it on first use. It
        /// returns null when index is past the end of the list. It also returns null when anything
        /// throws, for example a negative index, or an entry that is not an ImageEntry, where the
        /// as cast gives null.
        /// </summary>
        private System.Drawing.Bitmap GetPhotoAt(int index)
		{	
			System.Drawing.Bitmap bm = null;

			try
			{
				PhotoAlbumDocument doc = (PhotoAlbumDocument)photoPreview.Document;

                if (index < doc.Images.Count)
                {
                    ImageEntry entry = doc.Images[index] as ImageEntry;

                    // Photos are built lazily, so CreatePhoto runs only for the first request of
                    // each entry. Later calls get the same Photo object.
                    if (!entry.PhotoCreated)
                        entry.CreatePhoto();

                    bm = entry.Photo;
                }
			}
			catch (System.Exception ex)
			{
                LoggingError("PhotoFrameForm:GetPhotoAt - " + ex.ToString());
			}

			return(bm);
		}

		/// <summary>
		/// Does the same as GetPhotoAt, using the form's current field as the index.
		/// </summary>
		private System.Drawing.Bitmap GetCurrentPhoto()
		{	
			System.Drawing.Bitmap bm = null;
			try
			{
				PhotoAlbumDocument doc = (PhotoAlbumDocument)photoPreview.Document;

				if (current < doc.Images.Count)
				{
					ImageEntry entry = doc.Images[current] as ImageEntry;

					if (!entry.PhotoCreated)
						entry.CreatePhoto();

					bm = entry.Photo;			
				}
			}
			catch (System.Exception e)
			{
				LoggingError("PhotoFrameForm:GetCurrentPhoto - " + e.ToString());
			}

			return(bm);
		}

		/// <summary>
		/// Shows a 1-based page number and enables the arrows only where a move is possible. With
		/// current 0 and 3 pages, the label reads "Page 1 of 3", Back is off and Forward is on.
		/// With current 2, it reads "Page 3 of 3" and Forward is off.
		/// </summary>
		public void UpdatePageCountStatus()
		{
			labelPageCountStatus.Text = "Page " + (current + 1) + " of " + m_pages.Count;
			if (current == 0)
				xpButtonBackward.Enabled = false;
			else
				xpButtonBackward.Enabled = true;

			// With zero pages the test is 0 < -1, so Forward is disabled.
			if (current < m_pages.Count - 1)
				xpButtonForward.Enabled = true;
			else
				xpButtonForward.Enabled = false;
		}

		private void AddPhotoPackages()
		{	
			// These texts are also the keys that GeneratePage and RegeneratePage compare against.
			// A changed or new entry needs the same exact string in both if/else chains, or no
			// layout method runs for it.
			comboBoxPhotoPackage.Items.AddRange(new object[] {
																 "(1)8x10in.", 
																 "(2)5x7in.",
																 "(2)4x10in.",
																 "(3)4x7in.",
																 "(3)4x6in.",
																 "(4)4x5in.",
																 "(5)3.5x5in.",
																 "(8)2.5x3.5in.",
																 "(20)2x2in.",
																 "(1)8x8in.,(4)2x2in.",
																 "(1)5x7in.,(2)4x6in.",
																 "(1)5x7in.,(1)4x6in.,(1)3.5x5in.",
																 "(1)5x7in.,(3)3.5x5in.",
																 "(1)5x7in.,(6)2.5x3.5in.",
																 "(2)5x5in.,(5)2x2in.",																		
																 "(2)4x6in.,(2)3.5x5in.",
																 "(2)4x6in.,(4)2.5x3.5in.",
																 "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.",
																 "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.",
																 "(2)4x5in.,(5)2.5x3.5in.",
																 "(1)4x5in.,(8)2.5x3.5in.",																		
																 "(2)4x5in.,(4)2x3in.,(4)1.6x2in.",
																 "(2)3.5x5in.,(6)2.5x3.5in.",
																 "(3)3x5in.,(3)2x3in.",
																 "(4)3x5in.,(4)2x3in.,(1)2x2in."
															 });
		}

		private void AddBorderlessPackages()
		{
			// These borderless entries are matched by text in the same way as the package list.
			comboBoxPhotoPackage.Items.AddRange(new object[] {
																 "Borderless,(1)photo", 
																 "Borderless,(2)photos",
																 "Borderless,(4)photos"
															 });
		}

		private void AddGreetingCardPackages()
		{
			comboBoxPhotoPackage.Items.AddRange(new object[] {
																"Half fold card, outside 1",
																"Half fold card, outside 2",
																"Half fold card, inside 1",
																"Half fold card, inside 2"
															 });
		}

		/// <summary>
		/// Sizes two preview panels to the paper's aspect ratio and centers them inside their
		/// containers. The Graphics is used only to get the DPI for CalcPaperSize, and it is
		/// disposed in finally.
		/// </summary>
		private void AdjustPreviewPanel()
		{
			System.Drawing.Graphics g = panelPackagePreview.CreateGraphics();
			try
			{
				// Resize groupBoxPreview and parent panel
				SizeF printPaperSize = CalcPaperSize(g);
				// The smaller of the two ratios is used so the whole page fits. For example, a
				// paper of 850x1100 in a 400x400 box gives ratios 0.47 and 0.36. The scale is
				// 0.36, so the page becomes about 309x400, centered at X 45.
				float scale = Math.Min(groupBoxPreview.Width / (float)printPaperSize.Width, 
					groupBoxPreview.Height / (float)printPaperSize.Height);

				RectangleF paperRect = new RectangleF(0, 0, 
					printPaperSize.Width * scale, printPaperSize.Height * scale);
				paperRect.X = (groupBoxPreview.Width - paperRect.Width) / 2;
				paperRect.Y = (groupBoxPreview.Height - paperRect.Height) / 2;
				// Shrinking by 10 on each side turns that example into about 289x380 at (55,10).
				// Point.Truncate and Size.Truncate then drop the fractions.
				paperRect.Inflate(-10, -10);	// leave enough space for draw button border
				panelPreview.Location = Point.Truncate(paperRect.Location);
				panelPreview.Size = Size.Truncate(paperRect.Size);
				groupBoxPreview.Invalidate(true);

				// Resize group box for preview photo packages
				scale = Math.Min(panelPackage.Width / (float)printPaperSize.Width, 
					panelPackage.Height / (float)printPaperSize.Height);
				paperRect = new RectangleF(0, 0, printPaperSize.Width * scale, printPaperSize.Height * scale);
				paperRect.X = (panelPackage.Width - paperRect.Width) / 2;
				paperRect.Y = (panelPackage.Height - paperRect.Height) / 2;
				panelPackagePreview.Location = Point.Truncate(paperRect.Location);
				panelPackagePreview.Size = Size.Truncate(paperRect.Size);
				groupBoxPackagePreview.Invalidate(true);
			} 
			catch (System.Exception e)
			{
				LoggingError("PhotoFrameForm:AdjustPreviewPanel - " + e.ToString());
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}
		}

		/// <summary>
		/// With no page, a placeholder frame is drawn directly on g. With a page, a frame rectangle
		/// is added to the base layer. When the object already existed (bNewObj false), the photo
		/// objects with the same index are also fitted to the new frame, using the form's best-fit
		/// and crop flags.
		/// </summary>
		protected override void RenderObjects(System.Drawing.Graphics g, CustomGraphicObjects.GraphicPage page, 
			Rectangle Frame, int index, bool bNewObj)
		{

			if (page == null)
				DrawFrame(g, Frame);
			else
			{
				// Frame is a Rectangle, so this picks the Rectangle overload of AddObjectToPage.
				// The same Rectangle converts implicitly to RectangleF for RegenerateImageObject.
				AddObjectToPage(page, Frame, index);
				if (!bNewObj)
					RegenerateImageObject(page, Frame, index, bFrameBestFit, bFrameCropToFit);
			}
		}
        
		/// <summary>
		/// Places the frame at (xoffset, yoffset) with Frame's size. Frame's own location is
		/// ignored.
		/// </summary>
		private void AddObjectToPage(CustomGraphicObjects.GraphicPage page, 
			Rectangle Frame, float xoffset, float yoffset, int index)
		{
            // Layer 1 is the "base layer" in the order that GeneratePage builds. That layer is
            // emptied at the start of RegeneratePage, so frames are added fresh on every layout
            // pass.
            CustomGraphicObjects.GraphicLayer layer = page.GetLayerAt(1);

			CustomGraphicObjects.GraphicRectangle frameObj = 
				new CustomGraphicObjects.GraphicRectangle(xoffset, yoffset, Frame.Size);
			frameObj.LineColor = Color.Gray;
			frameObj.LineStyle = CustomGraphicObjects.LineStyle.Solid;
			frameObj.FillColor = Color.Silver;
			frameObj.FillStyle = CustomGraphicObjects.FillStyle.SolidColor;
			// Index links this frame to the photo objects on layer 2 that RegenerateImageObject
			// looks up.
			frameObj.Index = index;

			layer.AddObject(frameObj);
        }

		/// <summary>
		/// Same as the offset overload, but it keeps the Rectangle's own location.
		/// </summary>
		private void AddObjectToPage(CustomGraphicObjects.GraphicPage page, 
			Rectangle Frame, int index)
		{
            CustomGraphicObjects.GraphicLayer layer = page.GetLayerAt(1);

			CustomGraphicObjects.GraphicRectangle frameObj = 
				new CustomGraphicObjects.GraphicRectangle(Frame);
			frameObj.LineColor = Color.Gray;
			frameObj.LineStyle = CustomGraphicObjects.LineStyle.Solid;
			frameObj.FillColor = Color.Silver;
			frameObj.FillStyle = CustomGraphicObjects.FillStyle.SolidColor;
			frameObj.Index = index;
			
			layer.AddObject(frameObj);
		}

		/// <summary>
		/// Same as above, but it keeps fractional coordinates from a RectangleF.
		/// </summary>
		private void AddObjectToPage(CustomGraphicObjects.GraphicPage page, 
			RectangleF Frame, int index)
		{
            CustomGraphicObjects.GraphicLayer layer = page.GetLayerAt(1);

			CustomGraphicObjects.GraphicRectangle frameObj = 
				new CustomGraphicObjects.GraphicRectangle(Frame);
			frameObj.LineColor = Color.Gray;
			frameObj.LineStyle = CustomGraphicObjects.LineStyle.Solid;
			frameObj.FillColor = Color.Silver;
			frameObj.FillStyle = CustomGraphicObjects.FillStyle.SolidColor;
			frameObj.Index = index;
			
			layer.AddObject(frameObj);
		}

		/// <summary>
		/// Scans the whole photo layer, not only the first match, so every object with this index
		/// is fitted to the frame.
		/// </summary>
		private void RegenerateImageObject(CustomGraphicObjects.GraphicPage page, RectangleF frame, 
			int index, bool bBestFit, bool bCropToFit)
		{
            CustomGraphicObjects.GraphicLayer layer = page.GetLayerAt(2);
			for (int i = 0; i < layer.ObjectCount; i++)
			{
                CustomGraphicObjects.GraphicObject obj = layer.GetObjectAt(i);
				if (obj.Index == index)
				{
					// this will just change the size of the image object
					// but not it's actual size
					obj.Regenerate(frame, bBestFit, bCropToFit);
				}
			}
		}
		
		/// <summary>
		/// A missing bitmap gets the gray placeholder frame in its place.
		/// </summary>
		private void DrawPhoto(System.Drawing.Graphics g, Bitmap b, Rectangle Frame)
		{
			if (b != null)
            {
                DrawBestFitBitmap(g, b, Frame);
            }
            else
            {
				DrawFrame(g, Frame);
            }
		}

		private void DrawFrame(System.Drawing.Graphics g, Rectangle frame)
		{
			// The fill is painted after the outline, so it covers the inner half of the pen
			// stroke.
			g.DrawRectangle(m_Pen, frame);
			g.FillRectangle(m_Brush, frame);
		}

		/// <summary>
		/// Draws b into clientRect, cropped or stretched according to options.PackageCropToFit. The
		/// bitmap is rotated in place when its orientation differs from the target's. The finally
		/// block turns it back, so the caller's bitmap is unchanged even if drawing throws.
		/// </summary>
		private void DrawBestFitBitmap(System.Drawing.Graphics g, Bitmap b, RectangleF clientRect)
		{
			bool bRestore = false;
			try 
			{
				if (b == null)
					return;

				// A square bitmap takes the else branch, so it is rotated whenever the target is
				// wider than it is tall.
				if (b.Width > b.Height)
				{
					if (clientRect.Height > clientRect.Width)
						bRestore = true;
				}
				else
				{
					if (clientRect.Width > clientRect.Height)
						bRestore = true;
				}

				if (bRestore)
					b.RotateFlip(RotateFlipType.Rotate90FlipNone);

				if (options.PackageCropToFit)
				{
					// The crop keeps the target's aspect ratio. A 3000x2000 bitmap into 600x300
					// gives a scale of min(5, 6.67) = 5 and a source of 3000x1500 at Y 250. That
					// trims 250 pixels from the top and bottom.
					SizeF originalSize = b.Size;
					float scale = Math.Min(originalSize.Width / (float)clientRect.Width, 
						originalSize.Height / (float)clientRect.Height);
						
					RectangleF rc = new RectangleF(0, 0, clientRect.Width * scale, 
						clientRect.Height * scale);
					rc.X = (originalSize.Width - rc.Width) / 2;
					rc.Y = (originalSize.Height - rc.Height) / 2;
					g.DrawImage(b, clientRect, rc, GraphicsUnit.Pixel);
				}
				else
					g.DrawImage(b, clientRect);
			}
			catch (System.Exception e)
			{
				LoggingError("PhotoFrameForm:DrawBestFitBitmap - " + e.ToString());
			}
            finally
            {
				// The bitmap is rotated back only when it was rotated. A null bitmap returns early
				// with bRestore still false.
				if (bRestore == true)
					b.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
		}

		/// <summary>
		/// Returns the pixel size of a letter page, 8.5 by 11 inches with width and height swapped
		/// for landscape, at the DPI of the Graphics given. It returns Size.Empty if the conversion
		/// throws.
		/// </summary>
		private Size CalcPaperSize(System.Drawing.Graphics g)
		{

			try 
			{
                int iWidth, iHeight;
				if (bLanscape) 
				{
					iWidth = Utils.ConvertToPixels(11, Unit.Inch, g.DpiX);
					iHeight = Utils.ConvertToPixels(8.5F, Unit.Inch, g.DpiY);
				} 
				else 
				{
					iWidth = Utils.ConvertToPixels(8.5F, Unit.Inch, g.DpiX);
					iHeight = Utils.ConvertToPixels(11, Unit.Inch, g.DpiY);
				}
				return (new Size(iWidth, iHeight));
			}
			catch (System.Exception e)
			{
				LoggingError("PhotoFrameForm:CalcPaperSize - " + e.ToString());
				return(Size.Empty);
			}
		}

		private void ReDrawPreviewPanel()
		{
			// Passing true also invalidates the child controls, so they repaint as well.
			photoViewerPreview.Invalidate(true);
		}

		/// <summary>
		/// Discards the current page and builds a new one for the selected package, then hands it
		/// to the preview viewer.
		/// </summary>
		private void GeneratePage()
		{
			Bitmap bm = null;
			Graphics g = photoViewerPreview.CreateGraphics();
			try
			{
				Size sz = CalcPaperSize(g);

				// The old page is disposed before it is replaced, so it must not be used elsewhere
				// after this call.
				if (_currentPage != null)
					_currentPage.Dispose();

				_currentPage = new CustomGraphicObjects.GraphicPage();
				_currentPage.Position = new RectangleF(new PointF(0, 0), (SizeF)sz);

                // Background (0) and base (1) are added before the layout call because frames go
                // on layer 1. The photo (2) and frame (3) layers do not exist until after the
                // package method returns.
                CustomGraphicObjects.GraphicLayer layer = 
                                            new CustomGraphicObjects.GraphicLayer();
				layer.Title = "background layer";
				_currentPage.AddLayer(layer);

				layer = new CustomGraphicObjects.GraphicLayer();
				layer.Title = "base layer";
				_currentPage.AddLayer(layer);

				string packageName = comboBoxPhotoPackage.Text;

				// The pen width and package offset are converted at the viewer's DPI before
				// layout, so the package method sees preview-pixel values.
				m_Pen.Width = (float)Utils.ConvertToPixels(previewPenWidth, Unit.Inch, g.DpiX);

				packageOffset = Utils.ConvertToPixels(options.PackageOffset, Unit.Inch, g.DpiX);

				if (packageName == "(1)8x10in.")
				{
					// true is passed here, while RegeneratePage passes false for the same package.
					bm = PrintPackage8x10in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)5x7in.")
				{
					bm = PrintPackage2_5x7in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)4x10in.")
				{
					bm = PrintPackage2_4x10in(g, _currentPage, sz, true);
				}
				else if (packageName == "(3)4x7in.")
				{
					bm = PrintPackage3_4x7in(g, _currentPage, sz, true);
				}
				else if (packageName == "(3)4x6in.")
				{
					bm = PrintPackage3_4x6in(g, _currentPage, sz, true);
				}
				else if (packageName == "(4)4x5in.")
				{
					bm = PrintPackage4_4x5in(g, _currentPage, sz, true);
				}
				else if (packageName == "(5)3.5x5in.")
				{
					bm = PrintPackage5_35x5in(g, _currentPage, sz, true);
				}
				else if (packageName == "(8)2.5x3.5in.")
				{
					bm = PrintPackage8_25x35in(g, _currentPage, sz, true);
				}
				else if (packageName == "(20)2x2in.")
				{
					bm = PrintPackage20_2x2in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)8x8in.,(4)2x2in.")
				{
					bm = PrintPackage1_8x8_4_2x2in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)5x7in.,(2)4x6in.")
				{
					bm = PrintPackage1_5x7_2_4x6in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)5x7in.,(1)4x6in.,(1)3.5x5in.")
				{
					bm = PrintPackage1_5x7_1_4x6_1_35x5in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)5x7in.,(3)3.5x5in.")
				{
					bm = PrintPackage1_5x7_3_35x5in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)5x7in.,(6)2.5x3.5in.")
				{
					bm = PrintPackage1_5x7_6_25x35in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)5x5in.,(5)2x2in.")
				{
					bm = PrintPackage2_5x5_5_2x2in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)4x6in.,(2)3.5x5in.")
				{
					bm = PrintPackage2_4x6_2_35x5in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)4x6in.,(4)2.5x3.5in.")
				{
					bm = PrintPackage2_4x6_4_25x35in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.")
				{
					bm = PrintPackage1_4x6_5_25x35_2_16x2in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.")
				{
					bm = PrintPackage1_4x6_2_35x5_4_16x2in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)4x5in.,(5)2.5x3.5in.")
				{
					bm = PrintPackage2_4x5_5_25x35in(g, _currentPage, sz, true);
				}
				else if (packageName == "(1)4x5in.,(8)2.5x3.5in.")
				{
					bm = PrintPackage1_4x5_8_25x35in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)4x5in.,(4)2x3in.,(4)1.6x2in.")
				{
					bm = PrintPackage2_4x5_4_2x3_4_16_2in(g, _currentPage, sz, true);
				}
				else if (packageName == "(2)3.5x5in.,(6)2.5x3.5in.")
				{
					bm = PrintPackage2_35x5_6_25x35in(g, _currentPage, sz, true);
				}
				else if (packageName == "(3)3x5in.,(3)2x3in.")
				{
					bm = PrintPackage3_3x5_3_2x3in(g, _currentPage, sz, true);
				}
				else if (packageName == "(4)3x5in.,(4)2x3in.,(1)2x2in.")
				{
					bm = PrintPackage4_3x5_4_2x3_1_2x2in(g, _currentPage, sz, true);
				}
				else if (packageName == "Borderless,(1)photo")
				{
					bm = PrintPackage_Borderless_1(g, _currentPage, sz, true);
				}
				else if (packageName == "Borderless,(2)photos")
				{
					bm = PrintPackage_Borderless_2(g, _currentPage, sz, true);
				}
				else if (packageName == "Borderless,(4)photos")
				{
					bm = PrintPackage_Borderless_4(g, _currentPage, sz, true);
				}
				
				// These indices are the ones used by RegenerateImageObject and RegeneratePage, so
				// the order matters.
				layer = new CustomGraphicObjects.GraphicLayer();
				layer.Title = "photo layer";
				_currentPage.AddLayer(layer);

				layer = new CustomGraphicObjects.GraphicLayer();
				layer.Title = "frame layer";
				_currentPage.AddLayer(layer);

				photoViewerPreview.Page = _currentPage;
				photoViewerPreview.Invalidate(true);
			}
			catch (System.Exception e)
			{
				LoggingError("PhotoFrameForm:GeneratePage - " + e.ToString());
			}
			finally
			{
				if (g != null)
					g.Dispose();
				// The bitmap returned by the package method is disposed here and is not kept. It
				// stays null when no package text matched.
				if (bm != null)
					bm.Dispose();
			}
		}

		/// <summary>
		/// Re-lays out the existing page for a new paper size or new options, keeping its photo and
		/// frame objects. It relies on GeneratePage having built _currentPage with the four-layer
		/// order. If it has not, the resulting exception is logged.
		/// </summary>
		private void RegeneratePage()
		{
			Bitmap bm = null;
			Graphics g = photoViewerPreview.CreateGraphics();
			try
			{
				Size sz = CalcPaperSize(g);
				_currentPage.Position = new RectangleF(new PointF(0, 0), (SizeF)sz);

                // The base-layer frames are removed because the package method below adds them
                // again.
                CustomGraphicObjects.GraphicLayer layer = _currentPage.GetLayerAt(1);
				layer.RemoveAllObjects();

				// call regenerate on all objects in the imageLayer and update
				// the size
				layer = _currentPage.GetLayerAt(2);
				// Photo objects are fitted to the page with best-fit off and crop-to-fit on. Frame
				// objects, below, get both flags off.
				layer.RegenerateObject(_currentPage.Position, false, true);

				// regenerate all objects in framelayer and update the size
				layer = _currentPage.GetLayerAt(3);
				layer.RegenerateObject(_currentPage.Position, false, false);


				string packageName = comboBoxPhotoPackage.Text;
				m_Pen.Width = (float)Utils.ConvertToPixels(previewPenWidth, Unit.Inch, g.DpiX);

				packageOffset = Utils.ConvertToPixels(options.PackageOffset, Unit.Inch, g.DpiX);

				if (packageName == "(1)8x10in.")
				{
					// false is passed so the package method treats the frames as existing objects,
					// unlike the true passed in GeneratePage.
					bm = PrintPackage8x10in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)5x7in.")
				{
					bm = PrintPackage2_5x7in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)4x10in.")
				{
					bm = PrintPackage2_4x10in(g, _currentPage, sz, false);
				}
				else if (packageName == "(3)4x7in.")
				{
					bm = PrintPackage3_4x7in(g, _currentPage, sz, false);
				}
				else if (packageName == "(3)4x6in.")
				{
					bm = PrintPackage3_4x6in(g, _currentPage, sz, false);
				}
				else if (packageName == "(4)4x5in.")
				{
					bm = PrintPackage4_4x5in(g, _currentPage, sz, false);
				}
				else if (packageName == "(5)3.5x5in.")
				{
					bm = PrintPackage5_35x5in(g, _currentPage, sz, false);
				}
				else if (packageName == "(8)2.5x3.5in.")
				{
					bm = PrintPackage8_25x35in(g, _currentPage, sz, false);
				}
				else if (packageName == "(20)2x2in.")
				{
					bm = PrintPackage20_2x2in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)8x8in.,(4)2x2in.")
				{
					bm = PrintPackage1_8x8_4_2x2in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)5x7in.,(2)4x6in.")
				{
					bm = PrintPackage1_5x7_2_4x6in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)5x7in.,(1)4x6in.,(1)3.5x5in.")
				{
					bm = PrintPackage1_5x7_1_4x6_1_35x5in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)5x7in.,(3)3.5x5in.")
				{
					bm = PrintPackage1_5x7_3_35x5in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)5x7in.,(6)2.5x3.5in.")
				{
					bm = PrintPackage1_5x7_6_25x35in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)5x5in.,(5)2x2in.")
				{
					bm = PrintPackage2_5x5_5_2x2in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)4x6in.,(2)3.5x5in.")
				{
					bm = PrintPackage2_4x6_2_35x5in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)4x6in.,(4)2.5x3.5in.")
				{
					bm = PrintPackage2_4x6_4_25x35in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.")
				{
					bm = PrintPackage1_4x6_5_25x35_2_16x2in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.")
				{
					bm = PrintPackage1_4x6_2_35x5_4_16x2in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)4x5in.,(5)2.5x3.5in.")
				{
					bm = PrintPackage2_4x5_5_25x35in(g, _currentPage, sz, false);
				}
				else if (packageName == "(1)4x5in.,(8)2.5x3.5in.")
				{
					bm = PrintPackage1_4x5_8_25x35in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)4x5in.,(4)2x3in.,(4)1.6x2in.")
				{
					bm = PrintPackage2_4x5_4_2x3_4_16_2in(g, _currentPage, sz, false);
				}
				else if (packageName == "(2)3.5x5in.,(6)2.5x3.5in.")
				{
					bm = PrintPackage2_35x5_6_25x35in(g, _currentPage, sz, false);
				}
				else if (packageName == "(3)3x5in.,(3)2x3in.")
				{
					bm = PrintPackage3_3x5_3_2x3in(g, _currentPage, sz, false);
				}
				else if (packageName == "(4)3x5in.,(4)2x3in.,(1)2x2in.")
				{
					bm = PrintPackage4_3x5_4_2x3_1_2x2in(g, _currentPage, sz, false);
				}
				else if (packageName == "Borderless,(1)photo")
				{
					bm = PrintPackage_Borderless_1(g, _currentPage, sz, false);
				}
				else if (packageName == "Borderless,(2)photos")
				{
					bm = PrintPackage_Borderless_2(g, _currentPage, sz, false);
				}
				else if (packageName == "Borderless,(4)photos")
				{
					bm = PrintPackage_Borderless_4(g, _currentPage, sz, false);
				}
				// The page object is unchanged, so invalidating the viewer is enough and no
				// reassignment is needed.
				photoViewerPreview.Invalidate(true);
			}
			catch (System.Exception e)
			{
				LoggingError("PhotoFrameForm:RegeneratePage - " + e.ToString());
			}
			finally
			{
				if (g != null)
					g.Dispose();
				if (bm != null)
					bm.Dispose();
			}
		}
	}
}
