/*
 * Shows a fixed-size about dialog holding a scrolling text control and a close button.
 * InitializeComponent creates and lays out both controls. The Load handler then resets several of
 * the scroller's spacing and timing settings and queues the lines of text to show. Clicking the
 * button closes and disposes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.ExtendedInterface;
using BrileTor.ScrollingAbout;
using BrileTor.SystemFramework;
using BrileTor.ApplicationFramework;

namespace BrileTor.ApplicationFramework.DialogBoxes {
	public class AboutForm : System.Windows.Forms.Form {
		private BrileTor.ExtendedInterface.XPButton xpButtonClose;
		private BrileTor.ScrollingAbout.ScrollingAboutControl scrollingAboutControl1;
		private System.ComponentModel.Container components = null;
		public AboutForm() {
			InitializeComponent();
			// Paints through a back buffer in WM_PAINT and repaints on resize, so redrawing does
			// not show partial frames.
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Only a true disposing call releases the components container; the base call always runs
		/// last.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.xpButtonClose = new BrileTor.ExtendedInterface.XPButton();
			this.scrollingAboutControl1 = new BrileTor.ScrollingAbout.ScrollingAboutControl();
			this.SuspendLayout();
			// 
			// xpButtonClose
			// 
			this.xpButtonClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonClose.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonClose.BtnState = BrileTor.ExtendedInterface.ControlState.UP;
			this.xpButtonClose.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonClose.Location = new System.Drawing.Point(368, 376);
			this.xpButtonClose.Name = "xpButtonClose";
			this.xpButtonClose.Pressed = false;
			this.xpButtonClose.TabIndex = 0;
			this.xpButtonClose.Text = "&Close";
			this.xpButtonClose.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonClose.Click += new System.EventHandler(this.xpButtonClose_Click);
			// 
			// scrollingAboutControl1
			// 
			this.scrollingAboutControl1.BackColor = System.Drawing.SystemColors.ControlText;
			this.scrollingAboutControl1.Font = new System.Drawing.Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.scrollingAboutControl1.LineSpacing = 20;
			this.scrollingAboutControl1.Location = new System.Drawing.Point(16, 16);
			this.scrollingAboutControl1.Name = "scrollingAboutControl1";
			this.scrollingAboutControl1.ScrollingStep = 1;
			this.scrollingAboutControl1.ScrollingTime = 100;
			this.scrollingAboutControl1.Size = new System.Drawing.Size(440, 344);
			this.scrollingAboutControl1.TabIndex = 1;
			this.scrollingAboutControl1.XMargin = 30;
			this.scrollingAboutControl1.YMargin = 20;
			this.scrollingAboutControl1.Yoffset = 0;
			// 
			// AboutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 414);
			this.Controls.Add(this.scrollingAboutControl1);
			this.Controls.Add(this.xpButtonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Photo Album";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs after InitializeComponent, so these values replace the designer's. LineSpacing goes
		/// from 20 to 5, XMargin from 30 to 20, and ScrollingTime from 100 to 150. Each
		/// AddDisplayText call supplies one line's text, font family, size, style and brush.
		/// </summary>
		private void AboutForm_Load(object sender, System.EventArgs e) {
			scrollingAboutControl1.LineSpacing = 5;
			scrollingAboutControl1.XMargin =20 ;
			scrollingAboutControl1.YMargin = 20;
			scrollingAboutControl1.ScrollingStep = 1;
			scrollingAboutControl1.ScrollingTime = 150;
			scrollingAboutControl1.AddDisplayText("PhotoAlbum           Version 1.0.9000", "Arial Black", 12, FontStyle.Regular, Brushes.White);
			scrollingAboutControl1.AddDisplayText("Copyright (c)2005 Example Imaging Company, All rights reserved", "Arial Black", 12, FontStyle.Regular, Brushes.White);
			scrollingAboutControl1.AddDisplayText("This product is licensed to:", "Arial Black", 10, FontStyle.Italic, Brushes.Olive);
			scrollingAboutControl1.AddDisplayText("Jordan Sample", "Arial Black", 10, FontStyle.Underline, Brushes.Violet);
			scrollingAboutControl1.AddDisplayText("Warning: This computer program is protected by copyright law", "Microsoft Sans Serif", 10, FontStyle.Regular, Brushes.White);
			scrollingAboutControl1.AddDisplayText("and international treaties. Unauthorized reproduction or", "Microsoft Sans Serif", 10, FontStyle.Regular, Brushes.White);
			scrollingAboutControl1.AddDisplayText("distribution of this program, or any portion of it, may result", "Microsoft Sans Serif", 10, FontStyle.Regular, Brushes.White);
			scrollingAboutControl1.AddDisplayText("in severe civil and criminal penalties, and will be prosecutted to", "Microsoft Sans Serif", 10, FontStyle.Regular, Brushes.White);
			scrollingAboutControl1.AddDisplayText("the maximum extent possible under the law.", "Microsoft Sans Serif", 10, FontStyle.Regular, Brushes.White);
		}

		/// <summary>
		/// Dispose follows Close so the form's resources are released as soon as the button is
		/// used.
		/// </summary>
		private void xpButtonClose_Click(object sender, System.EventArgs e) {
			Close();
			Dispose();
		}
	}
}
