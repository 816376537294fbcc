/*
 * Lets the user preview brightness and contrast changes on an image before accepting them. Each
 * bar or text change flags its filter and calls AdjustImageFilter, which rebuilds the preview from
 * a fresh clone of the original and runs the brightness filter, then the contrast filter, on it.
 * Both panels paint through Utils.DrawBitmap with the shared pan offset and scale factor, which
 * the mouse handlers and the zoom bar update before repainting. Bars and text boxes mirror each
 * other through a pair of one-shot flags. The image properties, the paint handlers and
 * AdjustImageFilter lock on the form itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;
using BrileTor.GraphicFilters;
namespace BrileTor.ApplicationFramework.DialogBoxes {
	/// <summary>
	/// Shows the original and the adjusted image side by side. Both panels share one zoom and one
	/// pan offset.
	/// </summary>
	public class BrightnessContrastForm : UserDialog {
		/// <summary>
		/// Setting this does not repaint. The preview is rebuilt from it on the next brightness or
		/// contrast change, or at the first paint if no preview exists yet.
		/// </summary>
		public Bitmap OriginalImage {
			set {
				lock(this) {
					m_OriginalImage = value;
				}

			}
		}
		/// <summary>
		/// The bar spans -255..255. Dragging reaches at most 236 (Maximum - LargeChange + 1), while
		/// the text box can set up to 255.
		/// </summary>
		public int Brightness {
			get {
				int nResult = 0;
				lock(this) {
					nResult = hScrollBarBrightness.Value;
				}
				return nResult;
			}
		}
		/// <summary>
		/// The bar spans -100..100 (default Maximum). Dragging reaches at most 81.
		/// </summary>
		public int Contrast {
			get {
				int nResult = 0;
				lock(this) {
					nResult = hScrollBarContrast.Value;
				}
				return nResult;
			}
		}

		/// <summary>
		/// Zoom bar value / 100. It stays 0 until the zoom bar first changes.
		/// </summary>
		private float m_ScaleFactor ;
		private Point m_MousePoint ;
		private Point m_MouseOffset ;
		private Rectangle m_PreviewRect;
		/// <summary>
		/// Set by the handlers and cleared after each rebuild. The flagged filters, and any filter
		/// whose bar is not at zero, are applied to the fresh copy of the original.
		/// </summary>
		private bool m_BrightnessChanged;
		private bool m_ContrastChanged;
		/// <summary>
		/// Break the loop between bar and text box. Each side sets its flag before updating the
		/// other, so the echoed event returns once without writing back.
		/// </summary>
		private bool m_FromTrackBar;
		private bool m_FromTextBox;


		private Label label4;
		private TextBox textBoxBrightness;
		private TextBox textBoxContrast;
		private Label label2;
		private Label label1;
		private TextBox textBoxZoom;
		private Button buttonHelp;
		private Button Cancel;
		private Button OK;
		private Panel panelOriginalImage;
		private Panel panelPreviewImage;
		private Label label3;

		private System.ComponentModel.Container components;
		protected Bitmap m_OriginalImage = null;
		private HScrollBar hScrollBarContrast;
		private HScrollBar hScrollBarBrightness;
		private HScrollBar hScrollBarZoom ;
		protected Bitmap m_PreviewImage ;
		/// <summary>
		/// Giving the buttons a DialogResult makes a click on OK or Cancel close a modally shown
		/// dialog with that result, so the caller can then read Brightness and Contrast.
		/// </summary>
		public BrightnessContrastForm() {
			InitializeComponent();
			OK.DialogResult = DialogResult.OK;
			Cancel.DialogResult = DialogResult.Cancel;
		}
		/// <summary>
		/// Disposes the designer container only when it exists, then passes on to the base dialog.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds and places the controls and wires each handler. The scroll bars keep their
		/// default Value of 0, so the dialog opens with no brightness or contrast shift. The zoom
		/// bar keeps LargeChange 20, so dragging reaches at most 481 of its 500.
		/// </summary>
		private void InitializeComponent() {
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxBrightness = new System.Windows.Forms.TextBox();
			this.textBoxContrast = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxZoom = new System.Windows.Forms.TextBox();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.OK = new System.Windows.Forms.Button();
			this.panelOriginalImage = new System.Windows.Forms.Panel();
			this.panelPreviewImage = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.hScrollBarContrast = new System.Windows.Forms.HScrollBar();
			this.hScrollBarBrightness = new System.Windows.Forms.HScrollBar();
			this.hScrollBarZoom = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label4.Location = new System.Drawing.Point(16, 260);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(61, 20);
			this.label4.TabIndex = 40;
			this.label4.Text = "Brightness:";
			// 
			// textBoxBrightness
			// 
			this.textBoxBrightness.Location = new System.Drawing.Point(280, 260);
			this.textBoxBrightness.MaxLength = 4;
			this.textBoxBrightness.Name = "textBoxBrightness";
			this.textBoxBrightness.Size = new System.Drawing.Size(48, 20);
			this.textBoxBrightness.TabIndex = 39;
			this.textBoxBrightness.Text = "";
			this.textBoxBrightness.TextChanged += new System.EventHandler(this.textBoxBrightness_TextChanged);
			// 
			// textBoxContrast
			// 
			this.textBoxContrast.Location = new System.Drawing.Point(280, 304);
			this.textBoxContrast.MaxLength = 4;
			this.textBoxContrast.Name = "textBoxContrast";
			this.textBoxContrast.Size = new System.Drawing.Size(48, 20);
			this.textBoxContrast.TabIndex = 37;
			this.textBoxContrast.Text = "";
			this.textBoxContrast.TextChanged += new System.EventHandler(this.textBoxContrast_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(283, 394);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.TabIndex = 36;
			this.label2.Text = "Contrast";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label1.Location = new System.Drawing.Point(16, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 20);
			this.label1.TabIndex = 34;
			this.label1.Text = "Zoom:";
			// 
			// textBoxZoom
			// 
			this.textBoxZoom.Location = new System.Drawing.Point(280, 216);
			this.textBoxZoom.MaxLength = 4;
			this.textBoxZoom.Name = "textBoxZoom";
			this.textBoxZoom.ReadOnly = true;
			this.textBoxZoom.Size = new System.Drawing.Size(48, 20);
			this.textBoxZoom.TabIndex = 33;
			this.textBoxZoom.Text = "";
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHelp.Location = new System.Drawing.Point(355, 304);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.TabIndex = 28;
			this.buttonHelp.Text = "Help";
			// 
			// Cancel
			// 
			this.Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Cancel.Location = new System.Drawing.Point(355, 260);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 27;
			this.Cancel.Text = "Cancel";
			// 
			// OK
			// 
			this.OK.BackColor = System.Drawing.SystemColors.Control;
			this.OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OK.Location = new System.Drawing.Point(355, 216);
			this.OK.Name = "OK";
			this.OK.TabIndex = 26;
			this.OK.Text = "OK";
			// 
			// panelOriginalImage
			// 
			this.panelOriginalImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelOriginalImage.Cursor = System.Windows.Forms.Cursors.NoMove2D;
			this.panelOriginalImage.Location = new System.Drawing.Point(19, 8);
			this.panelOriginalImage.Name = "panelOriginalImage";
			this.panelOriginalImage.Size = new System.Drawing.Size(200, 180);
			this.panelOriginalImage.TabIndex = 24;
			this.panelOriginalImage.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOriginalImage_Paint);
			this.panelOriginalImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelOriginalImage_MouseMove);
			this.panelOriginalImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelOriginalImage_MouseDown);
			// 
			// panelPreviewImage
			// 
			this.panelPreviewImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreviewImage.Cursor = System.Windows.Forms.Cursors.NoMove2D;
			this.panelPreviewImage.Location = new System.Drawing.Point(235, 8);
			this.panelPreviewImage.Name = "panelPreviewImage";
			this.panelPreviewImage.Size = new System.Drawing.Size(200, 180);
			this.panelPreviewImage.TabIndex = 25;
			this.panelPreviewImage.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreviewImage_Paint);
			this.panelPreviewImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelPreviewImage_MouseMove);
			this.panelPreviewImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelPreviewImage_MouseDown);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label3.Location = new System.Drawing.Point(16, 304);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 20);
			this.label3.TabIndex = 41;
			this.label3.Text = "Contrast:";
			// 
			// hScrollBarContrast
			// 
			this.hScrollBarContrast.LargeChange = 20;
			this.hScrollBarContrast.Location = new System.Drawing.Point(80, 304);
			this.hScrollBarContrast.Minimum = -100;
			this.hScrollBarContrast.Name = "hScrollBarContrast";
			this.hScrollBarContrast.Size = new System.Drawing.Size(168, 17);
			this.hScrollBarContrast.TabIndex = 42;
			this.hScrollBarContrast.ValueChanged += new System.EventHandler(this.hScrollBarContrast_ValueChanged);
			// 
			// hScrollBarBrightness
			// 
			this.hScrollBarBrightness.LargeChange = 20;
			this.hScrollBarBrightness.Location = new System.Drawing.Point(80, 260);
			this.hScrollBarBrightness.Maximum = 255;
			this.hScrollBarBrightness.Minimum = -255;
			this.hScrollBarBrightness.Name = "hScrollBarBrightness";
			this.hScrollBarBrightness.Size = new System.Drawing.Size(168, 17);
			this.hScrollBarBrightness.TabIndex = 43;
			this.hScrollBarBrightness.ValueChanged += new System.EventHandler(this.hScrollBarBrightness_ValueChanged);
			// 
			// hScrollBarZoom
			// 
			this.hScrollBarZoom.LargeChange = 20;
			this.hScrollBarZoom.Location = new System.Drawing.Point(80, 216);
			this.hScrollBarZoom.Maximum = 500;
			this.hScrollBarZoom.Name = "hScrollBarZoom";
			this.hScrollBarZoom.Size = new System.Drawing.Size(168, 17);
			this.hScrollBarZoom.SmallChange = 10;
			this.hScrollBarZoom.TabIndex = 44;
			this.hScrollBarZoom.ValueChanged += new System.EventHandler(this.hScrollBarZoom_ValueChanged);
			// 
			// BrightnessContrastForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(454, 360);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.hScrollBarZoom,
				this.hScrollBarBrightness,
				this.hScrollBarContrast,
				this.label3,
				this.label4,
				this.textBoxBrightness,
				this.textBoxContrast,
				this.label2,
				this.label1,
				this.textBoxZoom,
				this.buttonHelp,
				this.Cancel,
				this.OK,
				this.panelOriginalImage,
				this.panelPreviewImage});
			this.Name = "BrightnessContrastForm";
			this.ShowInTaskbar = false;
			this.Text = "Brightness Contrast";
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Invalidate(true) includes the child panels. Update paints them before returning instead
		/// of waiting for the message queue.
		/// </summary>
		private void UpdatePreviewPans()
		{
			try
			{
				lock(this) {
					this.Invalidate(true);
					this.Update();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

		/// <summary>
		/// Invalidates only the given rectangle of the form and the child panels under it, then
		/// forces the paint at once like the overload above.
		/// </summary>
		private void UpdatePreviewPans(Rectangle rect)
		{
			try
			{
				lock(this) {
					this.Invalidate(rect, true);
					this.Update();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

		/// <summary>
		/// Rebuilds the preview and repaints after each filter that reports success. With no
		/// original image it returns early and leaves any earlier preview in place.
		/// </summary>
		private void AdjustImageFilter()
		{
			try
			{
				lock(this) {
					if(m_OriginalImage == null)
						return;
					// The old preview is disposed before it is replaced, so each rebuild frees its
					// bitmap. The filters only ever touch the clone.
					if(m_PreviewImage != null)
						m_PreviewImage.Dispose();
					m_PreviewImage = (Bitmap)(m_OriginalImage.Clone());
					// Brightness runs before contrast on the same clone, so contrast acts on
					// already brightened pixels. A set flag with the bar back at 0 still calls the
					// filter with 0.
					if( (m_BrightnessChanged == true || hScrollBarBrightness.Value != 0) && BitmapFilter.Brightness(m_PreviewImage, hScrollBarBrightness.Value) == true )
						this.UpdatePreviewPans(m_PreviewRect);
					// The contrast range -100..100 fits in sbyte, so the cast keeps the value.
					if( (m_ContrastChanged == true || hScrollBarContrast.Value != 0) && BitmapFilter.Contrast(m_PreviewImage, (sbyte)hScrollBarContrast.Value) == true)
						this.UpdatePreviewPans(m_PreviewRect);

					m_BrightnessChanged = false;
					m_ContrastChanged = false;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Creates the preview lazily on first paint as an unfiltered clone, so it matches the
		/// original until a bar or text box changes.
		/// </summary>
		private void panelPreviewImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				lock(this) {
					if(m_PreviewImage == null)
						m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
					Utils.DrawBitmap(e.Graphics, m_PreviewImage, panelPreviewImage.ClientRectangle,
						m_MouseOffset, m_ScaleFactor);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

		/// <summary>
		/// Draws with the same offset and scale as the preview, so the two panels show the same
		/// region of their images.
		/// </summary>
		private void panelOriginalImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				lock(this) {
					Utils.DrawBitmap(e.Graphics, m_OriginalImage, panelOriginalImage.ClientRectangle,
						m_MouseOffset, m_ScaleFactor);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

		private void panelOriginalImage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Both panels add to the same offset, so dragging either one pans both previews.
				if(e.Button == MouseButtons.Left)
				{
					// The anchor moves only when a repaint happens, so small moves add up against
					// the same anchor. For example, with anchor (50,50), pointer (58,53) does
					// nothing; pointer (62,53) then shifts the offset by (12,3) and makes (62,53)
					// the new anchor.
					Point pos = PointToClient(new Point(e.X, e.Y));
					int xMove = pos.X - m_MousePoint.X;
					int yMove = pos.Y - m_MousePoint.Y;
					// Repaints only after the pointer moves more than 10 pixels on either axis
					// from the anchor, which limits redraws during a drag.
					if(System.Math.Abs(xMove)>10 || System.Math.Abs(yMove)>10)
					{
						m_MouseOffset.Offset(xMove, yMove) ;
						m_MousePoint = PointToClient(new Point(e.X, e.Y));
						this.UpdatePreviewPans();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Same drag logic as the original panel, writing to the same anchor and offset.
		/// </summary>
		private void panelPreviewImage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Left)
				{
					Point pos = PointToClient(new Point(e.X, e.Y));
					int xMove = pos.X - m_MousePoint.X;
					int yMove = pos.Y - m_MousePoint.Y;
					if(System.Math.Abs(xMove)>10 || System.Math.Abs(yMove)>10)
					{
						m_MouseOffset.Offset(xMove, yMove) ;
						m_MousePoint=PointToClient(new Point(e.X, e.Y));
						this.UpdatePreviewPans();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

		/// <summary>
		/// Records the anchor that the following MouseMove events measure against.
		/// </summary>
		private void panelPreviewImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Left)
				{
					m_MousePoint = PointToClient(new Point(e.X, e.Y));
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

		/// <summary>
		/// Shares the anchor with the preview panel's MouseDown, so a drag can start on either
		/// panel.
		/// </summary>
		private void panelOriginalImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Left)
				{
					m_MousePoint=PointToClient(new Point(e.X, e.Y));
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void hScrollBarZoom_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Maps bar 0..500 to scale 0.0..5.0, and the label adds 100. For example, 50 gives
				// 0.5 and "150%".
				m_ScaleFactor = (float)((float)hScrollBarZoom.Value / 100 );
				int nResult = hScrollBarZoom.Value + 100;
				textBoxZoom.Text = nResult.ToString() + "%";
				// Repaints both panels at once with the new scale.
				UpdatePreviewPans();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void hScrollBarBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
                // When the text box set the bar, the flag is consumed here and the handler leaves,
                // because the text box handler calls AdjustImageFilter itself after its assignment
                // returns. This keeps one rebuild per change.
                if(m_FromTextBox == true)
				{
					m_FromTextBox = false;
					return;
				}
				// The flag must be set before the text is written, because that assignment raises
				// TextChanged at once when the text differs.
				m_FromTrackBar = true;
				m_BrightnessChanged = true;
				textBoxBrightness.Text = hScrollBarBrightness.Value.ToString();
				this.AdjustImageFilter();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Mirrors the brightness bar handler for contrast.
		/// </summary>
		private void hScrollBarContrast_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
                if(m_FromTextBox == true)
				{
					m_FromTextBox = false;
					return;
				}
				m_FromTrackBar = true;
				m_ContrastChanged = true;
				textBoxContrast.Text = hScrollBarContrast.Value.ToString();
				this.AdjustImageFilter();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void textBoxBrightness_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(m_FromTrackBar == true)
				{
					m_FromTrackBar = false;
					return;
				}
				int nValue;
				// Empty or non-numeric text is ignored and the bar keeps its value. MaxLength 4
				// leaves room for "-255".
				if(!Int32.TryParse(textBoxBrightness.Text, out nValue))
					return;
				// Out-of-range numbers are ignored, so for brightness "300" or "-300" leaves the
				// bar unchanged. A lone "-" fails to parse until a digit follows.
				if(nValue < hScrollBarBrightness.Minimum || nValue > hScrollBarBrightness.Maximum)
					return;
				m_FromTextBox = true;
				m_BrightnessChanged = true;
				// Assigning Value raises ValueChanged synchronously when the value differs; the
				// flag set above makes that handler return, so the rebuild on the next line is the
				// only one.
				hScrollBarBrightness.Value = nValue;
				this.AdjustImageFilter();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void textBoxContrast_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(m_FromTrackBar == true)
				{
					m_FromTrackBar = false;
					return;
				}
				int nValue;
				if(!Int32.TryParse(textBoxContrast.Text, out nValue))
					return;
				// Contrast accepts only -100..100, so "150" is ignored here.
				if(nValue < hScrollBarContrast.Minimum || nValue > hScrollBarContrast.Maximum)
					return;
				m_FromTextBox = true;
				m_ContrastChanged = true;
				hScrollBarContrast.Value = nValue;
				this.AdjustImageFilter();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

	}

}
