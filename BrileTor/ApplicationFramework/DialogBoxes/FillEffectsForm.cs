/*
 * Builds a fill-choice dialog in code: a preview panel, a style list holding "Solid" followed by
 * every LinearGradientMode name, two colour buttons, OK and Cancel. Fill_Changed runs on Load, on
 * a new style and after a colour is picked. It builds a GraphicRectangle the size of the preview,
 * hands it to ObjectChanged listeners and invalidates the preview. The preview's Paint handler
 * then draws the same fill with its own brush. The colours are kept in m_Colors without alpha, and
 * Color1 and Color2 apply m_Alpha each time they are read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Picks a fill for a layer: one colour, or a linear gradient between two colours, drawn with
	/// the given opacity (0-255). Each change previews the fill and reports a filled
	/// GraphicRectangle through ObjectChanged.
	/// </summary>
	public class FillEffectsForm : UserDialog
	{
		public event FillEffectEventHandler ObjectChanged;

		private int m_Alpha;
		/// <summary>
		/// Index 0 is the solid colour or gradient start, index 1 the gradient end.
		/// </summary>
		private Color[] m_Colors = { Color.White, Color.Black };
		private ComboBox comboBoxStyle;
		private Panel panelPreview;
		private Button[] buttonColors = new Button[2];

		public FillEffectsForm(int alpha)
		{
			m_Alpha = alpha;
			panelPreview = new Panel();
			panelPreview.BorderStyle = BorderStyle.Fixed3D;
			panelPreview.SetBounds(16, 16, 200, 160);
			panelPreview.Paint += new PaintEventHandler(panelPreview_Paint);
			comboBoxStyle = new ComboBox();
			comboBoxStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxStyle.Items.Add("Solid");
			foreach (string name in Enum.GetNames(typeof(LinearGradientMode)))
				comboBoxStyle.Items.Add(name);
			comboBoxStyle.SetBounds(232, 16, 136, 21);
			comboBoxStyle.SelectedIndex = 0;
			comboBoxStyle.SelectedIndexChanged += new EventHandler(Fill_Changed);
			Controls.AddRange(new Control[] { panelPreview, comboBoxStyle });
			for (int i = 0; i < 2; i++)
			{
				buttonColors[i] = new Button();
				buttonColors[i].Text = "Color " + (i + 1) + "...";
				buttonColors[i].BackColor = m_Colors[i];
				// The text takes the other colour so it is readable on the starting back colour;
				// after a pick only BackColor changes.
				buttonColors[i].ForeColor = m_Colors[1 - i];
				buttonColors[i].SetBounds(232, 48 + i * 32, 136, 23);
				buttonColors[i].Click += new EventHandler(buttonColor_Click);
				Controls.Add(buttonColors[i]);
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(232, 153, 64, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(304, 153, 64, 23);
			Controls.AddRange(new Control[] { ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(384, 192);
			Text = "Fill Effects";
			// Reporting on Load gives listeners the initial solid fill in the first colour before
			// the user changes anything.
			Load += new EventHandler(Fill_Changed);
		}

		/// <summary>
		/// The two fill colours with the dialog's opacity.
		/// </summary>
		public Color Color1 { get { return Color.FromArgb(m_Alpha, m_Colors[0]); } }
		public Color Color2 { get { return Color.FromArgb(m_Alpha, m_Colors[1]); } }

		private bool IsGradient
		{
			// Entry 0 is "Solid"; every later entry is a LinearGradientMode name, which
			// GradientMode parses back into the enum.
			get { return comboBoxStyle.SelectedIndex > 0; }
		}

		private LinearGradientMode GradientMode
		{
			get { return (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), (string)comboBoxStyle.SelectedItem); }
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			// Any sender other than the first button counts as the second, including the call
			// chain from Fill_Changed's callers.
			int i = sender == buttonColors[0] ? 0 : 1;
			ColorDialog dialog = new ColorDialog();
			dialog.Color = m_Colors[i];
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				m_Colors[i] = dialog.Color;
				buttonColors[i].BackColor = dialog.Color;
				Fill_Changed(sender, e);
			}
		}

		/// <summary>
		/// Builds the filled rectangle for the current choice, reports it and repaints the preview.
		/// </summary>
		private void Fill_Changed(object sender, EventArgs e)
		{
			RectangleF rect = new RectangleF(PointF.Empty, panelPreview.ClientSize);
			GraphicRectangle shape = new GraphicRectangle(rect);
			shape.FillColor = Color1;
			shape.FillStyle = FillStyle.SolidFill;
			if (IsGradient)
			{
				shape.FillStyle = FillStyle.LinearGradientFill;
				shape.FillGradientColorList = new ArrayList(new Color[] { Color1, Color2 });
				// The gradient points run from (0,0) to the preview's client width and height, the
				// two opposite corners of the shape.
				shape.FillGradientPointList = new ArrayList(new PointF[] { rect.Location, new PointF(rect.Right, rect.Bottom) });
				shape.FillLinearGradientMode = GradientMode;
			}
			if (ObjectChanged != null)
				ObjectChanged(this, new FillEffectEventArgs(shape));
			panelPreview.Invalidate();
		}

		private void panelPreview_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rect = panelPreview.ClientRectangle;
			// A LinearGradientBrush cannot be built over a zero-width or zero-height rectangle, so
			// an empty panel draws nothing.
			if (rect.Width == 0 || rect.Height == 0)
				return;
			Brush brush = IsGradient ? (Brush)new LinearGradientBrush(rect, Color1, Color2, GradientMode) : new SolidBrush(Color1);
			e.Graphics.FillRectangle(brush, rect);
			brush.Dispose();
		}
	}
}
