/*
 * Builds a dialog with three NumericUpDown fields for width percent, height percent and rotation.
 * It keeps the object's size and rotation at opening. Each field change sets the object's size to
 * those percentages of the saved size and its rotation to the field's value, then raises
 * ObjectChanged. Cancel restores the saved values and reports once more.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Resizes (percent of the size at opening) and rotates (degrees) one graphic object. Every
	/// change is applied at once and reported through ObjectChanged; Cancel puts the object back.
	/// </summary>
	public class ResizeForm : UserDialog
	{
		public event ResizeRotateEventHandler ObjectChanged;

		private GraphicObject m_Graphic;
		private SizeF m_Size;
		private float m_Rotation;
		private NumericUpDown numericWidth;
		private NumericUpDown numericHeight;
		private NumericUpDown numericRotation;

		public ResizeForm(GraphicObject graphic)
		{
			m_Graphic = graphic;
			m_Size = graphic.Size;
			m_Rotation = graphic.Rotation;
			numericWidth = AddField("Width (%)", 0, 1, 1000, 100);
			numericHeight = AddField("Height (%)", 1, 1, 1000, 100);
			// Setting Value outside -359 to 359 throws, so the object's rotation must lie in that
			// range when the form is built.
			numericRotation = AddField("Rotation", 2, -359, 359, (decimal)m_Rotation);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(200, 16, 64, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(200, 48, 64, 23);
			cancel.Click += new EventHandler(cancel_Click);
			Controls.AddRange(new Control[] { ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(280, 120);
			Text = "Resize/Rotate";
		}

		private NumericUpDown AddField(string text, int row, int min, int max, decimal value)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(16, 18 + row * 32, 80, 20);
			NumericUpDown field = new NumericUpDown();
			field.Minimum = min;
			field.Maximum = max;
			// Value is set before ValueChanged is hooked, so building the fields leaves the object
			// untouched.
			field.Value = value;
			field.SetBounds(104, 16 + row * 32, 80, 20);
			field.ValueChanged += new EventHandler(field_ValueChanged);
			Controls.AddRange(new Control[] { label, field });
			return field;
		}

		private void field_ValueChanged(object sender, EventArgs e)
		{
			// Sizes scale from the size at opening, not the current one: 50% of a 200 x 100 object
			// gives 100 x 50 however often the fields change.
			m_Graphic.Size = new SizeF(m_Size.Width * (float)numericWidth.Value / 100f,
				m_Size.Height * (float)numericHeight.Value / 100f);
			m_Graphic.Rotation = (float)numericRotation.Value;
			OnObjectChanged();
		}

		private void cancel_Click(object sender, EventArgs e)
		{
			m_Graphic.Size = m_Size;
			m_Graphic.Rotation = m_Rotation;
			OnObjectChanged();
		}

		private void OnObjectChanged()
		{
			if (ObjectChanged != null)
				ObjectChanged(this, new ResizeRotateEventArgs(m_Graphic, true));
		}
	}
}
