using System;
using System.Drawing;
using System.Windows.Forms;

using BrileTor.GraphicObjects;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Asks for a new layer's name, kind, blending, opacity, coding colour, link and place.
	/// </summary>
	public class NewLayerForm : Form
	{
		private TextBox textBoxName = new TextBox();
		private ComboBox comboBoxMode = new ComboBox();
		private ComboBox comboBoxROP = new ComboBox();
		private ComboBox comboBoxOrder = new ComboBox();
		private NumericUpDown numericOpacity = new NumericUpDown();
		private Button buttonColor = new Button();
		private CheckBox checkBoxLinked = new CheckBox();

		public NewLayerForm() : this(LayerMode.Vector)
		{
		}

		public NewLayerForm(LayerMode mode)
		{
			Text = "New Layer";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 250);

			string[] labels = { "Name:", "Kind:", "Blending:", "Place:", "Opacity (%):", "Colour:" };
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.Bounds = new Rectangle(10, 14 + i * 30, 80, 20);
				label.Text = labels[i];
				Controls.Add(label);
			}
			textBoxName.Bounds = new Rectangle(95, 10, 190, 20);
			comboBoxMode.Bounds = new Rectangle(95, 40, 190, 20);
			comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxMode.Items.AddRange(new object[] { LayerMode.Vector, LayerMode.Markup, LayerMode.Image, LayerMode.Fill, LayerMode.Frame, LayerMode.Mask });
			comboBoxMode.SelectedItem = mode;
			if (comboBoxMode.SelectedIndex < 0)
				comboBoxMode.SelectedIndex = comboBoxMode.Items.Add(mode);
			comboBoxROP.Bounds = new Rectangle(95, 70, 190, 20);
			comboBoxROP.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (RasterOperations rop in Enum.GetValues(typeof(RasterOperations)))
				comboBoxROP.Items.Add(rop);
			comboBoxROP.SelectedIndex = 0;
			comboBoxOrder.Bounds = new Rectangle(95, 100, 190, 20);
			comboBoxOrder.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxOrder.Items.AddRange(new object[] { InsertMode.End, InsertMode.Start, InsertMode.Before, InsertMode.After });
			comboBoxOrder.SelectedIndex = 0;
			numericOpacity.Bounds = new Rectangle(95, 130, 60, 20);
			numericOpacity.Value = 100;
			buttonColor.Bounds = new Rectangle(95, 160, 60, 22);
			buttonColor.BackColor = Color.Blue;
			buttonColor.Click += new EventHandler(buttonColor_Click);
			checkBoxLinked.Bounds = new Rectangle(170, 160, 110, 22);
			checkBoxLinked.Text = "Linked";

			Button buttonOK = new Button();
			buttonOK.Bounds = new Rectangle(130, 215, 75, 25);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			Button buttonCancel = new Button();
			buttonCancel.Bounds = new Rectangle(215, 215, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { textBoxName, comboBoxMode, comboBoxROP, comboBoxOrder, numericOpacity, buttonColor, checkBoxLinked, buttonOK, buttonCancel });
		}

		public string LayerName
		{
			get { return textBoxName.Text; }
			set { textBoxName.Text = value; }
		}

		public LayerMode LayerMode
		{
			get { return (LayerMode)comboBoxMode.SelectedItem; }
		}

		public RasterOperations RasterOperation
		{
			get { return (RasterOperations)comboBoxROP.SelectedItem; }
		}

		public InsertMode LayerOrder
		{
			get { return (InsertMode)comboBoxOrder.SelectedItem; }
		}

		/// <summary>
		/// Opacity as a fraction, 0 to 1.
		/// </summary>
		public float LayerOpacity
		{
			get { return (float)numericOpacity.Value / 100f; }
		}

		public Color CodingColor
		{
			get { return buttonColor.BackColor; }
		}

		public bool IsLinked
		{
			get { return checkBoxLinked.Checked; }
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = buttonColor.BackColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					buttonColor.BackColor = dlg.Color;
			}
		}
	}
}
