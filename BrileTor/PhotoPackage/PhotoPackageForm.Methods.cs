/*
 * Supports the photo package form: it shows help balloons for the link labels, fetches photos from
 * the preview's album document, fills the package combo box, sizes the preview panels to the
 * paper's shape, draws photos fitted to a frame, and builds the preview page for the selected
 * package. GeneratePage creates a new GraphicPage with a background layer (index 0) and a base
 * layer (index 1). It then calls the layout method that matches the combo box text, and only
 * afterwards adds the photo layer (index 2). RegeneratePage reuses that page: it clears layer 1,
 * refits layer 2, and runs the same layout again with bNewObj false, so GeneratePage must have run
 * first. Failures are caught and logged twice, first with full detail at Debug level and then as a
 * short Exception entry.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using BrileTor.ExtendedInterface;
using BrileTor.PhotoMessageBox;
using Unit = BrileTor.SystemFramework.Unit;

namespace BrileTor.PhotoPackage
{
	public partial class PhotoPackageForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates a new TipBalloon on each call and stores it in tipBalloon, replacing the
		/// previous reference. The text is looked up by resource id, and the balloon is placed at
		/// the current mouse position.
		/// </summary>
		private void ShowMessageBox(string id)
		{
			try
			{
				this.tipBalloon = new TipBalloon();
				this.tipBalloon.Message = StringManager.GetString(id);
				// Control.MousePosition is in screen coordinates, so it is converted to this
				// form's client space before the balloon is positioned relative to the form.
				Point p = new Point(System.Windows.Forms.Control.MousePosition.X,System.Windows.Forms.Control.MousePosition.Y);
				p = PointToClient(p);
				this.tipBalloon.setBalloonPosition(this,p);
				this.tipBalloon.Show();
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:ShowMessageBox - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:ShowMessageBox - Error");
			}
		}

		/// <summary>
		/// Each link label handler only picks the resource id of the help text to show at the click
		/// point.
		/// </summary>
		private void linkLabelBorderless_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_PRINT_BORDERLESS");
		}

		private void linkLabelFrame_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_PRINT_INDIVIDUALPHOTO");
		}

		private void linkLabelBackground_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_PRINT_PHOTOPACKAGE");
		}

		private void linkLabelPackageCropToFit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ShowMessageBox("IDS_PRINT_PHOTOPACKAGE_CROPFIT");
		}

		private void linkLabelPackageOffset_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowMessageBox("IDS_PRINT_PHOTOPACKAGE_OFFSET");
		}

		/// <summary>
		/// Lazily creates the entry's photo on first access. Returns null when index is not below
		/// Images.Count, or when the document cast, creation or any other step throws.
		/// </summary>
		private Bitmap GetPhotoAt(int index)
		{
			Bitmap photo = null;
			try
			{
				PhotoAlbumDocument document = (PhotoAlbumDocument)photoPreview.Document;
				if (index < document.Images.Count)
				{
					ImageEntry entry = document.Images[index];
					if (!entry.PhotoCreated)
						entry.CreatePhoto();
					photo = entry.Photo;
				}
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:GetPhotoAt - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:GetPhotoAt - Error");
			}
			return photo;
		}

		/// <summary>
		/// Does the same as GetPhotoAt for the form's current index.
		/// </summary>
		private Bitmap GetCurrentPhoto()
		{
			Bitmap photo = null;
			try
			{
				PhotoAlbumDocument document = (PhotoAlbumDocument)photoPreview.Document;
				if (current < document.Images.Count)
				{
					ImageEntry entry = document.Images[current];
					if (!entry.PhotoCreated)
						entry.CreatePhoto();
					photo = entry.Photo;
				}
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:GetCurrentPhoto - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:GetCurrentPhoto - Error");
			}
			return photo;
		}
		
		/// <summary>
		/// The page label is 1-based. With current 0 and 3 pages it reads "Page 1 of 3", with Back
		/// disabled and Forward enabled. With current 2, Forward becomes disabled because 2 &lt; 2
		/// is false. With no pages, Forward is disabled because 0 &lt; -1 is false.
		/// </summary>
		private void UpdatePageCountStatus()
		{
			this.labelPageCountStatus.Text = "Page " + ((int)(current + 1)).ToString() + " of " + m_pages.Count.ToString();
			if (current == 0)
				this.xpButtonBackward.Enabled = false;
			else
				this.xpButtonBackward.Enabled = true;

			if (current < m_pages.Count - 1)
				this.xpButtonForward.Enabled = true;
			else
				this.xpButtonForward.Enabled = false;
		}

		private void AddPhotoPackages()
		{
			// These texts are matched character for character in GeneratePage and RegeneratePage,
			// so editing one here needs the same edit in both dispatch chains. Otherwise the page
			// is built with no frames for that item.
			string[] itemNames = new string[] 
			{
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
			};
			comboBoxPhotoPackage.Items.AddRange(itemNames);
		}

		/// <summary>
		/// Uses the same exact-text dispatch as the photo packages, which routes the three items to
		/// the Borderless layout methods.
		/// </summary>
		private void AddBorderlessPackages()
		{
			string[] itemNames = new string[] 
			{
				"Borderless,(1)photo", 
				"Borderless,(2)photos", 
				"Borderless,(4)photos"
			};
			comboBoxPhotoPackage.Items.AddRange(itemNames);
		}

		private void AddGreetingCardPackages()
		{
			string[] itemNames = new string[] 
			{
				"Half fold card, outside 1", 
				"Half fold card, outside 2", 
				"Half fold card, inside 1", 
				"Half fold card, inside 2"
			};
			comboBoxPhotoPackage.Items.AddRange(itemNames);
		}

		/// <summary>
		/// Uses the Graphics only to read the device DPI for CalcPaperSize. Each preview panel is
		/// fitted inside its container at the paper's aspect ratio and centred.
		/// </summary>
		private void AdjustPreviewPanel()
		{
			Graphics g = panelPackagePreview.CreateGraphics();
			try
			{
				SizeF paperSize = CalcPaperSize(g);
				// The smaller of the two scale factors makes the paper fit both dimensions. For
				// example, a 400x300 group box and an 850x1100 paper give min(0.4706, 0.2727) =
				// 0.2727, so the rectangle is about 231.8x300 with X = 84.1 and Y = 0.
				float ratio = Math.Min((float)(this.groupBoxPreview.Width / paperSize.Width),
					(float)(this.groupBoxPreview.Height / paperSize.Height));
				RectangleF rc = new RectangleF(0, 0, paperSize.Width*ratio, paperSize.Height*ratio);
				rc.X = (this.groupBoxPreview.Width - rc.Width) / 2;
				rc.Y = (this.groupBoxPreview.Height - rc.Height) / 2;
				// Shrinks the rectangle by 10 px on every side to leave a margin inside the group
				// box. The example above becomes 211.8x280 at (94.1, 10), which is truncated to
				// 211x280 at (94, 10).
				rc.Inflate(-10, -10);
				this.panelPreview.Location = Point.Truncate(rc.Location);
				this.panelPreview.Size = Size.Truncate(rc.Size);
				this.groupBoxPreview.Invalidate(true);

				// The package panel gets the same fit and centring against panelPackage, but
				// without the 10 px inset.
				ratio = Math.Min((float)(this.panelPackage.Width / paperSize.Width),
					(float)(this.panelPackage.Height / paperSize.Height));
				rc = new RectangleF(0, 0, paperSize.Width*ratio, paperSize.Height*ratio);
				rc.X = (this.panelPackage.Width - rc.Width) / 2;
				rc.Y = (this.panelPackage.Height - rc.Height) / 2;
				this.panelPackagePreview.Location = Point.Truncate(rc.Location);
				this.panelPackagePreview.Size = Size.Truncate(rc.Size);
				this.groupBoxPackagePreview.Invalidate(true);
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:AdjustPreviewPanel - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:AdjustPreviewPanel - Error");
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}
		}

		/// <summary>
		/// With no page, a placeholder frame is drawn directly into g. Otherwise a frame rectangle
		/// is added to the base layer. When the objects already exist (bNewObj false), the photo
		/// object with the same index in layer 2 is refitted to the frame using the form's
		/// bFrameBestFit and bFrameCropToFit settings.
		/// </summary>
		protected virtual void RenderObjects(Graphics g, GraphicPage page, Rectangle Frame, int index, bool bNewObj)
		{
			if (page == null)
			{
				DrawFrame(g, Frame);
				return;
			}

			AddObjectToPage(page, Frame, index);
			if (!bNewObj)
				this.RegenerateImageObject(page, Frame, index, bFrameBestFit, bFrameCropToFit);
		}

		/// <summary>
		/// Places the frame at the given offsets with Frame's size, so Frame's own location is
		/// ignored. All AddObjectToPage overloads add to layer 1, and Index links the frame to
		/// photo objects in layer 2 with the same index.
		/// </summary>
		private void AddObjectToPage(GraphicPage page, Rectangle Frame, float xoffset, float yoffset, int index)
		{
			/// create rectangle image with graphic object
			GraphicLayer layer = page.GetLayerAt(1);
			GraphicRectangle gframe = new GraphicRectangle(xoffset, yoffset, Frame.Size);
			gframe.LineColor = Color.Gray;
			gframe.LineStyle = LineStyle.Solid;
			gframe.FillColor = Color.Silver;
			gframe.FillStyle = FillStyle.Solid;
			gframe.Index = index;
			layer.AddObject(gframe);
		}

		private void AddObjectToPage(GraphicPage page, Rectangle Frame, int index)
		{
			/// create rectangle image with graphic object
			GraphicLayer layer = page.GetLayerAt(1);
			// Keeps Frame's own integer location and size.
			GraphicRectangle gframe = new GraphicRectangle(Frame);
			gframe.LineColor = Color.Gray;
			gframe.LineStyle = LineStyle.Solid;
			gframe.FillColor = Color.Silver;
			gframe.FillStyle = FillStyle.Solid;
			gframe.Index = index;
			layer.AddObject(gframe);
		}

		private void AddObjectToPage(GraphicPage page, RectangleF Frame, int index)
		{
			/// create rectangle image with graphic object
			GraphicLayer layer = page.GetLayerAt(1);
			// Keeps Frame's fractional location and size as given.
			GraphicRectangle gframe = new GraphicRectangle(Frame);
			gframe.LineColor = Color.Gray;
			gframe.LineStyle = LineStyle.Solid;
			gframe.FillColor = Color.Silver;
			gframe.FillStyle = FillStyle.Solid;
			gframe.Index = index;
			layer.AddObject(gframe);
		}

		/// <summary>
		/// Walks every object in the photo layer. Every object whose Index matches is regenerated,
		/// so duplicate indexes are all refitted to the same frame.
		/// </summary>
		private void RegenerateImageObject(GraphicPage page, RectangleF frame, int index, bool bBestFit, bool bCropToFit)
		{
			GraphicLayer layer = page.GetLayerAt(2);
			for (int i=0; i<layer.ObjectCount; i++)
			{
				GraphicObject obj = layer.GetObjectAt(i);
				if (obj.Index == index)
					obj.Regenerate(frame, bBestFit, bCropToFit);
			}
		}

		/// <summary>
		/// A missing bitmap falls back to the placeholder frame, so the slot stays visible.
		/// </summary>
		private void DrawPhoto(Graphics g, Bitmap b, Rectangle Frame)
		{
			if (b != null)
			{
				DrawBestFitBitmap(g, b, Frame);
			}
			else
				DrawFrame(g, Frame);
		}

		/// <summary>
		/// The outline is drawn first and the fill second, so the fill paints over the part of the
		/// outline that overlaps the rectangle's interior.
		/// </summary>
		private void DrawFrame(Graphics g, Rectangle frame)
		{
			g.DrawRectangle(m_Pen, frame);
			g.FillRectangle(m_Brush, frame);
		}

		/// <summary>
		/// Makes the bitmap's orientation match the frame's, then either crops the centre to the
		/// frame's aspect or stretches the whole image into the frame.
		/// </summary>
		private void DrawBestFitBitmap(Graphics g, Bitmap b, RectangleF clientRect)
		{
			bool bRotated = false;
			try
			{
				if (b == null)
					return;

				// A landscape bitmap in a portrait frame is rotated. A portrait or square bitmap
				// in a landscape frame is rotated too, since equal width and height falls to the
				// else branch.
				if (b.Width > b.Height)
				{
					if (clientRect.Height > clientRect.Width)
						bRotated = true;
				}
				else if (clientRect.Width > clientRect.Height)
					bRotated = true;

				// Rotates the caller's bitmap in place, so the finally block must undo it;
				// otherwise later draws of the same Bitmap would see it turned.
				if (bRotated)
					b.RotateFlip(RotateFlipType.Rotate90FlipNone);

				if (options.PackageCropToFit)
				{
					SizeF bmpSize = b.Size;
					// The smaller ratio yields the largest source rectangle with the frame's
					// aspect that fits in the bitmap. For a 3000x2000 bitmap and a 600x300 frame,
					// ratio = min(5, 6.67) = 5, so the source is 3000x1500 at Y = 250, trimming
					// 250 px from the top and the bottom.
					float ratio = Math.Min((float)(bmpSize.Width / clientRect.Width),
						(float)(bmpSize.Height / clientRect.Height));
					RectangleF srcRect = new RectangleF(0,0, clientRect.Width*ratio, clientRect.Height*ratio);
					srcRect.X = (bmpSize.Width-srcRect.Width)/2;
					srcRect.Y = (bmpSize.Height-srcRect.Height)/2;
					g.DrawImage(b, clientRect, srcRect, GraphicsUnit.Pixel);
				}
				else
				{
					// Without cropping, the whole bitmap is scaled to the frame, which can distort
					// the image when the aspects differ.
					g.DrawImage(b, clientRect);
				}
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:PrintBestFitPage - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:PrintBestFitPage - Error");
			}
			finally
			{
				// Runs even after an exception or the early null return; bRotated is still false
				// in those cases, so nothing is turned back unless it was turned.
				if (bRotated)
					b.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
		}

		/// <summary>
		/// Gives the size of an 8.5x11 inch page in device pixels, using the horizontal DPI for
		/// width and the vertical DPI for height. When bLanscape is set, the two sides are swapped.
		/// </summary>
		private Size CalcPaperSize(Graphics g)
		{
			try
			{
				int width, height;
				if (bLanscape)
				{
					width = Utils.ConvertToPixels((float)11, Unit.Inch, g.DpiX);
					height = Utils.ConvertToPixels((float)8.5, Unit.Inch, g.DpiY);
				}
				else
				{
					width = Utils.ConvertToPixels((float)8.5, Unit.Inch, g.DpiX);
					height = Utils.ConvertToPixels((float)11, Unit.Inch, g.DpiY);
				}
				return new Size(width, height);
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:CalcPaperSize - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:CalcPaperSize - Error");
				// On failure, callers receive Size.Empty and go on scaling against a zero-sized
				// paper.
				return Size.Empty;
			}
		}

		/// <summary>
		/// Passing true also invalidates the viewer's child controls.
		/// </summary>
		private void ReDrawPreviewPanel()
		{
			photoViewerPreview.Invalidate(true);
		}
		
		/// <summary>
		/// The Graphics from the viewer is used only for DPI-based conversions, and it is disposed
		/// in finally along with any bitmap the layout returns.
		/// </summary>
		private void GeneratePage()
		{
            Bitmap bmpPreview = null;
			Graphics g = photoViewerPreview.CreateGraphics();
			Rectangle rc = photoViewerPreview.ClientRectangle;
			try
			{
				Size paperSize = CalcPaperSize(g);

				// The previous page is disposed before it is replaced, so nothing else should keep
				// a reference to the old page.
				if (this._currentPage != null)
					_currentPage.Dispose();

				this._currentPage = new GraphicPage();
				this._currentPage.Position = new RectangleF(new PointF(0,0), paperSize);

				// The order of layers decides their indexes. Background is 0 and base is 1, and
				// base is the layer that AddObjectToPage writes frames into.
				GraphicLayer layer = new GraphicLayer();
				layer.Title = "background layer";
				this._currentPage.AddLayer(layer);

				layer = new GraphicLayer();
				layer.Title = "base layer";
				this._currentPage.AddLayer(layer);

				string selectedItemText = this.comboBoxPhotoPackage.Text;
				// The pen width and packageOffset are converted to pixels before the layout runs,
				// because the layout methods draw with these form fields.
				m_Pen.Width = Utils.ConvertToPixels(previewPenWidth, Unit.Inch, g.DpiX);
				this.packageOffset = Utils.ConvertToPixels((float)options.PackageOffset, Unit.Inch, g.DpiX);

				// Picks the layout by the exact combo box text. Text that matches none of the
				// branches leaves the page with empty layers. The true argument marks the frames
				// as new objects.
				if (selectedItemText == "(1)8x10in.")
					bmpPreview = PrintPackage8x10in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(2)5x7in.")
					bmpPreview = PrintPackage2_5x7in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(2)4x10in.")
					bmpPreview = PrintPackage2_4x10in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(3)4x7in.")
					bmpPreview = PrintPackage3_4x7in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(3)4x6in.")
					bmpPreview = PrintPackage3_4x6in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(4)4x5in.")
					bmpPreview = PrintPackage4_4x5in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(5)3.5x5in.")
					bmpPreview = PrintPackage5_35x5in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(8)2.5x3.5in.")
					bmpPreview = PrintPackage8_25x35in(g, this._currentPage, paperSize, true);		
				else if (selectedItemText == "(20)2x2in.")
					bmpPreview = PrintPackage20_2x2in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(1)8x8in.,(4)2x2in.")
					bmpPreview = PrintPackage1_8x8_4_2x2in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(1)5x7in.,(2)4x6in.")
					bmpPreview = PrintPackage1_5x7_2_4x6in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(1)5x7in.,(1)4x6in.,(1)3.5x5in.")
					bmpPreview = PrintPackage1_5x7_1_4x6_1_35x5in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(1)5x7in.,(3)3.5x5in.")
					bmpPreview = PrintPackage1_5x7_3_35x5in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(1)5x7in.,(6)2.5x3.5in.")
					bmpPreview = PrintPackage1_5x7_6_25x35in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(2)5x5in.,(5)2x2in.")
					bmpPreview = PrintPackage2_5x5_5_2x2in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(2)4x6in.,(2)3.5x5in.")
					bmpPreview = PrintPackage2_4x6_2_35x5in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(2)4x6in.,(4)2.5x3.5in.")
					bmpPreview = PrintPackage2_4x6_4_25x35in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.")
					bmpPreview = PrintPackage1_4x6_5_25x35_2_16x2in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.")
					bmpPreview = PrintPackage1_4x6_2_35x5_4_16x2in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(2)4x5in.,(5)2.5x3.5in.")
					bmpPreview = PrintPackage2_4x5_5_25x35in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(1)4x5in.,(8)2.5x3.5in.")
					bmpPreview = PrintPackage1_4x5_8_25x35in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(2)4x5in.,(4)2x3in.,(4)1.6x2in.")
					bmpPreview = PrintPackage2_4x5_4_2x3_4_16_2in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(2)3.5x5in.,(6)2.5x3.5in.")
					bmpPreview = PrintPackage2_35x5_6_25x35in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "(3)3x5in.,(3)2x3in.")
					bmpPreview = PrintPackage3_3x5_3_2x3in(g, this._currentPage, paperSize, true);				
				else if (selectedItemText == "(4)3x5in.,(4)2x3in.,(1)2x2in.")
					bmpPreview = PrintPackage4_3x5_4_2x3_1_2x2in(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "Borderless,(1)photo")
					bmpPreview = PrintPackage_Borderless_1(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "Borderless,(2)photos")
					bmpPreview = PrintPackage_Borderless_2(g, this._currentPage, paperSize, true);
				else if (selectedItemText == "Borderless,(4)photos")
					bmpPreview = PrintPackage_Borderless_4(g, this._currentPage, paperSize, true);

				// The photo layer is added only after the layout has run, so it is index 2 and
				// does not yet exist during generation. Passing true keeps RenderObjects from
				// calling RegenerateImageObject on it.
				layer = new GraphicLayer();
				layer.Title = "photo layer";
				this._currentPage.AddLayer(layer);

				// The new page replaces the viewer's page before the repaint.
				this.photoViewerPreview.Page = this._currentPage;
				this.photoViewerPreview.Invalidate(true);
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:PaintPackagePreview - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:PaintPackagePreview - Error");
			}
			finally
			{
				if (g != null)
					g.Dispose();
				if (bmpPreview != null)
					bmpPreview.Dispose();
			}
		}

		/// <summary>
		/// Rebuilds the existing page in place for a changed selection, orientation or option. It
		/// assumes _currentPage already has three layers from GeneratePage and keeps the same page
		/// object in the viewer.
		/// </summary>
		private void RegeneratePage()
		{
			Bitmap bmpPreview = null;
			Graphics g = photoViewerPreview.CreateGraphics();
			Rectangle rc = photoViewerPreview.ClientRectangle;
			try
			{
				Size paperSize = CalcPaperSize(g);
				// The position is recomputed because bLanscape may have changed the paper size
				// since the page was generated.
				this._currentPage.Position = new RectangleF(new PointF(0,0), paperSize);
				GraphicLayer layer = this._currentPage.GetLayerAt(1);
				// Clears the old frames from the base layer so that the layout can add fresh ones.
				layer.RemoveAllObjects();
				layer = this._currentPage.GetLayerAt(2);
				// First refits every photo object to the whole page with best fit off and crop on.
				// The false-flag layout call below then refits each photo whose index matches a
				// new frame, so photos without a matching frame keep the page-sized fit.
				layer.RegenerateObject(this._currentPage.Position, false, true);

				string selectedItemText = this.comboBoxPhotoPackage.Text;
				m_Pen.Width = Utils.ConvertToPixels(previewPenWidth, Unit.Inch, g.DpiX);
				this.packageOffset = Utils.ConvertToPixels((float)options.PackageOffset, Unit.Inch, g.DpiX);

				// Uses the same dispatch as GeneratePage, but with false, so each new frame also
				// regenerates the photo object that has its index.
				if (selectedItemText == "(1)8x10in.")
					bmpPreview = PrintPackage8x10in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(2)5x7in.")
					bmpPreview = PrintPackage2_5x7in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(2)4x10in.")
					bmpPreview = PrintPackage2_4x10in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(3)4x7in.")
					bmpPreview = PrintPackage3_4x7in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(3)4x6in.")
					bmpPreview = PrintPackage3_4x6in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(4)4x5in.")
					bmpPreview = PrintPackage4_4x5in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(5)3.5x5in.")
					bmpPreview = PrintPackage5_35x5in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(8)2.5x3.5in.")
					bmpPreview = PrintPackage8_25x35in(g, this._currentPage, paperSize, false);		
				else if (selectedItemText == "(20)2x2in.")
					bmpPreview = PrintPackage20_2x2in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(1)8x8in.,(4)2x2in.")
					bmpPreview = PrintPackage1_8x8_4_2x2in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(1)5x7in.,(2)4x6in.")
					bmpPreview = PrintPackage1_5x7_2_4x6in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(1)5x7in.,(1)4x6in.,(1)3.5x5in.")
					bmpPreview = PrintPackage1_5x7_1_4x6_1_35x5in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(1)5x7in.,(3)3.5x5in.")
					bmpPreview = PrintPackage1_5x7_3_35x5in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(1)5x7in.,(6)2.5x3.5in.")
					bmpPreview = PrintPackage1_5x7_6_25x35in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(2)5x5in.,(5)2x2in.")
					bmpPreview = PrintPackage2_5x5_5_2x2in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(2)4x6in.,(2)3.5x5in.")
					bmpPreview = PrintPackage2_4x6_2_35x5in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(2)4x6in.,(4)2.5x3.5in.")
					bmpPreview = PrintPackage2_4x6_4_25x35in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(1)4x6in.,(5)2.5x3.5in.,(2)1.6x2in.")
					bmpPreview = PrintPackage1_4x6_5_25x35_2_16x2in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(1)4x6in.,(2)3.5x5in.,(4)1.6x2in.")
					bmpPreview = PrintPackage1_4x6_2_35x5_4_16x2in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(2)4x5in.,(5)2.5x3.5in.")
					bmpPreview = PrintPackage2_4x5_5_25x35in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(1)4x5in.,(8)2.5x3.5in.")
					bmpPreview = PrintPackage1_4x5_8_25x35in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(2)4x5in.,(4)2x3in.,(4)1.6x2in.")
					bmpPreview = PrintPackage2_4x5_4_2x3_4_16_2in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(2)3.5x5in.,(6)2.5x3.5in.")
					bmpPreview = PrintPackage2_35x5_6_25x35in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "(3)3x5in.,(3)2x3in.")
					bmpPreview = PrintPackage3_3x5_3_2x3in(g, this._currentPage, paperSize, false);				
				else if (selectedItemText == "(4)3x5in.,(4)2x3in.,(1)2x2in.")
					bmpPreview = PrintPackage4_3x5_4_2x3_1_2x2in(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "Borderless,(1)photo")
					bmpPreview = PrintPackage_Borderless_1(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "Borderless,(2)photos")
					bmpPreview = PrintPackage_Borderless_2(g, this._currentPage, paperSize, false);
				else if (selectedItemText == "Borderless,(4)photos")
					bmpPreview = PrintPackage_Borderless_4(g, this._currentPage, paperSize, false);

				// Only a repaint is needed here because the viewer still holds the same page
				// object.
				this.photoViewerPreview.Invalidate(true);
			}
			catch (System.Exception exp)
			{
				fileLogger.Log(Level.Debug, "PhotoFrameForm:PaintPackagePreview - " + exp.ToString());
				fileLogger.Log(Level.Exception, "PhotoFrameForm:PaintPackagePreview - Error");
			}
			finally
			{
				if (g != null)
					g.Dispose();
				if (bmpPreview != null)
					bmpPreview.Dispose();
			}
		}
	}
}
