using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.ExtendedMenus
{
	/// <summary>
	/// Draws a form's menu items Office-style, with a picture from ImageList beside the items
	/// given one by AddPicture. Pictures are added first, then Start(form) turns the drawing on.
	/// </summary>
	public class OfficeMenus : Component
	{
		private const int PictureWidth = 24;
		private ImageList imageList;
		private Hashtable pictures = new Hashtable();

		public OfficeMenus()
		{
		}

		public OfficeMenus(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		/// <summary>Shows picture number imageIndex of ImageList beside the item.</summary>
		public void AddPicture(MenuItem item, int imageIndex)
		{
			pictures[item] = imageIndex;
		}

		/// <summary>Draws the form's menu items (below the menu bar) and every item given a picture.</summary>
		public void Start(Form form)
		{
			if (form.Menu != null)
				foreach (MenuItem top in form.Menu.MenuItems)
					foreach (MenuItem item in top.MenuItems)
						Hook(item);
			foreach (MenuItem item in pictures.Keys)
				Hook(item);
		}

		private void Hook(MenuItem item)
		{
			// Once per item, whether or not a designer already set OwnerDraw, and again on a second Start.
			item.OwnerDraw = true;
			item.MeasureItem -= new MeasureItemEventHandler(OnMeasureItem);
			item.MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
			item.DrawItem -= new DrawItemEventHandler(OnDrawItem);
			item.DrawItem += new DrawItemEventHandler(OnDrawItem);
			foreach (MenuItem sub in item.MenuItems)
				Hook(sub);
		}

		private static string ShortcutText(MenuItem item)
		{
			if (item.Shortcut == Shortcut.None || !item.ShowShortcut)
				return "";
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut);
		}

		private void OnMeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Text == "-")
			{
				e.ItemHeight = 5;
				e.ItemWidth = PictureWidth;
				return;
			}
			Size size = TextRenderer.MeasureText(item.Text + "    " + ShortcutText(item), SystemInformation.MenuFont);
			e.ItemWidth = PictureWidth + size.Width + 16;
			e.ItemHeight = Math.Max(size.Height + 6, 22);
		}

		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (!item.Visible)
				return;	// Mono asks hidden items too, at no height
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			g.FillRectangle(SystemBrushes.Menu, r);
			g.FillRectangle(SystemBrushes.Control, r.X, r.Y, PictureWidth, r.Height);
			if (item.Text == "-")
			{
				g.DrawLine(SystemPens.ControlDark, r.X + PictureWidth + 4, r.Y + r.Height / 2, r.Right, r.Y + r.Height / 2);
				return;
			}
			bool selected = (e.State & DrawItemState.Selected) != 0 && item.Enabled;
			if (selected)
			{
				Rectangle h = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
				using (SolidBrush b = new SolidBrush(Color.FromArgb(182, 189, 210)))
					g.FillRectangle(b, h);
				g.DrawRectangle(SystemPens.Highlight, h);
			}
			object index = pictures[item];
			if (imageList != null && index != null && (int)index >= 0 && (int)index < imageList.Images.Count)
			{
				Image img = imageList.Images[(int)index];
				int x = r.X + (PictureWidth - img.Width) / 2, y = r.Y + (r.Height - img.Height) / 2;
				if (item.Enabled)
					g.DrawImage(img, x, y, img.Width, img.Height);
				else
					ControlPaint.DrawImageDisabled(g, img, x, y, SystemColors.Menu);
			}
			else if (item.Checked)
			{
				ControlPaint.DrawMenuGlyph(g, new Rectangle(r.X + 4, r.Y + (r.Height - 16) / 2, 16, 16), MenuGlyph.Checkmark);
			}
			Color fore = item.Enabled ? SystemColors.MenuText : SystemColors.GrayText;
			Rectangle tr = new Rectangle(r.X + PictureWidth + 6, r.Y, r.Width - PictureWidth - 12, r.Height);
			TextRenderer.DrawText(g, item.Text, SystemInformation.MenuFont, tr, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			TextRenderer.DrawText(g, ShortcutText(item), SystemInformation.MenuFont, tr, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
		}
	}
}
