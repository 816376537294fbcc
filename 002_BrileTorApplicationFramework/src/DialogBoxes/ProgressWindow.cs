using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Modal progress box for a pool-thread worker: the caller fills the job fields, queues the
	/// worker with the window as its state and calls ShowDialog; the worker reports through
	/// IProgressCallback and its End closes the box. Cancel sets IsAborting.
	/// </summary>
	public class ProgressWindow : Form, IProgressCallback
	{
		public string[] fileNames;
		public string[] destFileNames;
		public string fileName;
		public object photoDoc;
		public GraphicPage Page;
		public GraphicPageCollection PageList;

		private Label labelText;
		private ProgressBar progressBar;
		private Button buttonCancel;
		private ManualResetEvent shownEvent = new ManualResetEvent(false);
		private ManualResetEvent abortEvent = new ManualResetEvent(false);

		public ProgressWindow()
		{
			labelText = new Label();
			labelText.SetBounds(10, 10, 330, 20);
			progressBar = new ProgressBar();
			progressBar.SetBounds(10, 35, 330, 20);
			buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.SetBounds(265, 65, 75, 25);
			buttonCancel.Click += delegate { abortEvent.Set(); };
			Controls.AddRange(new Control[] { labelText, progressBar, buttonCancel });
			ClientSize = new Size(350, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			Shown += delegate { shownEvent.Set(); };
		}

		public bool IsAborting
		{
			get { return abortEvent.WaitOne(0, false); }
		}

		// The worker may start before the window is up: wait for it, then run on its thread.
		private void Run(MethodInvoker work)
		{
			shownEvent.WaitOne();
			if (!IsDisposed)
				Invoke(work);
		}

		public void Begin(int minimum, int maximum)
		{
			abortEvent.Reset();
			SetRange(minimum, maximum);
		}

		public void Begin()
		{
			abortEvent.Reset();
		}

		public void SetRange(int minimum, int maximum)
		{
			Run(delegate { progressBar.Minimum = minimum; progressBar.Maximum = maximum; progressBar.Value = minimum; });
		}

		public void SetText(string text)
		{
			Run(delegate { labelText.Text = text; });
		}

		public void ShowForm(object doc)
		{
		}

		public void ShowPreview(object doc)
		{
		}

		public void Increment(int val)
		{
			Run(delegate { progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + val); });
		}

		public void StepTo(int val)
		{
			Run(delegate { progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, val)); });
		}

		public void End()
		{
			Run(delegate { Close(); });
		}

		public void PreviewEnd()
		{
		}
	}
}
