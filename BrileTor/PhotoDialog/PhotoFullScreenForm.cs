/*
 * Shows one bitmap in a maximized black window, drawn by a shared helper on each paint using the
 * stored rotation. On load the form goes borderless and topmost and hides the cursor. A
 * double-click switches to a sizable window that stays maximized, and Escape shows the cursor and
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrileTor.PhotoDialog
{
	public class PhotoFullScreenForm : System.Windows.Forms.Form
	{
		private System.Drawing.Bitmap photo;
		/// <summary>
		/// Passed unchanged to the drawing helper on every paint; the form itself does not
		/// interpret it.
		/// </summary>
		private int rotation;
		private System.ComponentModel.Container components = null;

		public PhotoFullScreenForm(Bitmap bitmap, int rot)
		{
			InitializeComponent();
			photo = bitmap;
			rotation = rot;
		}

		/// <summary>
		/// Releases only the component container; the photo bitmap is not disposed here, so it
		/// stays owned by the caller.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhotoFullScreenForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Full Screen";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.PhotoFullScreenForm_Load);
			this.DoubleClick += new System.EventHandler(this.PhotoFullScreenForm_DoubleClick);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PhotoFullScreenForm_KeyUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PhotoFullScreenForm_Paint);

		}

		#region Non Automatic Generated code

		private void FullScreen(bool bFull)
		{
			if (bFull)
			{
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.ControlBox = false;
				this.TopMost = true;
				this.WindowState = FormWindowState.Maximized;
				System.Windows.Forms.Cursor.Hide();
				Refresh();
			}
			else
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.TopMost = false;
				this.ControlBox = true;
				this.WindowState = FormWindowState.Maximized;
				System.Windows.Forms.Cursor.Show();
				Refresh();
			}
		}

		#endregion

		#region Event Handler

		private void PhotoFullScreenForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			SystemFramework.Utils.DrawBitmap(e.Graphics, photo, e.ClipRectangle, rotation);
		}

		private void PhotoFullScreenForm_Load(object sender, System.EventArgs e)
		{
			this.FullScreen(true);
		}

		private void PhotoFullScreenForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				// Shows the cursor before closing, because loading the form hid it.
				System.Windows.Forms.Cursor.Show();
				Close();
			}
		}

		private void PhotoFullScreenForm_DoubleClick(object sender, System.EventArgs e)
		{
			this.FullScreen(false);
		}

		#endregion
	}
}
