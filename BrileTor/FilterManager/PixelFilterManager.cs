using System;
using System.Drawing;
using System.Threading;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// The common run of the filter managers that work pixel by pixel: the work is queued on the
	/// thread pool with the owner form as progress callback, the filtered image becomes a new
	/// page in owner.AfterPage (image on layer 0, empty active layer 1) and owner.EditCommand
	/// gets the undo command of the filter.
	/// </summary>
	public abstract class PixelFilterManager : IDisposable
	{
		protected ProgressForm _owner;

		protected PixelFilterManager(ProgressForm owner)
		{
			_owner = owner;
		}

		public void Dispose()
		{
			_owner = null;
		}

		/// <summary>Status text while running.</summary>
		protected abstract string StatusText { get; }

		/// <summary>
		/// False (destructive filters): AfterPage is backed up into SavedPage and filtered.
		/// True (filters previewed with changing parameters): SavedPage is filtered, so each run
		/// starts from the same image, and the undo command keeps the AfterPage from before.
		/// </summary>
		protected virtual bool FromSavedPage
		{
			get { return false; }
		}

		/// <summary>
		/// Fills dst from src (both locked, same size); steps pc up to Width*Height and returns
		/// false when pc.IsAborting.
		/// </summary>
		protected abstract bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc);

		protected abstract Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner);

		/// <summary>
		/// Queues the work and returns at once.
		/// </summary>
		protected void Start()
		{
			try
			{
				ThreadPool.QueueUserWorkItem(new WaitCallback(Worker), _owner);
			}
			catch (Exception ex)
			{
				Utils.LogginError(GetType().Name + ":Start - " + ex.ToString());
			}
		}

		private void Worker(object status)
		{
			IProgressCallback pc = (IProgressCallback)status;
			ProgressForm owner = (ProgressForm)status;
			owner.EditCommand = null;

			FastBitmap src = null, dst = null;
			GraphicPage before = null;
			try
			{
				pc.SetText(StatusText);
				GraphicPage source;
				if (FromSavedPage)
				{
					before = (GraphicPage)owner.AfterPage.Clone();
					source = owner.SavedPage;
				}
				else
				{
					owner.SavedPage = (GraphicPage)owner.AfterPage.Clone();
					source = owner.AfterPage;
				}
				GraphicImage image = (GraphicImage)source.GetLayerAt(0).GetObjectAt(0);
				src = new FastBitmap(image.Bitmap);
				dst = new FastBitmap(src.Width, src.Height, src.PixelFormat);

				pc.Begin(0, src.Width * src.Height);
				src.Lock();
				dst.Lock();
				bool done = Apply(src, dst, owner, pc);
				src.Unlock();
				dst.Unlock();
				if (!done)
					return;

				owner.AfterPage = NewPage(dst.Image);
				owner.EditCommand = CreateCommand(FromSavedPage ? before : owner.SavedPage, owner.AfterPage, owner);
			}
			catch (Exception ex)
			{
				Utils.LogginError(GetType().Name + ":Worker - " + ex.ToString());
			}
			finally
			{
				if (before != null)
					before.Dispose();
				if (src != null)
					src.Dispose();
				if (dst != null)
					dst.Dispose();
				pc.End();
			}
		}

		/// <summary>
		/// A page of the bitmap's size: the image on layer 0, an empty active layer 1.
		/// </summary>
		internal static GraphicPage NewPage(Bitmap bitmap)
		{
			GraphicLayer imageLayer = new GraphicLayer();
			imageLayer.AddObject(new GraphicImage(bitmap));
			GraphicPage page = new GraphicPage(new PointF(0, 0), bitmap.Size);
			page.AddLayer(imageLayer);

			GraphicLayer activeLayer = new GraphicLayer();
			activeLayer.IsActive = true;
			page.AddLayer(activeLayer);
			page.ActiveLayerNumber = 1;
			return page;
		}

		/// <summary>
		/// Runs f on every pixel of src into dst, column by column, with progress and abort checks.
		/// </summary>
		protected static bool EachPixel(FastBitmap src, FastBitmap dst, IProgressCallback pc, Converter<Color, Color> f)
		{
			int width = src.Width, height = src.Height;
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
					dst.SetPixel(x, y, f(src.GetPixel(x, y)));
				if (pc != null)
				{
					pc.StepTo((x + 1) * height);
					if (pc.IsAborting)
						return false;
				}
			}
			return true;
		}
	}
}
