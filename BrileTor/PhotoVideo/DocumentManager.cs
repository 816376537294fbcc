/*
 * Saves captured frames as JPEG files on thread-pool threads, for one of three form kinds. Each
 * constructor records one form. SaveDocument stores the frame on the motion detection form and
 * SaveDocument2 on the capture form; each then queues a worker that unpacks the file name and
 * bitmap and writes the file. Errors in the callers and in the workers are logged, not thrown.
 */
using System;
using System.Drawing;
using System.Threading;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoVideo
{
	public class DocumentManager
	{
		/// <summary>
		/// Only the constructor that was called sets its field; the other two stay null.
		/// </summary>
		private MotionDetectionForm mainWin;
		private CaptureForm mainWin2;
		private WebCamForm mainWin3;

		public DocumentManager(MotionDetectionForm parent)
		{
			mainWin = parent;
		}

		public DocumentManager(CaptureForm parent)
		{
			mainWin2 = parent;
		}

		public DocumentManager(WebCamForm parent)
		{
			mainWin3 = parent;
		}

		/// <summary>
		/// Stores the frame on the form and returns at once. The worker is handed this call's file
		/// name and bitmap, so a later call made before it runs doesn't change what it writes.
		/// </summary>
		public void SaveDocument(Bitmap bitmap, string fileName)
		{
			try
			{
				((MotionDetectionForm)this.mainWin).FrameFileName = fileName;
				((MotionDetectionForm)this.mainWin).FrameBitmap = bitmap;
				// The worker reads index 0 as the file name and index 1 as the bitmap, so this
				// order must match.
				ThreadPool.QueueUserWorkItem(new WaitCallback(SaveDocumentWorker), new object[] { fileName, bitmap });
			}
			catch (Exception ex)
			{
				// Logged and swallowed, so the caller gets no sign that storing or queueing
				// failed.
				LoggingError("DocumentManager:SaveDocument - " + ex.ToString());
			}
		}

		private void SaveDocumentWorker(Object status)
		{
			try
			{
				object[] frame = (object[])status;
				string frameFileName = (string)frame[0];
				Bitmap frameBitmap = (Bitmap)frame[1];
				// The target size is the source size, so the file keeps the frame's captured
				// dimensions.
				BitmapConverter.ResizeSaveBitmapToJpeg(frameFileName, frameBitmap,
					   frameBitmap.Size, 50);
			}
			catch (System.Threading.ThreadAbortException tae)
			{
				// Each catch uses its own log tag, so an entry shows which one ran; none rethrows,
				// so a failed save just ends the work item.
				LoggingError("DocumentManager:SaveDocumentWorker - " + tae.ToString());
			}
			catch (System.Threading.ThreadInterruptedException tie)
			{
				LoggingError("DocumentManager:SaveDocumentWorker2 - " + tie.ToString());
			}
			catch (Exception ex)
			{
				LoggingError("DocumentManager:SaveDocumentWorker3 - " + ex.ToString());
			}
		}


		/// <summary>
		/// Same flow as SaveDocument, but it stores the frame on the capture form and queues
		/// SaveDocumentWorker2.
		/// </summary>
		public void SaveDocument2(Bitmap bitmap, string fileName)
		{
			try
			{
				((CaptureForm)this.mainWin2).FrameFileName = fileName;
				((CaptureForm)this.mainWin2).FrameBitmap = bitmap;
				ThreadPool.QueueUserWorkItem(new WaitCallback(SaveDocumentWorker2), new object[] { fileName, bitmap });
			}
			catch (Exception ex)
			{
				LoggingError("DocumentManager:SaveDocument2 - " + ex.ToString());
			}
		}

		private void SaveDocumentWorker2(Object status)
		{
			try
			{
				object[] frame = (object[])status;
				string frameFileName = (string)frame[0];
				Bitmap frameBitmap = (Bitmap)frame[1];
				BitmapConverter.ResizeSaveBitmapToJpeg(frameFileName, frameBitmap,
					   frameBitmap.Size, 50);
			}
			catch (System.Threading.ThreadAbortException tae)
			{
				LoggingError("DocumentManager:SaveDocumentWorker21 - " + tae.ToString());
			}
			catch (System.Threading.ThreadInterruptedException tie)
			{
				LoggingError("DocumentManager:SaveDocumentWorker22 - " + tie.ToString());
			}
			catch (Exception ex)
			{
				LoggingError("DocumentManager:SaveDocumentWorker23 - " + ex.ToString());
			}
		}

		/// <summary>
		/// Every catch in the class reports through this helper.
		/// </summary>
		private void LoggingError(string msg)
		{
			BrileTor.SystemFramework.Utils.LogginError(msg);
		}
	}
}
