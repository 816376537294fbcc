/*
 * Runs a modal picker for a photo frame or edge texture. The constructor loads 40 PNG files into
 * textureBitmaps. Each thumbnail panel paints from that cache by its Tag. A click highlights the
 * panel, records textureIndex and loads the same file again as a GraphicImage; the Other Frame
 * button loads any chosen file the same way. The preview panel paints the caller's bitmap, then
 * the GraphicImage (or the cached thumbnail when none loaded), and raises ObjectChanged with the
 * current image on each paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes 
{
	/// <summary>
	/// Dialog that picks a frame or edge texture from 40 thumbnail panels (Tags 0–19 on the frame
	/// tab, 20–39 on the edge tab) or from a file, previews it over m_Bitmap and reports the chosen
	/// GraphicImage through ObjectChanged.
	/// </summary>
	public class FrameEffectsForm : System.Windows.Forms.Form
	{
		#region GetItems

		/// <summary>
		/// Raised on every repaint of the preview panel, so subscribers may be notified more than
		/// once for one selection.
		/// </summary>
		public event FrameEffectEventHandler ObjectChanged;
		/// <summary>
		/// Derived forms can override this to intercept the notification. With no subscribers the
		/// event field is null and nothing is raised.
		/// </summary>
		protected virtual void OnObjectChanged (FrameEffectEventArgs e) 
		{
			if (ObjectChanged != null) 
			{
				ObjectChanged(this, e);
			}
		}

		/// <summary>
		/// Null until a texture is chosen. The form owns this object: it is disposed when another
		/// texture is chosen and when the form is disposed, so callers should not keep it past
		/// either.
		/// </summary>
		public GraphicImage GraphicImage 
		{
			get { return graphicImage; }
		}
		#endregion

		#region Paint Event Handlers

		/// <summary>
		/// Draws the picture first and the texture on top, so white pixels made transparent let the
		/// picture show through the frame.
		/// </summary>
		private void panelPreview_Paint(object sender ,PaintEventArgs e)
		{
			FrameEffectEventArgs args = null;

			Utils.DrawBitmap (e.Graphics, m_Bitmap, e.ClipRectangle);

			// A null entry means the texture file was missing or failed to load; an outline is
			// drawn instead.
			Bitmap texture = (this.graphicImage != null) ? this.graphicImage.Bitmap : textureBitmaps[textureIndex];
			// texture is the loaded GraphicImage's bitmap when there is one, else the cached
			// thumbnail at textureIndex. Before any click textureIndex is 0, so Frame0 is shown
			// while graphicImage is still null.
			if (texture != null)
			{
				texture.MakeTransparent(Color.White);
				// Draw the image to the Graphics Area
				e.Graphics.DrawImage (texture,e.ClipRectangle);
			}
			else
			{
				e.Graphics.DrawRectangle (System.Drawing.Pens.White, e.ClipRectangle);
			}

			// Raise the event
			args = new FrameEffectEventArgs (this.graphicImage);
			// The event carries graphicImage, which is null until a texture loads successfully, so
			// subscribers must accept a null image.
			if (args != null)
				OnObjectChanged (args);

		}

		/// <summary>
		/// Shared paint handler for all 40 thumbnails. It stretches the whole bitmap, from pixel
		/// 0,0 to its full width and height, into the clip rectangle.
		/// </summary>
		private void OnPanelPaint(object sender ,PaintEventArgs e)
		{
			Panel paintPanel = (Panel) sender;
			// Each panel's Tag must be its numeric index into textureBitmaps; a non-numeric Tag
			// throws here.
			int index = System.Convert.ToInt16(paintPanel.Tag.ToString());

			// Same fallback as the preview: a thumbnail whose file did not load gets a white
			// outline on the panel's white background.
			if (textureBitmaps[index] != null)
			{
				e.Graphics.DrawImage(textureBitmaps[index], e.ClipRectangle, 
					0, 0, textureBitmaps[index].Width, textureBitmaps[index].Height, 
					GraphicsUnit.Pixel);
			}
			else
			{
				e.Graphics.DrawRectangle (System.Drawing.Pens.White, e.ClipRectangle);
			}
		}

		#endregion 

		#region Instance Variables
		/// <summary>
		/// Parallel to textureBitmaps and indexed the same way by panel Tag, so both need at least
		/// 40 entries.
		/// </summary>
		private string [] textureNames;

		/// <summary>
		/// Filled once in the constructor, with indexes 0–19 for frames and 20–39 for edges. An
		/// entry is null where its file was missing or failed to load. Thumbnails paint from these,
		/// and the preview falls back to them.
		/// </summary>
		private Bitmap[] textureBitmaps;

		/// <summary>
		/// Index of the last clicked panel, defaulting to 0. Only RepaintTexturePreviewPanel
		/// changes it; the file button leaves it as it was.
		/// </summary>
		private int         textureIndex;

		/// <summary>
		/// Ok and Cancel close the modal dialog through their DialogResult values, with no click
		/// handler in this form.
		/// </summary>
		private BrileTor.ExtendedInterface.XPButton Ok;
		private BrileTor.ExtendedInterface.XPButton Cancel;
		private System.Windows.Forms.Panel panelPreview;
		private BrileTor.GraphicObjects.GraphicImage graphicImage;
		private BrileTor.ExtendedInterface.XPButton xpButtonOtherTexture;
		private System.Windows.Forms.TabPage tabPageEdge;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TabPage tabPageFrame;
		/// <summary>
		/// Shown with default settings, since InitializeComponent sets no filter or initial folder.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private BrileTor.ExtendedInterface.ScrollablePanel scrollablePanel1;
		private System.Windows.Forms.Panel panel17;
		private System.Windows.Forms.Panel panel18;
		private System.Windows.Forms.Panel panel19;
		private System.Windows.Forms.Panel panel16;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel0;
		private BrileTor.ExtendedInterface.ScrollablePanel scrollablePanelTexture;
		private System.Windows.Forms.Panel panel37;
		private System.Windows.Forms.Panel panel38;
		private System.Windows.Forms.Panel panel39;
		private System.Windows.Forms.Panel panel36;
		private System.Windows.Forms.Panel panel33;
		private System.Windows.Forms.Panel panel34;
		private System.Windows.Forms.Panel panel35;
		private System.Windows.Forms.Panel panel32;
		private System.Windows.Forms.Panel panel29;
		private System.Windows.Forms.Panel panel30;
		private System.Windows.Forms.Panel panel31;
		private System.Windows.Forms.Panel panel28;
		private System.Windows.Forms.Panel panel25;
		private System.Windows.Forms.Panel panel26;
		private System.Windows.Forms.Panel panel27;
		private System.Windows.Forms.Panel panel24;
		private System.Windows.Forms.Panel panel21;
		private System.Windows.Forms.Panel panel22;
		private System.Windows.Forms.Panel panel23;
		private System.Windows.Forms.Panel panel20;
		private System.Windows.Forms.TabControl tabControlFillEffects;
        
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Picture drawn under the texture in the preview.
		/// </summary>
		private System.Drawing.SizeF m_Size;
		/// <summary>
		/// Stored by reference and not copied, so the caller must keep this bitmap alive while the
		/// form can paint.
		/// </summary>
		private System.Drawing.Bitmap m_Bitmap;
		private System.Drawing.PointF m_Resolution;
        #endregion
		#region Constructor
		/// <summary>
		/// bitmap is the picture the frame goes around. The 20 frames and 20 edges are read from
		/// Data\Frames\Frame0.png..Frame19.png and Edge0.png..Edge19.png under the startup folder; a
		/// missing picture leaves its panel blank.
		/// </summary>
		public FrameEffectsForm(Bitmap bitmap, SizeF size)
		{
			InitializeComponent();
			m_Bitmap = bitmap;
			m_Size = size;
			textureNames = new string[40];
			textureBitmaps = new Bitmap[40];
			for (int i = 0; i < 40; i++)
			{
				// Maps an index to a file name. For example i=7 gives Frame7.png, and i=23 gives
				// Edge3.png because 23 % 20 = 3.
				textureNames[i] = Path.Combine(Application.StartupPath, "Data", "Frames",
					(i < 20 ? "Frame" : "Edge") + (i % 20) + ".png");
				// All 40 files are read synchronously here, before the form is shown. A failure
				// leaves a null entry instead of stopping construction.
				textureBitmaps[i] = InitiliazeTextures(textureNames[i]);
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// graphicImage is owned by this form and released here together with the designer
			// components.
			if (graphicImage != null) graphicImage.Dispose();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlFillEffects = new System.Windows.Forms.TabControl();
			this.tabPageFrame = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.scrollablePanel1 = new BrileTor.ExtendedInterface.ScrollablePanel();
			this.panel17 = new System.Windows.Forms.Panel();
			this.panel18 = new System.Windows.Forms.Panel();
			this.panel19 = new System.Windows.Forms.Panel();
			this.panel16 = new System.Windows.Forms.Panel();
			this.panel13 = new System.Windows.Forms.Panel();
			this.panel14 = new System.Windows.Forms.Panel();
			this.panel15 = new System.Windows.Forms.Panel();
			this.panel12 = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel0 = new System.Windows.Forms.Panel();
			this.tabPageEdge = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.scrollablePanelTexture = new BrileTor.ExtendedInterface.ScrollablePanel();
			this.panel37 = new System.Windows.Forms.Panel();
			this.panel38 = new System.Windows.Forms.Panel();
			this.panel39 = new System.Windows.Forms.Panel();
			this.panel36 = new System.Windows.Forms.Panel();
			this.panel33 = new System.Windows.Forms.Panel();
			this.panel34 = new System.Windows.Forms.Panel();
			this.panel35 = new System.Windows.Forms.Panel();
			this.panel32 = new System.Windows.Forms.Panel();
			this.panel29 = new System.Windows.Forms.Panel();
			this.panel30 = new System.Windows.Forms.Panel();
			this.panel31 = new System.Windows.Forms.Panel();
			this.panel28 = new System.Windows.Forms.Panel();
			this.panel25 = new System.Windows.Forms.Panel();
			this.panel26 = new System.Windows.Forms.Panel();
			this.panel27 = new System.Windows.Forms.Panel();
			this.panel24 = new System.Windows.Forms.Panel();
			this.panel21 = new System.Windows.Forms.Panel();
			this.panel22 = new System.Windows.Forms.Panel();
			this.panel23 = new System.Windows.Forms.Panel();
			this.panel20 = new System.Windows.Forms.Panel();
			this.xpButtonOtherTexture = new BrileTor.ExtendedInterface.XPButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.Ok = new BrileTor.ExtendedInterface.XPButton();
			this.Cancel = new BrileTor.ExtendedInterface.XPButton();
			this.tabControlFillEffects.SuspendLayout();
			this.tabPageFrame.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.scrollablePanel1.SuspendLayout();
			this.tabPageEdge.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.scrollablePanelTexture.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlFillEffects
			// 
			this.tabControlFillEffects.Controls.Add(this.tabPageFrame);
			this.tabControlFillEffects.Controls.Add(this.tabPageEdge);
			this.tabControlFillEffects.Location = new System.Drawing.Point(424, 8);
			this.tabControlFillEffects.Name = "tabControlFillEffects";
			this.tabControlFillEffects.SelectedIndex = 0;
			this.tabControlFillEffects.Size = new System.Drawing.Size(296, 328);
			this.tabControlFillEffects.TabIndex = 0;
			// 
			// tabPageFrame
			// 
			this.tabPageFrame.Controls.Add(this.groupBox2);
			this.tabPageFrame.Location = new System.Drawing.Point(4, 22);
			this.tabPageFrame.Name = "tabPageFrame";
			this.tabPageFrame.Size = new System.Drawing.Size(288, 302);
			this.tabPageFrame.TabIndex = 4;
			this.tabPageFrame.Text = "Photo Frame";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.scrollablePanel1);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(272, 264);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Texture";
			// 
			// scrollablePanel1
			// 
			this.scrollablePanel1.AutoScroll = true;
			this.scrollablePanel1.AutoScrollHorizontalMaximum = 100;
			this.scrollablePanel1.AutoScrollHorizontalMinimum = 0;
			this.scrollablePanel1.AutoScrollHPos = 0;
			this.scrollablePanel1.AutoScrollVerticalMaximum = 100;
			this.scrollablePanel1.AutoScrollVerticalMinimum = 0;
			this.scrollablePanel1.AutoScrollVPos = 0;
			this.scrollablePanel1.Controls.Add(this.panel17);
			this.scrollablePanel1.Controls.Add(this.panel18);
			this.scrollablePanel1.Controls.Add(this.panel19);
			this.scrollablePanel1.Controls.Add(this.panel16);
			this.scrollablePanel1.Controls.Add(this.panel13);
			this.scrollablePanel1.Controls.Add(this.panel14);
			this.scrollablePanel1.Controls.Add(this.panel15);
			this.scrollablePanel1.Controls.Add(this.panel12);
			this.scrollablePanel1.Controls.Add(this.panel9);
			this.scrollablePanel1.Controls.Add(this.panel10);
			this.scrollablePanel1.Controls.Add(this.panel11);
			this.scrollablePanel1.Controls.Add(this.panel8);
			this.scrollablePanel1.Controls.Add(this.panel5);
			this.scrollablePanel1.Controls.Add(this.panel6);
			this.scrollablePanel1.Controls.Add(this.panel7);
			this.scrollablePanel1.Controls.Add(this.panel4);
			this.scrollablePanel1.Controls.Add(this.panel1);
			this.scrollablePanel1.Controls.Add(this.panel2);
			this.scrollablePanel1.Controls.Add(this.panel3);
			this.scrollablePanel1.Controls.Add(this.panel0);
			this.scrollablePanel1.EnableAutoScrollHorizontal = false;
			this.scrollablePanel1.EnableAutoScrollVertical = true;
			this.scrollablePanel1.Location = new System.Drawing.Point(8, 16);
			this.scrollablePanel1.Name = "scrollablePanel1";
			this.scrollablePanel1.Size = new System.Drawing.Size(256, 240);
			this.scrollablePanel1.TabIndex = 0;
			this.scrollablePanel1.VisibleAutoScrollHorizontal = true;
			this.scrollablePanel1.VisibleAutoScrollVertical = true;
			// 
			// panel17
			// 
			this.panel17.BackColor = System.Drawing.Color.White;
			this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel17.Location = new System.Drawing.Point(63, 232);
			this.panel17.Name = "panel17";
			this.panel17.Size = new System.Drawing.Size(56, 56);
			this.panel17.TabIndex = 77;
			this.panel17.Tag = "17";
			this.panel17.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel17.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel18
			// 
			this.panel18.BackColor = System.Drawing.Color.White;
			this.panel18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel18.Location = new System.Drawing.Point(119, 232);
			this.panel18.Name = "panel18";
			this.panel18.Size = new System.Drawing.Size(56, 56);
			this.panel18.TabIndex = 76;
			this.panel18.Tag = "18";
			this.panel18.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel18.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel19
			// 
			this.panel19.BackColor = System.Drawing.Color.White;
			this.panel19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel19.Location = new System.Drawing.Point(175, 232);
			this.panel19.Name = "panel19";
			this.panel19.Size = new System.Drawing.Size(56, 56);
			this.panel19.TabIndex = 75;
			this.panel19.Tag = "19";
			this.panel19.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel19.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel16
			// 
			this.panel16.BackColor = System.Drawing.Color.White;
			this.panel16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel16.Location = new System.Drawing.Point(7, 232);
			this.panel16.Name = "panel16";
			this.panel16.Size = new System.Drawing.Size(56, 56);
			this.panel16.TabIndex = 74;
			this.panel16.Tag = "16";
			this.panel16.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel16.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel13
			// 
			this.panel13.BackColor = System.Drawing.Color.White;
			this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel13.Location = new System.Drawing.Point(63, 176);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(56, 56);
			this.panel13.TabIndex = 73;
			this.panel13.Tag = "13";
			this.panel13.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel13.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel14
			// 
			this.panel14.BackColor = System.Drawing.Color.White;
			this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel14.Location = new System.Drawing.Point(119, 176);
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(56, 56);
			this.panel14.TabIndex = 72;
			this.panel14.Tag = "14";
			this.panel14.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel14.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel15
			// 
			this.panel15.BackColor = System.Drawing.Color.White;
			this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel15.Location = new System.Drawing.Point(175, 176);
			this.panel15.Name = "panel15";
			this.panel15.Size = new System.Drawing.Size(56, 56);
			this.panel15.TabIndex = 71;
			this.panel15.Tag = "15";
			this.panel15.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel15.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel12
			// 
			this.panel12.BackColor = System.Drawing.Color.White;
			this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel12.Location = new System.Drawing.Point(7, 176);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(56, 56);
			this.panel12.TabIndex = 70;
			this.panel12.Tag = "12";
			this.panel12.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel12.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.Color.White;
			this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel9.Location = new System.Drawing.Point(64, 120);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(56, 56);
			this.panel9.TabIndex = 69;
			this.panel9.Tag = "9";
			this.panel9.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel9.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.Color.White;
			this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel10.Location = new System.Drawing.Point(120, 120);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(56, 56);
			this.panel10.TabIndex = 68;
			this.panel10.Tag = "10";
			this.panel10.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel10.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.White;
			this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel11.Location = new System.Drawing.Point(176, 120);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(56, 56);
			this.panel11.TabIndex = 67;
			this.panel11.Tag = "11";
			this.panel11.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel11.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.White;
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel8.Location = new System.Drawing.Point(8, 120);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(56, 56);
			this.panel8.TabIndex = 66;
			this.panel8.Tag = "8";
			this.panel8.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel8.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel5.Location = new System.Drawing.Point(64, 64);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(56, 56);
			this.panel5.TabIndex = 65;
			this.panel5.Tag = "5";
			this.panel5.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel5.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel6.Location = new System.Drawing.Point(120, 64);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(56, 56);
			this.panel6.TabIndex = 64;
			this.panel6.Tag = "6";
			this.panel6.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel6.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.White;
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel7.Location = new System.Drawing.Point(176, 64);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(56, 56);
			this.panel7.TabIndex = 63;
			this.panel7.Tag = "7";
			this.panel7.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel7.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Location = new System.Drawing.Point(8, 64);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(56, 56);
			this.panel4.TabIndex = 62;
			this.panel4.Tag = "4";
			this.panel4.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel4.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(64, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(56, 56);
			this.panel1.TabIndex = 61;
			this.panel1.Tag = "1";
			this.panel1.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel1.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Location = new System.Drawing.Point(120, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(56, 56);
			this.panel2.TabIndex = 60;
			this.panel2.Tag = "2";
			this.panel2.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel2.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Location = new System.Drawing.Point(176, 8);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(56, 56);
			this.panel3.TabIndex = 59;
			this.panel3.Tag = "3";
			this.panel3.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel3.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel0
			// 
			this.panel0.BackColor = System.Drawing.Color.White;
			this.panel0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel0.Location = new System.Drawing.Point(8, 8);
			this.panel0.Name = "panel0";
			this.panel0.Size = new System.Drawing.Size(56, 56);
			this.panel0.TabIndex = 49;
			this.panel0.Tag = "0";
			this.panel0.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel0.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// tabPageEdge
			// 
			this.tabPageEdge.Controls.Add(this.groupBox7);
			this.tabPageEdge.Location = new System.Drawing.Point(4, 22);
			this.tabPageEdge.Name = "tabPageEdge";
			this.tabPageEdge.Size = new System.Drawing.Size(288, 302);
			this.tabPageEdge.TabIndex = 2;
			this.tabPageEdge.Text = "Photo Edge";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.scrollablePanelTexture);
			this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox7.Location = new System.Drawing.Point(8, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(272, 240);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Texture";
			// 
			// scrollablePanelTexture
			// 
			this.scrollablePanelTexture.AutoScroll = true;
			this.scrollablePanelTexture.AutoScrollHorizontalMaximum = 100;
			this.scrollablePanelTexture.AutoScrollHorizontalMinimum = 0;
			this.scrollablePanelTexture.AutoScrollHPos = 0;
			this.scrollablePanelTexture.AutoScrollVerticalMaximum = 100;
			this.scrollablePanelTexture.AutoScrollVerticalMinimum = 0;
			this.scrollablePanelTexture.AutoScrollVPos = 72;
			this.scrollablePanelTexture.Controls.Add(this.panel37);
			this.scrollablePanelTexture.Controls.Add(this.panel38);
			this.scrollablePanelTexture.Controls.Add(this.panel39);
			this.scrollablePanelTexture.Controls.Add(this.panel36);
			this.scrollablePanelTexture.Controls.Add(this.panel33);
			this.scrollablePanelTexture.Controls.Add(this.panel34);
			this.scrollablePanelTexture.Controls.Add(this.panel35);
			this.scrollablePanelTexture.Controls.Add(this.panel32);
			this.scrollablePanelTexture.Controls.Add(this.panel29);
			this.scrollablePanelTexture.Controls.Add(this.panel30);
			this.scrollablePanelTexture.Controls.Add(this.panel31);
			this.scrollablePanelTexture.Controls.Add(this.panel28);
			this.scrollablePanelTexture.Controls.Add(this.panel25);
			this.scrollablePanelTexture.Controls.Add(this.panel26);
			this.scrollablePanelTexture.Controls.Add(this.panel27);
			this.scrollablePanelTexture.Controls.Add(this.panel24);
			this.scrollablePanelTexture.Controls.Add(this.panel21);
			this.scrollablePanelTexture.Controls.Add(this.panel22);
			this.scrollablePanelTexture.Controls.Add(this.panel23);
			this.scrollablePanelTexture.Controls.Add(this.panel20);
			this.scrollablePanelTexture.EnableAutoScrollHorizontal = false;
			this.scrollablePanelTexture.EnableAutoScrollVertical = true;
			this.scrollablePanelTexture.Location = new System.Drawing.Point(8, 16);
			this.scrollablePanelTexture.Name = "scrollablePanelTexture";
			this.scrollablePanelTexture.Size = new System.Drawing.Size(256, 216);
			this.scrollablePanelTexture.TabIndex = 0;
			this.scrollablePanelTexture.VisibleAutoScrollHorizontal = true;
			this.scrollablePanelTexture.VisibleAutoScrollVertical = true;
			// 
			// panel37
			// 
			this.panel37.BackColor = System.Drawing.Color.White;
			this.panel37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel37.Location = new System.Drawing.Point(63, 232);
			this.panel37.Name = "panel37";
			this.panel37.Size = new System.Drawing.Size(56, 56);
			this.panel37.TabIndex = 77;
			this.panel37.Tag = "37";
			this.panel37.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel37.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel38
			// 
			this.panel38.BackColor = System.Drawing.Color.White;
			this.panel38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel38.Location = new System.Drawing.Point(119, 232);
			this.panel38.Name = "panel38";
			this.panel38.Size = new System.Drawing.Size(56, 56);
			this.panel38.TabIndex = 76;
			this.panel38.Tag = "38";
			this.panel38.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel38.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel39
			// 
			this.panel39.BackColor = System.Drawing.Color.White;
			this.panel39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel39.Location = new System.Drawing.Point(175, 232);
			this.panel39.Name = "panel39";
			this.panel39.Size = new System.Drawing.Size(56, 56);
			this.panel39.TabIndex = 75;
			this.panel39.Tag = "39";
			this.panel39.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel39.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel36
			// 
			this.panel36.BackColor = System.Drawing.Color.White;
			this.panel36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel36.Location = new System.Drawing.Point(7, 232);
			this.panel36.Name = "panel36";
			this.panel36.Size = new System.Drawing.Size(56, 56);
			this.panel36.TabIndex = 74;
			this.panel36.Tag = "36";
			this.panel36.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel36.Paint += new PaintEventHandler(this.OnPanelPaint);
			// 
			// panel33
			// 
			this.panel33.BackColor = System.Drawing.Color.White;
			this.panel33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel33.Location = new System.Drawing.Point(63, 176);
			this.panel33.Name = "panel33";
			this.panel33.Size = new System.Drawing.Size(56, 56);
			this.panel33.TabIndex = 73;
			this.panel33.Tag = "33";
			this.panel33.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel33.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel34
			// 
			this.panel34.BackColor = System.Drawing.Color.White;
			this.panel34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel34.Location = new System.Drawing.Point(119, 176);
			this.panel34.Name = "panel34";
			this.panel34.Size = new System.Drawing.Size(56, 56);
			this.panel34.TabIndex = 72;
			this.panel34.Tag = "34";
			this.panel34.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel34.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel35
			// 
			this.panel35.BackColor = System.Drawing.Color.White;
			this.panel35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel35.Location = new System.Drawing.Point(175, 176);
			this.panel35.Name = "panel35";
			this.panel35.Size = new System.Drawing.Size(56, 56);
			this.panel35.TabIndex = 71;
			this.panel35.Tag = "35";
			this.panel35.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel35.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel32
			// 
			this.panel32.BackColor = System.Drawing.Color.White;
			this.panel32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel32.Location = new System.Drawing.Point(7, 176);
			this.panel32.Name = "panel32";
			this.panel32.Size = new System.Drawing.Size(56, 56);
			this.panel32.TabIndex = 70;
			this.panel32.Tag = "32";
			this.panel32.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel32.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel29
			// 
			this.panel29.BackColor = System.Drawing.Color.White;
			this.panel29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel29.Location = new System.Drawing.Point(64, 120);
			this.panel29.Name = "panel29";
			this.panel29.Size = new System.Drawing.Size(56, 56);
			this.panel29.TabIndex = 69;
			this.panel29.Tag = "29";
			this.panel29.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel29.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel30
			// 
			this.panel30.BackColor = System.Drawing.Color.White;
			this.panel30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel30.Location = new System.Drawing.Point(120, 120);
			this.panel30.Name = "panel30";
			this.panel30.Size = new System.Drawing.Size(56, 56);
			this.panel30.TabIndex = 68;
			this.panel30.Tag = "30";
			this.panel30.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel30.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel31
			// 
			this.panel31.BackColor = System.Drawing.Color.White;
			this.panel31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel31.Location = new System.Drawing.Point(176, 120);
			this.panel31.Name = "panel31";
			this.panel31.Size = new System.Drawing.Size(56, 56);
			this.panel31.TabIndex = 67;
			this.panel31.Tag = "31";
			this.panel31.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel31.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel28
			// 
			this.panel28.BackColor = System.Drawing.Color.White;
			this.panel28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel28.Location = new System.Drawing.Point(8, 120);
			this.panel28.Name = "panel28";
			this.panel28.Size = new System.Drawing.Size(56, 56);
			this.panel28.TabIndex = 66;
			this.panel28.Tag = "28";
			this.panel28.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel28.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel25
			// 
			this.panel25.BackColor = System.Drawing.Color.White;
			this.panel25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel25.Location = new System.Drawing.Point(64, 64);
			this.panel25.Name = "panel25";
			this.panel25.Size = new System.Drawing.Size(56, 56);
			this.panel25.TabIndex = 65;
			this.panel25.Tag = "25";
			this.panel25.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel25.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel26
			// 
			this.panel26.BackColor = System.Drawing.Color.White;
			this.panel26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel26.Location = new System.Drawing.Point(120, 64);
			this.panel26.Name = "panel26";
			this.panel26.Size = new System.Drawing.Size(56, 56);
			this.panel26.TabIndex = 64;
			this.panel26.Tag = "26";
			this.panel26.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel26.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel27
			// 
			this.panel27.BackColor = System.Drawing.Color.White;
			this.panel27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel27.Location = new System.Drawing.Point(176, 64);
			this.panel27.Name = "panel27";
			this.panel27.Size = new System.Drawing.Size(56, 56);
			this.panel27.TabIndex = 63;
			this.panel27.Tag = "27";
			this.panel27.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel27.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel24
			// 
			this.panel24.BackColor = System.Drawing.Color.White;
			this.panel24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel24.Location = new System.Drawing.Point(8, 64);
			this.panel24.Name = "panel24";
			this.panel24.Size = new System.Drawing.Size(56, 56);
			this.panel24.TabIndex = 62;
			this.panel24.Tag = "24";
			this.panel24.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel24.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel21
			// 
			this.panel21.BackColor = System.Drawing.Color.White;
			this.panel21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel21.Location = new System.Drawing.Point(64, 8);
			this.panel21.Name = "panel21";
			this.panel21.Size = new System.Drawing.Size(56, 56);
			this.panel21.TabIndex = 61;
			this.panel21.Tag = "21";
			this.panel21.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel21.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel22
			// 
			this.panel22.BackColor = System.Drawing.Color.White;
			this.panel22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel22.Location = new System.Drawing.Point(120, 8);
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(56, 56);
			this.panel22.TabIndex = 60;
			this.panel22.Tag = "22";
			this.panel22.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel22.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel23
			// 
			this.panel23.BackColor = System.Drawing.Color.White;
			this.panel23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel23.Location = new System.Drawing.Point(176, 8);
			this.panel23.Name = "panel23";
			this.panel23.Size = new System.Drawing.Size(56, 56);
			this.panel23.TabIndex = 59;
			this.panel23.Tag = "23";
			this.panel23.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel23.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// panel20
			// 
			this.panel20.BackColor = System.Drawing.Color.White;
			this.panel20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel20.Location = new System.Drawing.Point(8, 8);
			this.panel20.Name = "panel20";
			this.panel20.Size = new System.Drawing.Size(56, 56);
			this.panel20.TabIndex = 49;
			this.panel20.Tag = "20";
			this.panel20.Click += new System.EventHandler(this.OnPanelClicked);
			this.panel20.Paint += new PaintEventHandler(this.OnPanelPaint);

			// 
			// xpButtonOtherTexture
			// 
			this.xpButtonOtherTexture.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOtherTexture.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOtherTexture.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOtherTexture.BtnStyle = BrileTor.ExtendedInterface.XPStyle.OverlappedAlways;
			this.xpButtonOtherTexture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonOtherTexture.ImageIndex = 12;
			this.xpButtonOtherTexture.Location = new System.Drawing.Point(400, 368);
			this.xpButtonOtherTexture.Name = "xpButtonOtherTexture";
			this.xpButtonOtherTexture.Pressed = false;
			this.xpButtonOtherTexture.Size = new System.Drawing.Size(96, 23);
			this.xpButtonOtherTexture.TabIndex = 12;
			this.xpButtonOtherTexture.Text = "Other Frame";
			this.xpButtonOtherTexture.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonOtherTexture.Click += new System.EventHandler(this.buttonOtherTexture_Click);

			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panelPreview);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(400, 320);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Preview";
			// 
			// panelPreview
			// 
			this.panelPreview.Location = new System.Drawing.Point(8, 24);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(376, 280);
			this.panelPreview.TabIndex = 0;
			this.panelPreview.Paint += new PaintEventHandler(this.panelPreview_Paint);

			// 
			// Ok
			// 
			this.Ok.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.Ok.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.Ok.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.Ok.BtnStyle = BrileTor.ExtendedInterface.XPStyle.OverlappedAlways;
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ok.ImageIndex = 12;
			this.Ok.Location = new System.Drawing.Point(528, 368);
			this.Ok.Name = "Ok";
			this.Ok.Pressed = false;
			this.Ok.Size = new System.Drawing.Size(72, 23);
			this.Ok.TabIndex = 10;
			this.Ok.Text = "Ok";
			this.Ok.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// Cancel
			// 
			this.Cancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.Cancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.Cancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.Cancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.OverlappedAlways;
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Cancel.ImageIndex = 12;
			this.Cancel.Location = new System.Drawing.Point(640, 368);
			this.Cancel.Name = "Cancel";
			this.Cancel.Pressed = false;
			this.Cancel.Size = new System.Drawing.Size(72, 23);
			this.Cancel.TabIndex = 11;
			this.Cancel.Text = "Cancel";
			this.Cancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// FrameEffectsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(728, 414);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tabControlFillEffects);
			this.Controls.Add(this.xpButtonOtherTexture);
			this.MaximizeBox = false;
			this.Name = "FrameEffectsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Photo Frame";
			this.Closed += new System.EventHandler(this.FillEffectsForm_Closed);
			this.tabControlFillEffects.ResumeLayout(false);
			this.tabPageFrame.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.scrollablePanel1.ResumeLayout(false);
			this.tabPageEdge.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.scrollablePanelTexture.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
 
		#region Repaint Panel Functions
		/// <summary>
		/// textureIndex must be set before invalidating, because the preview paint reads it.
		/// </summary>
		private void RepaintTexturePreviewPanel(int index)
		{
			textureIndex = index;

     		// Loads the file again into a new GraphicImage instead of reusing the cached thumbnail
     		// bitmap.
     		CreateImageObject(textureNames[index]);

			// Invalidating with true also invalidates child controls. The resulting paint raises
			// ObjectChanged.
			panelPreview.Invalidate(true);

		}

		/// <summary>
		/// Covers both tabs, so only one thumbnail is marked at a time even across frame and edge.
		/// </summary>
		private void ResetAllTexturePanels()
		{
			// Any new thumbnail panel must be reset here as well, or its highlight is never
			// cleared.
			panel0.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel1.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel2.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel3.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel4.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel5.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel6.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel7.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel8.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel9.BorderStyle  = System.Windows.Forms.BorderStyle.Fixed3D;
			panel10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		}

		#endregion 

		#region Panel Click Event Functions
		/// <summary>
		/// All 40 panels share this handler. A Tag such as "23" becomes index 23, which selects
		/// Edge3.png.
		/// </summary>
		private void OnPanelClicked(object sender, System.EventArgs e)
		{
			Panel clickedPanel = (Panel) sender;
			int index = System.Convert.ToInt16(clickedPanel.Tag.ToString());

			// Clear every highlight first, then mark the clicked panel with FixedSingle as the
			// current selection.
			ResetAllTexturePanels();

			clickedPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			RepaintTexturePreviewPanel(index);
		
		}

		#endregion

		#region Private function Section

		/// <summary>
		/// Returns null, and never throws, for a missing or unreadable file; callers treat null as
		/// "no texture".
		/// </summary>
		private Bitmap InitiliazeTextures(string fileName)
		{
			try
			{
				if (File.Exists(fileName))
				{
					// The true argument is the useIcm flag, so colour management data in the file
					// is applied. A Bitmap built from a path keeps that file open while the Bitmap
					// exists.
					Bitmap myBitmap = new Bitmap (fileName, true);
					// White becomes transparent so the texture can be laid over the picture.
					myBitmap.MakeTransparent(Color.White);
					return myBitmap;
				}
				else 
					return null;
			}
			catch (Exception ex)
			{
				// The error is logged and null is returned, so one bad file only blanks its own
				// panel.
				LoggingError("FrameEffectsForm:InitiliazeTextures - " + ex.ToString());
				return null;
			}

		}
		#endregion

		#region Create Symbol Instance

		/// <summary>
		/// If loading fails, graphicImage is left null. The preview then falls back to
		/// textureBitmaps[textureIndex], and the event reports null.
		/// </summary>
		private void CreateImageObject(string fileName)
		{
			try
			{
				// The old image is released before a new one replaces it; load errors are logged
				// and not rethrown.
				if (this.graphicImage != null) this.graphicImage.Dispose();
				// Clearing the field before construction means a constructor that throws cannot
				// leave the already disposed image referenced.
				this.graphicImage = null;

				this.graphicImage = new GraphicImage(fileName, true);
				this.graphicImage.Bitmap.MakeTransparent(Color.White);

			}
			catch (Exception ex)
			{
				LoggingError("FrameEffectsForm:CreateImageObject - " + ex.ToString());
			}

		
		}

		#endregion

		#region Button click event

		/// <summary>
		/// This path leaves textureIndex and the panel borders unchanged. The previous thumbnail
		/// stays highlighted while the file texture is previewed. If the file fails to load, the
		/// preview shows that thumbnail's cached texture instead.
		/// </summary>
		private void buttonOtherTexture_Click(object sender, System.EventArgs e)
		{
			try
			{
				string fileName = OpenPictureFile();
				if (fileName != null)
				{
					FileInfo fileInfo = new FileInfo(fileName);
					CreateImageObject(fileName);
					this.panelPreview.Invalidate();
				}
			
			}
			catch (Exception ex)
			{
				LoggingError("FrameEffectsForm:buttonOtherTexture_Click - " + ex.ToString());
			}
		}

		/// <summary>
		/// Returns null when the user cancels or the dialog fails.
		/// </summary>
		private string OpenPictureFile()
		{
			try
			{
				DialogResult result = openFileDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					// FileName is the full path of the chosen file, which CreateImageObject passes
					// to GraphicImage.
					return openFileDialog.FileName;
				}
				else 
					return null;	
			}
			catch (Exception ex)
			{
				LoggingError("FrameEffectsForm:OpenPictureFile - " + ex.ToString());
				return null;
			}
		}
		#endregion

		#region Paint events
		/// <summary>
		/// Draws only the chosen texture and draws nothing while none is loaded. Errors are logged
		/// so an exception does not leave this paint handler.
		/// </summary>
		private void panelPicture_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				if (this.graphicImage != null)
				{
					Utils.DrawBitmap(e.Graphics, this.graphicImage.Bitmap, e.ClipRectangle);
				}
			}
			catch (Exception ex)
			{
				LoggingError("FrameEffectsForm:panelPicture_Paint - " + ex.ToString());
			}
		
		}
		#endregion

		#region Control Event Section
		private void FillEffectsForm_Closed(object sender, System.EventArgs e)
		{

		}

		#endregion

		/// <summary>
		/// Each catch block in this form routes its message here. Nothing is rethrown or shown to
		/// the user.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}

	}

}
