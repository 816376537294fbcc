/*
 * A modal text-entry dialog with a rich text box and OK and Cancel buttons. The box's font and
 * color can come from ApplicationSettings. Each button's DialogResult closes a modally shown form
 * with that result. Callers then read the text through GetText.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.ExtendedInterface;
using BrileTor.ApplicationConfiguration;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	public class TextInputForm : Form
	{
		private RichTextBox richTextBox;
		private Button buttonSpellCheck;
		private XPButton Ok;
		private XPButton Cancel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public TextInputForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// These are set after InitializeComponent because the buttons exist only once it has
			// run.
			Ok.DialogResult = DialogResult.OK;
			Cancel.DialogResult = DialogResult.Cancel;
		}

		public TextInputForm(ApplicationSettings app)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Ok.DialogResult = DialogResult.OK;
			Cancel.DialogResult = DialogResult.Cancel;
			// The settings replace the designer's default font and color, so app must not be null.
			richTextBox.Font = app.Font;
			richTextBox.ForeColor = app.TextColor;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public string GetText()
		{
			return richTextBox.Text;
		}

		/// <summary>
		/// Lets a caller restyle the box after construction, as the settings constructor does.
		/// </summary>
		public void SetFontAttributes(ApplicationSettings app)
		{
			richTextBox.Font = app.Font;
			richTextBox.ForeColor = app.TextColor;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			richTextBox = new RichTextBox();
			buttonSpellCheck = new Button();
			Ok = new XPButton();
			Cancel = new XPButton();
			SuspendLayout();
			richTextBox.Location = new System.Drawing.Point(8, 16);
			richTextBox.Name = "richTextBox";
			richTextBox.Size = new System.Drawing.Size(272, 232);
			richTextBox.TabIndex = 0;
			richTextBox.Text = "";
			buttonSpellCheck.FlatStyle = FlatStyle.System;
			buttonSpellCheck.Location = new System.Drawing.Point(296, 152);
			buttonSpellCheck.Name = "buttonSpellCheck";
			buttonSpellCheck.Size = new System.Drawing.Size(80, 24);
			buttonSpellCheck.TabIndex = 3;
			buttonSpellCheck.Text = "Spell Check";
			buttonSpellCheck.Visible = false;
			buttonSpellCheck.Click += new EventHandler(buttonSpellCheck_Click);
			Ok.AdjustImageLocation = new System.Drawing.Point(0, 0);
			Ok.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			Ok.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			Ok.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			Ok.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			Ok.ImageIndex = 12;
			Ok.Location = new System.Drawing.Point(304, 24);
			Ok.Name = "Ok";
			Ok.Pressed = false;
			Ok.Size = new System.Drawing.Size(72, 23);
			Ok.TabIndex = 9;
			Ok.Text = "Ok";
			Ok.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			Cancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			Cancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			Cancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			Cancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			Cancel.ImageIndex = 12;
			Cancel.Location = new System.Drawing.Point(304, 72);
			Cancel.Name = "Cancel";
			Cancel.Pressed = false;
			Cancel.Size = new System.Drawing.Size(72, 23);
			Cancel.TabIndex = 10;
			Cancel.Text = "Cancel";
			Cancel.Type = BrileTor.ExtendedInterface.ButtonType.Push;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(384, 266);
			Controls.Add(Cancel);
			Controls.Add(Ok);
			Controls.Add(buttonSpellCheck);
			Controls.Add(richTextBox);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "TextInputForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = "Text Input";
			ResumeLayout(false);
		}
		#endregion

		private void buttonSpellCheck_Click(object sender, EventArgs e)
		{
			#region perform a spell check on the text displayed
			// The text is passed by ref, and the box is refilled from that same variable, so it
			// shows whatever SpellCheck leaves there.
			string strOriginal = richTextBox.Text;
			string strCorrected;
			SpellChecker.SpellCheck(ref strOriginal, out strCorrected);
			richTextBox.Clear();
			richTextBox.Text = strOriginal;
			#endregion
		}
	}
}
