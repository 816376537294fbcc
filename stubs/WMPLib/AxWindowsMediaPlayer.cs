// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer, made by aximp
// from wmp.dll, and its WMPLib interfaces) as 020 MotionDetectionForm calls it to play alarm sounds.
// ActiveX and a sound device can't be had here, so this is a plain control that plays silently: a
// URL (with autoStart) or play() puts it in the Playing state for the length of the file (a WAV's
// own length, else one second), then it stops, raising PlayStateChange at each change as WMP does
// (1 stopped, 3 playing, 10 ready).
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace WMPLib
{
	public interface IWMPControls
	{
		void play();
		void stop();
	}

	public interface IWMPSettings
	{
		bool autoStart { get; set; }
	}
}

namespace AxWMPLib
{
	public class _WMPOCXEvents_PlayStateChangeEvent
	{
		public int newState;
		public _WMPOCXEvents_PlayStateChangeEvent(int newState) { this.newState = newState; }
	}

	public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

	public class AxWindowsMediaPlayer : Control, ISupportInitialize, WMPLib.IWMPControls, WMPLib.IWMPSettings
	{
		public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

		private string url = "";
		private bool autoStart = true;
		private int playState = 0;
		private Timer timer = new Timer();
		private ContainerControl containingControl;
		private AxHost.State ocxState;

		public AxWindowsMediaPlayer()
		{
			timer.Tick += new EventHandler(timer_Tick);
		}

		public ContainerControl ContainingControl { get { return containingControl; } set { containingControl = value; } }
		public AxHost.State OcxState { get { return ocxState; } set { ocxState = value; } }
		public WMPLib.IWMPControls Ctlcontrols { get { return this; } }
		public WMPLib.IWMPSettings settings { get { return this; } }
		bool WMPLib.IWMPSettings.autoStart { get { return autoStart; } set { autoStart = value; } }

		/// <summary>The file to play; setting it starts playing when autoStart is on.</summary>
		public string URL
		{
			get { return url; }
			set
			{
				timer.Stop();
				url = value == null ? "" : value;
				SetState(10);
				if (autoStart && url.Length > 0)
					play();
			}
		}

		public void play()
		{
			if (url.Length == 0 || !File.Exists(url))
				return;
			timer.Interval = Math.Max(1, WaveLength(url));
			timer.Start();
			SetState(3);
		}

		public void stop()
		{
			if (playState != 3)
				return;
			timer.Stop();
			SetState(1);
		}

		public void BeginInit() { }
		public void EndInit() { }

		private void timer_Tick(object sender, EventArgs e)
		{
			timer.Stop();
			SetState(1);
		}

		private void SetState(int state)
		{
			playState = state;
			if (PlayStateChange != null)
				PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent(state));
		}

		// Milliseconds of a PCM WAV file (data bytes / bytes a second), or 1000 for anything else.
		private static int WaveLength(string file)
		{
			try
			{
				using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
				{
					reader.ReadBytes(28);
					int bytesPerSecond = reader.ReadInt32();
					reader.ReadBytes(8);
					int dataSize = reader.ReadInt32();
					if (bytesPerSecond > 0 && dataSize > 0)
						return (int)(dataSize * 1000L / bytesPerSecond);
				}
			}
			catch (IOException)
			{
			}
			return 1000;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
