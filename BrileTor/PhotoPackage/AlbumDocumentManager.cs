/*
 * Saves graphic pages to disk and renders pages into preview images, each job running on a
 * thread-pool worker while a modal progress window blocks the caller. Each public method packs its
 * inputs (file name, one page or a page list, a preview document) into a new ProgressWindow and
 * queues the matching private worker with that window as its state. It then calls ShowDialog. The
 * worker reads the inputs back off the window, reports through the window's IProgressCallback
 * side, polls IsAborting between steps and calls End in a finally block. A name ending in .album
 * is written as a serialized ZenteTixDoc holding the pages; other names are rasterized into image
 * files.
 */
using System;
using System.Drawing;
using System.Text;
using System.Drawing.Imaging;
using Encoder = System.Drawing.Imaging.Encoder;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using System.Resources;

using SystemFramework = BrileTor.SystemFramework;
using ApplicationFramework = BrileTor.ApplicationFramework;

namespace BrileTor.PhotoPackage
{
	/// <summary>
	/// The AlbumDocumentManager class saves album pages and generates their previews.
	/// </summary>
	[CLSCompliant(true)]
	public class AlbumDocumentManager
	{
		////////////////////////////////////////////////////////////////////////
		// Public methods and properties
		////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Creates a new instance of the AlbumDocumentManager class
		/// </summary>
		public AlbumDocumentManager()
		{
		}

		/// <summary>
		/// A null page returns before any window is created. Exceptions raised while building or
		/// showing the window are logged and not rethrown, so callers get no signal of failure.
		/// </summary>
		public void SaveSinglePage(string fileName, GraphicObjects.GraphicPage page)
		{
			try
			{
				if (page == null) return;

				ApplicationFramework.DialogBoxes.ProgressWindow progressWindow = new ApplicationFramework.DialogBoxes.ProgressWindow();
				progressWindow.Text = "Saving Current Photo";
				progressWindow.fileName = fileName;
				progressWindow.Page	 = page;
				// The worker must be queued before ShowDialog, because ShowDialog blocks this
				// thread; the window is the worker's only input.
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.SaveSingePageWorker), progressWindow);
				progressWindow.ShowDialog();

			}
			catch(System.Exception ex)
			{
				SystemFramework.Utils.LogginError("AlbumDocumentManager:SaveSinglePage - " + ex.ToString());
			}
		}

		/// <summary>
		/// The state object must be the ProgressWindow built by SaveSinglePage. It is read twice,
		/// once as the progress callback and once as the window, and the window cast sits outside
		/// the try block.
		/// </summary>
		private void SaveSingePageWorker(Object status)
		{
			SystemFramework.IProgressCallback ipc = status as SystemFramework.IProgressCallback;
			ApplicationFramework.DialogBoxes.ProgressWindow progressWindow = (ApplicationFramework.DialogBoxes.ProgressWindow)status;
			try
			{
				FileInfo photoFile = new FileInfo(progressWindow.fileName);
				GraphicObjects.GraphicPage page = progressWindow.Page;
				
				// The save is one step, so progress jumps from 0 to 50 at once and to 100 after
				// the write.
				ipc.Begin(0, 100);
				ipc.StepTo(50);
				ipc.SetText(string.Format("Saving photo album, please wait..."));
				// The comparison goes through ToUpper, so "Trip.Album" and "trip.ALBUM" both take
				// the serialized path.
				if (photoFile.Extension.ToUpper() == ".ALBUM")
				{
					if (ipc.IsAborting) return;

					// The single page is wrapped in a one-item collection, so the file has the
					// same shape as an album written by SavePackageWorker.
					PhotoAlbumViewer.ZenteTixDoc zenteTixDoc = new PhotoAlbumViewer.ZenteTixDoc();
					GraphicObjects.GraphicPageCollection pageCollection = new GraphicObjects.GraphicPageCollection();
					pageCollection.Add(page);
					zenteTixDoc.PageList = pageCollection;

					// FileMode.Create truncates any existing file of that name before serializing.
					Stream photoStream = File.Open(photoFile.FullName, FileMode.Create);
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Serialize(photoStream, zenteTixDoc);
					photoStream.Close();

				}
				else
				{
					if (ipc.IsAborting) return;

					ImageCodecInfo imageCodecInfo = null;
					Encoder encoder = null;
					EncoderParameter encoderParmeter = null;
					EncoderParameters encoderParameters = new EncoderParameters(3);
					// TIFF is the default for extensions the switch does not list. For example,
					// "photo.xyz" is encoded as TIFF despite its name.
					string mimeString = "image/tiff";

					string extension = photoFile.Extension.ToUpper();
					switch (extension)
					{
						case ".BMP":
							mimeString = "image/bmp";
							break;
						case ".JPG":
						case ".JPEG":
							mimeString = "image/jpeg";
							break;
						case ".GIF":
							mimeString = "image/gif";
							break;
						case ".PNG":
							mimeString = "image/png";
							break;
						case ".TIFF":
						case ".TIF":
							mimeString = "image/tiff";
							break;
						case ".EXIF":
							mimeString = "image/exif";
							break;
						case ".EMF":
							mimeString = "image/emf";
							break;
						case ".WMF":
							mimeString = "image/wmf";
							break;
						case ".ICO":
							mimeString = "image/icon";
							break;
						default:
							break;
					}

					// The MIME string is matched exactly against the installed GDI+ encoders. With
					// no match the method shows an error and returns, and the finally block still
					// calls End.
					ImageCodecInfo[] icis = ImageCodecInfo.GetImageEncoders();

					bool found = false;
					for (int index = 0; index < icis.Length; index++)
					{
						if (icis[index].MimeType == mimeString)
						{
							imageCodecInfo = icis[index];
							found = true;
							break;
						}
					}
					if (!found)
					{
						MessageBox.Show("Encoder for file " + photoFile.Name + " does not exit. Saving failed.", "Save Photo Warning",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					//Render ColorDepth, Compression at current
					if (ipc.IsAborting) return;

					// The three parameter slots hold 32-bit colour depth, LZW compression and
					// quality 100, in that order.
					encoder = Encoder.ColorDepth;
					encoderParmeter = new EncoderParameter(encoder, 32L);
					encoderParameters.Param[0] = encoderParmeter;

					encoder = Encoder.Compression;
					encoderParmeter = new EncoderParameter(encoder, (long)EncoderValue.CompressionLZW);
					encoderParameters.Param[1] = encoderParmeter;

					encoder = Encoder.Quality;
					encoderParmeter = new EncoderParameter(encoder, 100L);
					encoderParameters.Param[2] = encoderParmeter;
					
					//Get Data
					if (page != null)
					{
						// Only layer index 2 of the page is cloned into a fresh page, so the other
						// layers are left out of the saved image. The temporary page is disposed
						// after the save.
						GraphicObjects.GraphicPage imagePage = new GraphicObjects.GraphicPage();
						GraphicObjects.GraphicLayer imageLayer = (GraphicObjects.GraphicLayer)page.GetLayerAt(2);
						imagePage.AddLayer((GraphicObjects.GraphicLayer)imageLayer.Clone());

						// The output size comes from the source page's Width and Height, not from
						// the temporary page.
						Bitmap imageBitmap = imagePage.Rasterize(page.Width, page.Height, PixelFormat.Format32bppArgb);
						imageBitmap.Save(photoFile.FullName, imageCodecInfo, encoderParameters);
						imagePage.Dispose();
					}
				}
				ipc.StepTo(100);
				// The 100 ms pause keeps the finished state on screen briefly before End runs.
				Thread.Sleep(100);
			}
			catch (System.Threading.ThreadAbortException)
			{
				//We don't do anything here as normal situation
			}
			catch (System.Threading.ThreadInterruptedException)
			{
				//We don't do anything here as normal situation
			}
			catch (System.Exception ex)
			{
				SystemFramework.Utils.LogginError("AlbumDocumentManager:SaveSingePageWorker - " + ex.ToString());
			}
			finally
			{
				if (ipc != null)
				{
					ipc.End();
				}
			}
		}


		/// <summary>
		/// This function will create an ablum and save it as a file with '.Album' extensions. 
		/// </summary>
		/// <param name="fileName">The name of file to write album into.</param>
		/// <param name="pages">A GraphicObjects.GraphicPageCollection object.</param> 
		public void SavePackage(string fileName, GraphicObjects.GraphicPageCollection pages)
		{
			try
			{
				// An empty collection returns without a window. A null collection throws on Count,
				// and that exception is caught and logged.
				if (pages.Count == 0) return;

				ApplicationFramework.DialogBoxes.ProgressWindow progressWindow = new ApplicationFramework.DialogBoxes.ProgressWindow();
				progressWindow.Text = "Saving Photo Album";
				progressWindow.fileName = fileName;
				progressWindow.PageList = pages;
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.SavePackageWorker), progressWindow);
				progressWindow.ShowDialog();

			}
			catch(System.Exception ex)
			{
				SystemFramework.Utils.LogginError("AlbumDocumentManager:SavePackage - " + ex.ToString());
			}
		}
		private void SavePackageWorker(Object status)
		{
			SystemFramework.IProgressCallback ipc = status as SystemFramework.IProgressCallback;
			ApplicationFramework.DialogBoxes.ProgressWindow progressWindow = (ApplicationFramework.DialogBoxes.ProgressWindow)status;
			try
			{
				FileInfo photoFile = new FileInfo(progressWindow.fileName);
				GraphicObjects.GraphicPageCollection pages = progressWindow.PageList;
				
				if (photoFile.Extension.ToUpper() == ".ALBUM")
				{
					ipc.Begin(0, 100);
					ipc.StepTo(50);
					ipc.SetText(string.Format("Saving photo album, please wait..."));
					//write this album into .Album file
					if (ipc.IsAborting) return;

					PhotoAlbumViewer.ZenteTixDoc zenteTixDoc = new PhotoAlbumViewer.ZenteTixDoc();
					zenteTixDoc.PageList = pages;

					Stream photoStream = File.Open(photoFile.FullName, FileMode.Create);
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Serialize(photoStream, zenteTixDoc);
					photoStream.Close();

					ipc.StepTo(100);
					Thread.Sleep(100);
				}
				else
				{
					// For image output the progress range is one step per page. For example, 5
					// pages give a range of 0..5, and StepTo(pageIndex) reports 0 through 4.
					ipc.Begin(0, pages.Count);

					//Save all pages into one multiple page TIFF file.
					ImageCodecInfo imageCodecInfo = null;
					Encoder encoder = null;
					EncoderParameter encoderParmeter = null;
					EncoderParameters encoderParameters = new EncoderParameters(3);
					string mimeString = "image/tiff";

					// The MIME string is fixed to TIFF, so every non-album name is written as
					// multi-frame TIFF data. For example, "pages.jpg" still holds TIFF.
					ImageCodecInfo[] icis = ImageCodecInfo.GetImageEncoders();
					for (int index = 0; index < icis.Length; index++)
					{
						if (icis[index].MimeType == mimeString)
						{
							imageCodecInfo = icis[index];
							break;
						}
					}

					//Render ColorDepth, Compression at current
					encoder = Encoder.ColorDepth;
					encoderParmeter = new EncoderParameter(encoder, 32L);
					encoderParameters.Param[0] = encoderParmeter;

					encoder = Encoder.Compression;
					encoderParmeter = new EncoderParameter(encoder, (long)EncoderValue.CompressionLZW);
					encoderParameters.Param[1] = encoderParmeter;

					// Slot 2 starts as MultiFrame for the first Save.
					encoder = Encoder.SaveFlag;
					encoderParmeter = new EncoderParameter(encoder, (long)EncoderValue.MultiFrame);
					encoderParameters.Param[2] = encoderParmeter;

					//When adding the following pages, use this flag
					encoder = Encoder.SaveFlag;
					// This FrameDimensionPage parameter is built once here and swapped into slot 2
					// before every later SaveAdd.
					encoderParmeter = new EncoderParameter(encoder, (long)EncoderValue.FrameDimensionPage);

					bool firstPage = true;
					Bitmap bitmap = null;
					ipc.Begin(0, pages.Count);
					for (int pageIndex = 0; pageIndex < pages.Count; pageIndex++)
					{
						// Each page has its own try block, so a failure on one page is logged and
						// the loop goes on with the next page.
						try
						{
						ipc.SetText(string.Format("Saving page: {0} of {1}", (pageIndex + 1), pages.Count));
						ipc.StepTo(pageIndex);

						if (ipc.IsAborting) return;
						
						GraphicObjects.GraphicPage page = pages[pageIndex];
						//Get Data
						if (page != null)
						{
							Bitmap imageBitmap = page.Rasterize(page.Width, page.Height, PixelFormat.Format32bppArgb);
							// The flag only clears once a page has rasterized. If the first page
							// throws during rasterizing, the next good page becomes the first
							// frame.
							if (firstPage)
							{
								firstPage = false;
								// The first page's clone is kept open as the frame sink. Every
								// later page is appended to the same file through it until the
								// flush.
								bitmap = (Bitmap)imageBitmap.Clone();
								bitmap.Save(photoFile.FullName, imageCodecInfo, encoderParameters);
							}
							else
							{
								encoderParameters.Param[2] = encoderParmeter;	//append the page to the file
								bitmap.SaveAdd(imageBitmap, encoderParameters);
							}
							// Each rasterized page is disposed once encoded; only the clone
							// outlives its iteration.
							imageBitmap.Dispose();
						}
						if (ipc.IsAborting) return;

						}
						catch(System.Exception ex)
						{
							SystemFramework.Utils.LogginError("AlbumDocumentManager:SavePackageWorker - " + ex.ToString());
						}

						if (ipc.IsAborting) return;
					}

					// The bitmap is null when no page rasterized, for example when every entry was
					// null, and then no flush is attempted. The Flush SaveAdd closes the
					// multi-frame file; its errors are ignored, and the bitmap is disposed either
					// way.
					if (bitmap != null)
					{
						try
						{
							EncoderParameters flushParameters = new EncoderParameters(1);
							flushParameters.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
							bitmap.SaveAdd(flushParameters);	//flush all data and close the file
						}
						catch(System.Exception)
						{
						}
						finally
						{
							bitmap.Dispose();
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				//We don't do anything here as normal situation
			}
			catch (System.Threading.ThreadInterruptedException)
			{
				//We don't do anything here as normal situation
			}
			finally
			{
				if (ipc != null)
				{
					ipc.End();
				}
			}
		}


		/// <summary>
		/// This function will create a preview by loading all pictures and render it to a relative small size. 
		/// </summary>
		/// <param name="photoDoc">A BrileTor.PhotoBrowser.PhotoAlbumDocument object.</param> 
		/// <param name="pages">A GraphicObjects.GraphicPageCollection object.</param>
		public void GeneratePreview(PhotoBrowser.PhotoAlbumDocument photoDoc, GraphicObjects.GraphicPageCollection pages)
		{
			try
			{
				ApplicationFramework.DialogBoxes.ProgressWindow progressWindow = new ApplicationFramework.DialogBoxes.ProgressWindow();
				progressWindow.Text = "Generating Photo Preview...";
				progressWindow.PageList = pages;
				progressWindow.photoDoc = photoDoc;
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.GeneratePreviewWorker), progressWindow);
				progressWindow.ShowDialog();
			}
			catch(System.Exception ex)
			{
				SystemFramework.Utils.LogginError("AlbumDocumentManager:GeneratePreview - " + ex.ToString());
			}
		}

		/// <summary>
		/// Each non-null page is rasterized at its Size, with the width and height truncated to
		/// int. The result is wrapped in an ImageEntry and added to the document's Images.
		/// </summary>
		private void GeneratePreviewWorker(Object status)
		{
			SystemFramework.IProgressCallback ipc = status as SystemFramework.IProgressCallback;
			ApplicationFramework.DialogBoxes.ProgressWindow progressWindow = (ApplicationFramework.DialogBoxes.ProgressWindow)status;
			PhotoBrowser.PhotoAlbumDocument photoDoc = null;
			try
			{
				photoDoc = (PhotoBrowser.PhotoAlbumDocument)progressWindow.photoDoc;

				GraphicObjects.GraphicPageCollection pages = progressWindow.PageList;
				ipc.Begin(0, pages.Count);
				int count = 0;
				foreach(GraphicObjects.GraphicPage page in pages)
				{
					ipc.SetText(string.Format("Generating preview image: {0} of {1}", (count + 1), pages.Count));
					// The counter is pre-incremented, so progress ends at pages.Count. For
					// example, 3 pages report steps 1, 2 and 3.
					ipc.StepTo(++count);
					// An abort stops the loop, but images already added stay in the document.
					if (ipc.IsAborting) return;
					if (page != null)
					{
						Bitmap pageBitmap = page.Rasterize((int)page.Size.Width, (int)page.Size.Height, PixelFormat.Format32bppArgb);

						//append image from session as IPreviewObject
						PhotoBrowser.ImageEntry image = new PhotoBrowser.ImageEntry(pageBitmap);
						photoDoc.Images.Add(image);

						pageBitmap.Dispose();
					}
				}

				if (ipc.IsAborting) return;
			}
			catch (System.Threading.ThreadAbortException tae)
			{
				SystemFramework.Utils.LogginError("AlbumDocumentManager:GeneratePreviewWorker - " + tae.ToString());
			}
			catch (System.Threading.ThreadInterruptedException tie)
			{
				SystemFramework.Utils.LogginError("AlbumDocumentManager:GeneratePreviewWorker - " + tie.ToString());
			}
			finally
			{
				if (ipc != null)
				{
					ipc.End();
				}
			}
		}
	}
}
