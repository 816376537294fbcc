/*
 * Shows a "tip of the day" dialog that reads plain-text tip files from the Data\tips folder under
 * the startup path. The constructor counts the files in that folder and loads the tip whose number
 * is stored in the shared options object. The Next button advances that number, wrapping to 0, and
 * reloads the tip. Closing the form advances the number again and writes the options to the
 * registry, so the next startup shows a later tip. The checkbox writes straight into the same
 * options object, which is saved only on close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using BrileTor.PhotoBrowser;
using BrileTor.ExtendedInterface;

namespace BrileTor.PhotoDialog 
{
  [CLSCompliant(true)]
  public class TipOftheDayForm : Form
  {
    private System.Windows.Forms.GroupBox groupBoxTop;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.Label labelSeparator;
    private System.Windows.Forms.RichTextBox richTextBoxTip;
    private BrileTor.PhotoBrowser.PhotoAlbumOptions options;
    private string path;
    private string fileName;
    private int numberTips;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.CheckBox checkBoxShowTips;
    private BrileTor.ExtendedInterface.XPButton xpButtonNextTip;
    private BrileTor.ExtendedInterface.XPButton xpButtonClose;
    /// <summary>
    /// The tips folder must exist, because Directory.GetFiles throws otherwise. Every file in it
    /// counts as a tip, so tips are expected as 0.txt up to (count-1).txt.
    /// </summary>
    public TipOftheDayForm(PhotoAlbumOptions settings)
    {
      InitializeComponent();
      options = settings;
      // Setting Checked here may raise CheckedChanged, which only copies the same value back into
      // options.
      checkBoxShowTips.Checked = options.ShowQuickGuid;
      path = Application.StartupPath + @"\Data\tips";
      string [] files = Directory.GetFiles(path);
      // Every file counts, whatever its extension, and this count bounds both wrap rules.
      numberTips = files.Length;
      SetTipFile();
    
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if ( components != null ) 
          components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TipOftheDayForm));
      this.groupBoxTop = new System.Windows.Forms.GroupBox();
      this.richTextBoxTip = new System.Windows.Forms.RichTextBox();
      this.labelSeparator = new System.Windows.Forms.Label();
      this.labelTitle = new System.Windows.Forms.Label();
      this.checkBoxShowTips = new System.Windows.Forms.CheckBox();
      this.xpButtonNextTip = new BrileTor.ExtendedInterface.XPButton();
      this.xpButtonClose = new BrileTor.ExtendedInterface.XPButton();
      this.groupBoxTop.SuspendLayout();
      this.SuspendLayout();
      //
      // groupBoxTop
      //
      this.groupBoxTop.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                               this.richTextBoxTip,
                                                                               this.labelSeparator,
                                                                               this.labelTitle});
      this.groupBoxTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxTop.Location = new System.Drawing.Point(8, 16);
      this.groupBoxTop.Name = "groupBoxTop";
      this.groupBoxTop.Size = new System.Drawing.Size(392, 200);
      this.groupBoxTop.TabIndex = 0;
      this.groupBoxTop.TabStop = false;
      //
      // richTextBoxTip
      //
      this.richTextBoxTip.BackColor = System.Drawing.SystemColors.Control;
      this.richTextBoxTip.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.richTextBoxTip.Cursor = System.Windows.Forms.Cursors.Default;
      this.richTextBoxTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.richTextBoxTip.Location = new System.Drawing.Point(16, 64);
      this.richTextBoxTip.Name = "richTextBoxTip";
      this.richTextBoxTip.ReadOnly = true;
      this.richTextBoxTip.Size = new System.Drawing.Size(360, 120);
      this.richTextBoxTip.TabIndex = 2;
      this.richTextBoxTip.Text = "";
      //
      // labelSeparator
      //
      this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelSeparator.Location = new System.Drawing.Point(0, 48);
      this.labelSeparator.Name = "labelSeparator";
      this.labelSeparator.Size = new System.Drawing.Size(384, 2);
      this.labelSeparator.TabIndex = 1;
      //
      // labelTitle
      //
      this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelTitle.Location = new System.Drawing.Point(24, 16);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(304, 32);
      this.labelTitle.TabIndex = 0;
      this.labelTitle.Text = "Did you know...";
      //
      // checkBoxShowTips
      //
      this.checkBoxShowTips.Location = new System.Drawing.Point(8, 232);
      this.checkBoxShowTips.Name = "checkBoxShowTips";
      this.checkBoxShowTips.Size = new System.Drawing.Size(152, 24);
      this.checkBoxShowTips.TabIndex = 1;
      this.checkBoxShowTips.Text = "Show tips at startup";
      this.checkBoxShowTips.CheckedChanged += new System.EventHandler(this.checkBoxShowTips_CheckedChanged);
      //
      // xpButtonNextTip
      //
      this.xpButtonNextTip.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonNextTip.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonNextTip.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonNextTip.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
      this.xpButtonNextTip.Location = new System.Drawing.Point(208, 232);
      this.xpButtonNextTip.Name = "xpButtonNextTip";
      this.xpButtonNextTip.Pressed = false;
      this.xpButtonNextTip.TabIndex = 2;
      this.xpButtonNextTip.Text = ">> Next Tip";
      this.xpButtonNextTip.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
      this.xpButtonNextTip.Click += new System.EventHandler(this.xpButtonNextTip_Click);
      //
      // xpButtonClose
      //
      this.xpButtonClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
      this.xpButtonClose.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
      this.xpButtonClose.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
      this.xpButtonClose.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Resizable;
      this.xpButtonClose.Location = new System.Drawing.Point(320, 232);
      this.xpButtonClose.Name = "xpButtonClose";
      this.xpButtonClose.Pressed = false;
      this.xpButtonClose.TabIndex = 3;
      this.xpButtonClose.Text = "&Close";
      this.xpButtonClose.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
      this.xpButtonClose.Click += new System.EventHandler(this.xpButtonClose_Click);
      //
      // TipOftheDayForm
      //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(408, 266);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                   this.xpButtonClose,
                                                                   this.xpButtonNextTip,
                                                                   this.checkBoxShowTips,
                                                                   this.groupBoxTop});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TipOftheDayForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Tip Of the Day";
      this.Closed += new System.EventHandler(this.TipOftheDayForm_Closed);
      this.groupBoxTop.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    private void SetTipFile()
    {
      // The file is named TipNumber plus .txt in the tips folder, so TipNumber 3 loads
      // ...\tips\3.txt.
      if (options.TipNumber < numberTips)
        fileName = path + @"\" + options.TipNumber +".txt";
      else
        fileName = path + @"\" + options.TipNumber +".txt";

      // When the file is missing, the box keeps whatever text it last showed.
      if (File.Exists(fileName))
        richTextBoxTip.LoadFile(fileName, RichTextBoxStreamType.PlainText);
    }

    private void checkBoxShowTips_CheckedChanged(object sender, System.EventArgs e)
    {
      // The change stays in memory until the Closed handler writes options to the registry.
      options.ShowQuickGuid = checkBoxShowTips.Checked; 
    }

    /// <summary>
    /// Advances past the tip just shown so the next startup shows the following one, then saves it
    /// along with the startup checkbox. With 5 tips, tip 4 wraps to 0. With no files, it always
    /// stays 0.
    /// </summary>
    private void TipOftheDayForm_Closed(object sender, System.EventArgs e)
    {
      if (options.TipNumber < numberTips -1)
        options.TipNumber++;
      else  
        options.TipNumber =0;
      options.WriteToRegistry();
    }

    /// <summary>
    /// Uses the same wrap rule as closing, so both paths keep TipNumber inside the file range.
    /// </summary>
    private void xpButtonNextTip_Click(object sender, System.EventArgs e)
    {
      if (options.TipNumber < numberTips -1)
        options.TipNumber++;
      else  
        options.TipNumber =0;
      SetTipFile();
    }

    private void xpButtonClose_Click(object sender, System.EventArgs e)
    {
      // Close raises Closed, so the tip number advances and options are saved, as when the title
      // bar closes the form.
      Close();
    }
  }
}
