using System.Drawing;
using System.Windows.Forms;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Progress dialog for work run on a pool thread: the caller fills in what the worker needs
	/// (file names, document, pages), queues the worker with this window and calls ShowDialog; the
	/// worker reports through IProgressCallback and its End closes the window. Cancel asks the
	/// worker to stop (IsAborting).
	/// </summary>
	public class ProgressWindow : ProgressBaseForm
	{
		public string fileName;
		public string[] fileNames;
		public string[] destFileNames;
		public object photoDoc;
		public GraphicPage Page;
		public GraphicPageCollection PageList;

		private Label labelText;
		private ProgressBar progressBar;
		private Button buttonCancel;

		public ProgressWindow()
		{
			labelText = new Label();
			labelText.SetBounds(12, 12, 330, 20);
			progressBar = new ProgressBar();
			progressBar.SetBounds(12, 38, 330, 20);
			buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.SetBounds(267, 68, 75, 23);
			buttonCancel.Click += delegate { AbortWork(); buttonCancel.Enabled = false; };
			Controls.AddRange(new Control[] { labelText, progressBar, buttonCancel });
			ClientSize = new Size(354, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			ShowInTaskbar = false;
			// The worker may report before ShowDialog has run: with the handle made here its
			// Invoke calls wait for the dialog's message loop instead of failing.
			CreateHandle();
		}

		public override GraphicPage SavedPage { get; set; }

		public override GraphicPage AfterPage { get; set; }

		protected override void DoSetText(string text)
		{
			labelText.Text = text;
		}

		protected override void DoBegin(int minimum, int maximum)
		{
			DoSetRange(minimum, maximum);
		}

		protected override void DoBegin()
		{
			progressBar.Style = ProgressBarStyle.Marquee;
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
			progressBar.Minimum = minimum;
			progressBar.Maximum = maximum;
			progressBar.Value = minimum;
		}

		protected override void DoIncrement(int val)
		{
			DoStepTo(progressBar.Value + val);
		}

		protected override void DoStepTo(int val)
		{
			progressBar.Value = System.Math.Max(progressBar.Minimum, System.Math.Min(progressBar.Maximum, val));
		}

		protected override void DoEnd()
		{
			Close();
		}

		protected override void DoShowForm(object doc)
		{
		}

		protected override void DoShowPreview(object doc)
		{
		}

		protected override void DoPreviewEnd()
		{
		}

		protected override void UpdateStatusText(int count)
		{
		}
	}
}
