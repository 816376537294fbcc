// Stand-in for Org.Mentalis.Multimedia's WaveFile (a WAV player over winmm.dll) as 020
// MotionDetectionForm calls it: open a WAV, play it asynchronously, stop, close. No sound device can
// be had here, so playing is silent and lasts as long as the file's sound; then the callback runs.
using System;
using System.IO;
using System.Threading;

namespace Org.Mentalis.Multimedia
{
	/// <summary>The IAsyncResult of a WaveFile.BeginPlay.</summary>
	public class MediaResult : IAsyncResult
	{
		private object state;
		private ManualResetEvent done = new ManualResetEvent(false);
		internal MediaResult(object state) { this.state = state; }
		public object AsyncState { get { return state; } }
		public WaitHandle AsyncWaitHandle { get { return done; } }
		public bool CompletedSynchronously { get { return false; } }
		public bool IsCompleted { get { return done.WaitOne(0); } }
		internal void Complete() { done.Set(); }
	}

	public class WaveFile
	{
		private int length;
		private Timer timer;
		private MediaResult result;
		private AsyncCallback callback;

		/// <summary>Opens a RIFF WAVE file; throws when it isn't one.</summary>
		public WaveFile(string file)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
			{
				byte[] head = reader.ReadBytes(12);
				if (head.Length < 12 || System.Text.Encoding.ASCII.GetString(head, 0, 4) != "RIFF" || System.Text.Encoding.ASCII.GetString(head, 8, 4) != "WAVE")
					throw new IOException(file + " is not a WAV file.");
				reader.ReadBytes(16);
				int bytesPerSecond = reader.ReadInt32();
				reader.ReadBytes(8);
				int dataSize = reader.ReadInt32();
				length = bytesPerSecond > 0 ? (int)(dataSize * 1000L / bytesPerSecond) : 0;
			}
		}

		/// <summary>Starts playing; callback runs (on a pool thread) when the sound ends or Stop is called.</summary>
		public IAsyncResult BeginPlay(AsyncCallback callback, object state)
		{
			Stop();
			this.callback = callback;
			result = new MediaResult(state);
			timer = new Timer(new TimerCallback(Finished), result, length, Timeout.Infinite);
			return result;
		}

		public void Stop()
		{
			if (timer != null && result != null)
				Finished(result);
		}

		public void Close()
		{
			Stop();
		}

		private void Finished(object state)
		{
			MediaResult finished = (MediaResult)state;
			lock (this)
			{
				if (finished != result)
					return;
				timer.Dispose();
				timer = null;
				result = null;
			}
			finished.Complete();
			if (callback != null)
				callback(finished);
		}
	}
}
