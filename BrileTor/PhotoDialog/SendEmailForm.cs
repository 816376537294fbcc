/*
 * Presents a compose-mail dialog whose To, Cc, subject, body and attachment list are turned into
 * one message through the shared Mapi instance. Load fills the attachment list from the
 * constructor's paths, and the Attach button adds more through the same helper, which stores each
 * path in its row's Tag. The To and Cc buttons append picked display names separated by ';'. Send
 * then splits those fields, queues recipients and attachments on the Mapi object, sends, and
 * resets and logs off before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using BrileTor.Win32Mapi;

using BrileTor.ExtendedInterface;

namespace BrileTor.PhotoDialog {
    [CLSCompliant(true)]
    public class SendEmailForm : System.Windows.Forms.Form {
        private System.Windows.Forms.Label label1;
        private XPButton xpButtonCancel;
		private System.Windows.Forms.TextBox textBoxTo;
		private System.Windows.Forms.TextBox textBoxCC;
		private System.Windows.Forms.RichTextBox richTextBoxBody;
		private System.Windows.Forms.TextBox textBoxSubject;
		private GlacialComponents.Controls.GlacialList glacialListAttachment;
		private string[] attachments;
		private BrileTor.ExtendedInterface.XPButton xpButtonTo;
        private ImageList imageListIcons;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private BrileTor.ExtendedInterface.XPButton xpButtonCC;
		private BrileTor.ExtendedInterface.XPButton xpButtonAttach;
		private BrileTor.ExtendedInterface.XPButton xpButtonSend;
		/// <summary>
		/// Recipients and attachments build up on this one object between calls, so Reset must
		/// follow every send or cancel, or they carry into the next message.
		/// </summary>
		private Mapi mail;
        /// <summary>
        /// attachs must not be null, because Load walks it.
        /// </summary>
        public SendEmailForm(string[] attachs, string address) {

			InitializeComponent();

			// setup tab order
			new BrileTor.SystemFramework.TabOrderManager(this).SetTabOrder(BrileTor.SystemFramework.TabOrderManager.TabScheme.AcrossFirst);

            // Created before any handler can run, because the To, Cc and Send handlers all use it.
            mail = new Mapi();

			attachments = attachs;
			
			textBoxTo.Text = address;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SendEmailForm));
			GlacialComponents.Controls.GLColumn ColumnType = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn ColumnName = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn ColumnSize = new GlacialComponents.Controls.GLColumn();
			this.xpButtonTo = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonCC = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonAttach = new BrileTor.ExtendedInterface.XPButton();
			this.textBoxTo = new System.Windows.Forms.TextBox();
			this.textBoxCC = new System.Windows.Forms.TextBox();
			this.richTextBoxBody = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxSubject = new System.Windows.Forms.TextBox();
			this.glacialListAttachment = new GlacialComponents.Controls.GlacialList();
			this.xpButtonSend = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.SuspendLayout();
			// 
			// xpButtonTo
			// 
			this.xpButtonTo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonTo.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonTo.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonTo.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonTo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonTo.ImageIndex = 2;
			this.xpButtonTo.ImageList = this.imageListIcons;
			this.xpButtonTo.Location = new System.Drawing.Point(16, 24);
			this.xpButtonTo.Name = "xpButtonTo";
			this.xpButtonTo.Pressed = false;
			this.xpButtonTo.TabIndex = 0;
			this.xpButtonTo.Text = "To...";
			this.xpButtonTo.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonTo.Click += new System.EventHandler(this.xpButtonTo_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonCC
			// 
			this.xpButtonCC.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCC.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCC.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCC.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCC.ImageIndex = 2;
			this.xpButtonCC.ImageList = this.imageListIcons;
			this.xpButtonCC.Location = new System.Drawing.Point(16, 64);
			this.xpButtonCC.Name = "xpButtonCC";
			this.xpButtonCC.Pressed = false;
			this.xpButtonCC.TabIndex = 1;
			this.xpButtonCC.Text = "Cc...";
			this.xpButtonCC.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonCC.Click += new System.EventHandler(this.xpButtonCC_Click);
			// 
			// xpButtonAttach
			// 
			this.xpButtonAttach.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonAttach.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonAttach.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonAttach.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonAttach.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonAttach.ImageIndex = 0;
			this.xpButtonAttach.ImageList = this.imageListIcons;
			this.xpButtonAttach.Location = new System.Drawing.Point(448, 352);
			this.xpButtonAttach.Name = "xpButtonAttach";
			this.xpButtonAttach.Pressed = false;
			this.xpButtonAttach.TabIndex = 2;
			this.xpButtonAttach.Text = "Attach...";
			this.xpButtonAttach.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonAttach.Click += new System.EventHandler(this.xpButtonAttach_Click);
			// 
			// textBoxTo
			// 
			this.textBoxTo.Location = new System.Drawing.Point(104, 24);
			this.textBoxTo.Name = "textBoxTo";
			this.textBoxTo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxTo.Size = new System.Drawing.Size(424, 20);
			this.textBoxTo.TabIndex = 3;
			this.textBoxTo.Text = "";
			// 
			// textBoxCC
			// 
			this.textBoxCC.Location = new System.Drawing.Point(104, 64);
			this.textBoxCC.Name = "textBoxCC";
			this.textBoxCC.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxCC.Size = new System.Drawing.Size(424, 20);
			this.textBoxCC.TabIndex = 4;
			this.textBoxCC.Text = "";
			// 
			// richTextBoxBody
			// 
			this.richTextBoxBody.Location = new System.Drawing.Point(8, 144);
			this.richTextBoxBody.Name = "richTextBoxBody";
			this.richTextBoxBody.Size = new System.Drawing.Size(520, 176);
			this.richTextBoxBody.TabIndex = 5;
			this.richTextBoxBody.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Subject:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.Location = new System.Drawing.Point(104, 104);
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxSubject.Size = new System.Drawing.Size(424, 20);
			this.textBoxSubject.TabIndex = 7;
			this.textBoxSubject.Text = "";
			// 
			// glacialListAttachment
			// 
			this.glacialListAttachment.AllowColumnResize = true;
			this.glacialListAttachment.AllowMultiselect = false;
			this.glacialListAttachment.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.glacialListAttachment.AlternatingColors = false;
			this.glacialListAttachment.AutoHeight = true;
			this.glacialListAttachment.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListAttachment.BackgroundStretchToFit = true;
			ColumnType.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			ColumnType.CheckBoxes = false;
			ColumnType.ImageIndex = -1;
			ColumnType.Name = "ColumnType";
			ColumnType.NumericSort = false;
			ColumnType.Text = "";
			ColumnType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			ColumnType.Width = 20;
			ColumnName.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.Label;
			ColumnName.CheckBoxes = false;
			ColumnName.ImageIndex = -1;
			ColumnName.Name = "ColumnName";
			ColumnName.NumericSort = false;
			ColumnName.Text = "Name";
			ColumnName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			ColumnName.Width = 320;
			ColumnSize.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.Label;
			ColumnSize.CheckBoxes = false;
			ColumnSize.ImageIndex = -1;
			ColumnSize.Name = "ColumnSize";
			ColumnSize.NumericSort = false;
			ColumnSize.Text = "Size (KB)";
			ColumnSize.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			ColumnSize.Width = 80;
			this.glacialListAttachment.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
																									  ColumnType,
																									  ColumnName,
																									  ColumnSize});
			this.glacialListAttachment.ControlStyle = GlacialComponents.Controls.GLControlStyles.HtmlBorder;
			this.glacialListAttachment.FullRowSelect = true;
			this.glacialListAttachment.GridColor = System.Drawing.Color.LightGray;
			this.glacialListAttachment.GridLines = GlacialComponents.Controls.GLGridLines.Both;
			this.glacialListAttachment.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.Soft;
			this.glacialListAttachment.GridTypes = GlacialComponents.Controls.GLGridTypes.Both;
			this.glacialListAttachment.HeaderHeight = 22;
			this.glacialListAttachment.HeaderVisible = true;
			this.glacialListAttachment.HeaderWordWrap = false;
			this.glacialListAttachment.HotColumnTracking = false;
			this.glacialListAttachment.HotItemTracking = false;
			this.glacialListAttachment.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListAttachment.HoverEvents = false;
			this.glacialListAttachment.HoverTime = 1;
			this.glacialListAttachment.ImageList = this.imageListIcons;
			this.glacialListAttachment.ItemHeight = 17;
			this.glacialListAttachment.ItemWordWrap = false;
			this.glacialListAttachment.Location = new System.Drawing.Point(8, 336);
			this.glacialListAttachment.Name = "glacialListAttachment";
			this.glacialListAttachment.Selectable = true;
			this.glacialListAttachment.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListAttachment.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glacialListAttachment.ShowBorder = true;
			this.glacialListAttachment.ShowFocusRect = false;
			this.glacialListAttachment.Size = new System.Drawing.Size(424, 120);
			this.glacialListAttachment.SortType = GlacialComponents.Controls.SortTypes.InitialOnly;
			this.glacialListAttachment.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListAttachment.TabIndex = 8;
			// 
			// xpButtonSend
			// 
			this.xpButtonSend.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSend.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonSend.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSend.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSend.ImageIndex = 1;
			this.xpButtonSend.ImageList = this.imageListIcons;
			this.xpButtonSend.Location = new System.Drawing.Point(448, 392);
			this.xpButtonSend.Name = "xpButtonSend";
			this.xpButtonSend.Pressed = false;
			this.xpButtonSend.TabIndex = 9;
			this.xpButtonSend.Text = "Send";
			this.xpButtonSend.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonSend.Click += new System.EventHandler(this.xpButtonSend_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.ImageIndex = 4;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(448, 432);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 10;
			this.xpButtonCancel.Text = "Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			this.xpButtonCancel.Click += new System.EventHandler(this.xpButtonCancel_Click);
			// 
			// SendEmailForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 470);
			this.Controls.Add(this.xpButtonCancel);
			this.Controls.Add(this.xpButtonSend);
			this.Controls.Add(this.glacialListAttachment);
			this.Controls.Add(this.textBoxSubject);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.richTextBoxBody);
			this.Controls.Add(this.textBoxCC);
			this.Controls.Add(this.textBoxTo);
			this.Controls.Add(this.xpButtonAttach);
			this.Controls.Add(this.xpButtonCC);
			this.Controls.Add(this.xpButtonTo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SendEmailForm";
			this.Text = "Send Email";
			this.Load += new System.EventHandler(this.SendEmailForm_Load);
			this.ResumeLayout(false);

		}
		private void AddFileNameToList(string fileName) {
			// Any failure reading the file is swallowed, so one bad path does not stop the dialog.
			try {

				System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
				// Reading Length throws for a missing file before any row is added, so a bad path
				// leaves no empty row.
				long length = fileInfo.Length;
				GlacialComponents.Controls.GLItem item = glacialListAttachment.Items.Add("");
				item.SubItems[0].ImageIndex = 3;
				item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;

				item.SubItems[1].Text = fileInfo.Name;
				
				// Sizes are truncated to whole KB, so 1536 bytes shows as 1. The "###,###" format
				// prints nothing for 0, so files under 1024 bytes get a blank size.
				int size = (int)(length/1024f);
				// The value is right-aligned in ten characters with group separators, so 2,500,000
				// bytes gives 2441 and shows as "2,441".
				item.SubItems[2].Text = String.Format("{0, 10:###,###}", size);

				// Send attaches whatever path is stored here.
				item.Tag = fileName;

			} catch {}
		}

		private void SendEmailForm_Load(object sender, System.EventArgs e) {
			for (int i = 0; i < attachments.Length; i++) {
				AddFileNameToList(attachments[i]);
			}
		}

		private void xpButtonTo_Click(object sender, System.EventArgs e) {
			string displayName, address;
			// Only the display name is kept. The ';' separator is what Send splits on.
			if (mail.SingleAddress(null, out displayName, out address)) {
				// Text typed by hand is kept, and each pick is added after it.
				textBoxTo.Text += displayName + ";";
			}
		}

		private void xpButtonCC_Click(object sender, System.EventArgs e) {
			string displayName, address;
			if (mail.SingleAddress("CC", out displayName, out address)) {
				textBoxCC.Text += displayName + ";";
			}
		}

		private void xpButtonAttach_Click(object sender, System.EventArgs e) {
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = "Attach File";
			fileDialog.Filter = "Any File (*.*)|*.*";

			if (fileDialog.ShowDialog() == DialogResult.OK) {
				AddFileNameToList(fileDialog.FileName);
			}
			
		}

		private void xpButtonSend_Click(object sender, System.EventArgs e) {
			
			// The warning is shown when To or Subject is empty; the body is not checked.
			if (textBoxTo.Text == null || textBoxSubject.Text == null || 						textBoxTo.Text.Length == 0 || textBoxSubject.Text.Length ==0) {
			
				DialogResult result;
				result = MessageBox.Show("You have not entered subject or message body. Are you sure you  want to send the mail?", "Email Warning",MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (result == DialogResult.No) {
					return;
				}
			}

			//-- Add recipients
			// send To
			string[] addresses = textBoxTo.Text.Split(';');
			foreach (string address in addresses) {
				// Splitting "Ann;Bob;" gives a trailing empty piece, and the length test skips it.
				// Each piece goes in as both name and address.
				if (address != null && address.Length > 1) {
					// The third argument is false here and true for the Cc pieces below.
					mail.AddRecip(address, address, false);
				}
			}
			// send cc
			if (textBoxCC.Text != null && textBoxCC.Text.Length > 0) {
				addresses = textBoxCC.Text.Split(';');
				foreach (string address in addresses) {
					// Pieces of a single character are skipped too, as they are for To.
					if (address != null && address.Length > 1) {
						mail.AddRecip(address, address, true);
					}
				}
			}

			// Add File attachments
			foreach (GlacialComponents.Controls.GLItem item in glacialListAttachment.Items) {
				// Every row is made by AddFileNameToList, so the Tag holds the full path, not the
				// shown file name.
				string tempName = item.Tag.ToString();
				mail.Attach(tempName);
			}

			//-- Add subject and body and send mail
			if (!mail.Send(textBoxSubject.Text, richTextBoxBody.Text)) {
				// A failed send only shows this message, and the steps below still reset, log off
				// and close the form.
				MessageBox.Show(this, "MAPISendMail failed! " + mail.Error(), "Send Mail",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			//-- Reset Mapi for next time and close.
			mail.Reset();
			mail.Logoff();
			
			Close();
		}

		private void xpButtonCancel_Click(object sender, System.EventArgs e) {
			//-- Reset Mapi for next time
			mail.Reset();
			// The button's DialogResult of Cancel lets a modally shown form close itself, so only
			// the Mapi state is cleared here.
			mail.Logoff();
		}
	}
}
