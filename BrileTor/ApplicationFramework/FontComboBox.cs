/*
 * Lists every installed font family by name. When owner-drawn, it draws each name at 10 points in
 * that family. If the font cannot be built, it falls back to the control's own family. The Font
 * and brush made for each item are disposed right after drawing.
 */
namespace BrileTor.ApplicationFramework
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A combo box listing the installed font families by name, each drawn in its own font.
	/// </summary>
	public class FontComboBox : ComboBox
	{
		public FontComboBox()
		{
			foreach (FontFamily family in FontFamily.Families)
			{
				Items.Add(family.Name);
			}
		}

		/// <summary>
		/// Only takes effect when DrawMode is OwnerDrawVariable; OnDrawItem likewise runs only in
		/// an owner-draw mode.
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			e.ItemHeight = 18;
			base.OnMeasureItem(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				string name = Items[e.Index].ToString();
				Font font;
				try
				{
					font = new Font(name, 10);
				}
				catch (System.ArgumentException)
				{
					font = new Font(Font.FontFamily, 10);
				}
				using (font)
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(name, font, brush, e.Bounds.Location);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
