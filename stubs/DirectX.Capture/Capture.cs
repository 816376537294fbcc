// Stand-in for DirectX.Capture's Capture class (a DirectShow capture graph, in the modified version
// with GrapImg/FrameEvent2 and SetWindowPosition), as 020 CaptureForm, MotionDetectionForm,
// VideoCaptureForm and WebCamForm call it. No camera can be had here, so the stand-in camera films a
// scene that changes over time (a ball moving across a sky, and the clock): its frames are shown in
// the PreviewWindow, handed over by GrapImg, and recorded between Start and Stop into an AVI file
// (Motion-JPEG with the MJPEG compressor chosen, else uncompressed). The stand-in microphone records
// no sound, so the file has no audio stream.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace DirectX.Capture
{
	public class Capture : IDisposable
	{
		internal const string StandInCamera = "Stand-in camera";
		internal const string StandInMicrophone = "Stand-in microphone";
		internal const string MjpegCompressor = "MJPEG Compressor";

		public delegate void HeFrame(Bitmap e);
		public event HeFrame FrameEvent2;
		public event EventHandler CaptureComplete;

		private Filter videoDevice, audioDevice, videoCompressor, audioCompressor;
		private SourceCollection audioSources = new SourceCollection("Microphone", "Line In");
		private Source audioSource;
		private PropertyPageCollection propertyPages = new PropertyPageCollection();
		private Size frameSize = new Size(320, 240);
		private double frameRate = 10;
		private int audioSamplingRate = 44100;
		private Control previewWindow;
		private Rectangle videoRect = Rectangle.Empty;
		private string filename = "";
		private Timer timer = new Timer();
		private Bitmap frame;
		private AviWriter writer;
		private DateTime started = DateTime.Now;

		public Capture(Filter videoDevice, Filter audioDevice)
		{
			if (videoDevice == null && audioDevice == null)
				throw new ArgumentException("No device to capture from.");
			this.videoDevice = videoDevice;
			this.audioDevice = audioDevice;
			audioSource = audioDevice == null ? null : audioSources[0];
			if (videoDevice != null)
				propertyPages.Add(new PropertyPage("Video Capture Device", this));
			if (audioDevice != null)
				propertyPages.Add(new PropertyPage("Audio Capture Device", this));
			timer.Interval = 100;
			timer.Tick += new EventHandler(timer_Tick);
		}

		public Filter VideoDevice { get { return videoDevice; } }
		public Filter AudioDevice { get { return audioDevice; } }
		public Filter VideoCompressor { get { return videoCompressor; } set { CheckStopped(); videoCompressor = value; } }
		public Filter AudioCompressor { get { return audioCompressor; } set { CheckStopped(); audioCompressor = value; } }
		public SourceCollection AudioSources { get { return audioDevice == null ? new SourceCollection() : audioSources; } }
		public Source AudioSource { get { return audioSource; } set { audioSource = value; } }
		public PropertyPageCollection PropertyPages { get { return propertyPages; } }
		public bool Stopped { get { return writer == null; } }
		public bool Capturing { get { return writer != null; } }
		public bool Cued { get { return false; } }

		public Size FrameSize
		{
			get { return frameSize; }
			set
			{
				CheckStopped();
				if (videoDevice == null)
					throw new InvalidOperationException("No video device.");
				if (value.Width <= 0 || value.Height <= 0 || value.Width > 1024 || value.Height > 960)
					throw new ArgumentException("Frame size not supported by the device.");
				frameSize = value;
			}
		}

		public double FrameRate
		{
			get { return frameRate; }
			set
			{
				if (value <= 0)
					throw new ArgumentException("Frame rate not supported by the device.");
				frameRate = value;
			}
		}

		public int AudioSamplingRate
		{
			get { return audioSamplingRate; }
			set { CheckStopped(); audioSamplingRate = value; }
		}

		public string Filename
		{
			get { return filename; }
			set { CheckStopped(); filename = value; }
		}

		/// <summary>The control the live video is shown in; null for none.</summary>
		public Control PreviewWindow
		{
			get { return previewWindow; }
			set
			{
				if (previewWindow != null)
				{
					previewWindow.Paint -= new PaintEventHandler(preview_Paint);
					previewWindow.Invalidate();
				}
				previewWindow = value;
				if (previewWindow != null && videoDevice != null)
				{
					previewWindow.Paint += new PaintEventHandler(preview_Paint);
					previewWindow.Invalidate();
				}
				UpdateTimer();
			}
		}

		/// <summary>Where in the preview window the video is drawn.</summary>
		public void SetWindowPosition(int x, int y, int width, int height)
		{
			videoRect = new Rectangle(x, y, width, height);
			if (previewWindow != null)
				previewWindow.Invalidate();
		}

		/// <summary>Starts recording into Filename.</summary>
		public void Start()
		{
			if (writer != null)
				return;
			if (filename == null || filename.Length == 0)
				throw new InvalidOperationException("No file name to capture to.");
			writer = new AviWriter(filename, frameSize, videoCompressor != null && videoCompressor.Name == MjpegCompressor);
			NextFrame();
			UpdateTimer();
		}

		/// <summary>Ends the recording, closes the file and raises CaptureComplete.</summary>
		public void Stop()
		{
			if (writer == null)
				return;
			writer.Close();
			writer = null;
			UpdateTimer();
			if (CaptureComplete != null)
				CaptureComplete(this, EventArgs.Empty);
		}

		/// <summary>Hands the current frame to FrameEvent2.</summary>
		public void GrapImg()
		{
			if (videoDevice == null)
				throw new InvalidOperationException("No video device.");
			if (frame == null)
				NextFrame();
			if (FrameEvent2 != null)
				FrameEvent2(new Bitmap(frame));
		}

		public void Dispose()
		{
			Stop();
			PreviewWindow = null;
			timer.Dispose();
			if (frame != null)
				frame.Dispose();
			frame = null;
		}

		private void CheckStopped()
		{
			if (writer != null)
				throw new InvalidOperationException("The setting can't be changed while capturing.");
		}

		private void UpdateTimer()
		{
			timer.Enabled = videoDevice != null && (previewWindow != null || writer != null);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			NextFrame();
		}

		// Films the next frame of the scene, records it when capturing and shows it.
		private void NextFrame()
		{
			if (videoDevice == null)
				return;
			double t = (DateTime.Now - started).TotalSeconds;
			Bitmap next = new Bitmap(frameSize.Width, frameSize.Height, PixelFormat.Format24bppRgb);
			int w = frameSize.Width, h = frameSize.Height, r = Math.Max(4, h / 8);
			using (Graphics g = Graphics.FromImage(next))
			using (LinearGradientBrush sky = new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.LightSkyBlue, Color.DarkSeaGreen, 90f))
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(6, h / 16)))
			{
				g.FillRectangle(sky, 0, 0, w, h);
				int x = (int)((t * w / 4) % (w + 2 * r)) - r;
				int y = h / 2 + (int)(Math.Sin(t * 2) * h / 4);
				g.FillEllipse(Brushes.OrangeRed, x - r, y - r, 2 * r, 2 * r);
				g.DrawString(DateTime.Now.ToString("T"), font, Brushes.White, 4, 4);
			}
			if (frame != null)
				frame.Dispose();
			frame = next;
			if (writer != null)
				writer.AddFrame(frame);
			if (previewWindow != null)
				previewWindow.Invalidate();
		}

		private void preview_Paint(object sender, PaintEventArgs e)
		{
			if (frame == null)
				NextFrame();
			Rectangle rect = videoRect.IsEmpty ? previewWindow.ClientRectangle : videoRect;
			e.Graphics.DrawImage(frame, rect);
		}
	}
}
