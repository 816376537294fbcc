/*
 * A dialog form that renames a batch of image entries. Each new name is the typed document name
 * plus a chosen suffix: a zero-padded serial number, a letter, a date/time stamp or nothing. The
 * constructor seeds the destination label from the first entry's folder, and the radio and combo
 * handlers keep the Browse controls and the example label in step with the user's choices.
 * Clicking Ok runs RenameAllFiles, which walks the collection in order, moves or copies each file
 * and writes the new path back into each entry's Tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.PhotoBrowser;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoDialog
{
	public class BatchRenameForm : Form
	{
		private GroupBox groupBoxFolder;
		private Label labelDirectory;
		private BrileTor.ExtendedInterface.XPButton xpButtonBrowse;
		private BrileTor.ExtendedInterface.XPButton xpButtonOk;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private ImageList imageListIcons;
		private RadioButton radioButtonSameFolder;
		private RadioButton radioButtonCopyToNewFolder;
		private RadioButton radioButtonMoveToNewFolder;
		private ComboBox comboBoxDocumentName;
		private ComboBox comboBoxIncrement;
		private Label label3;
		private Label label4;
		private Label labelExample;
		private System.ComponentModel.IContainer components;
		private GroupBox groupBoxFiles;
		private Label labelNumberingScheme;
		private Label labelDocumentName;
		private ToolTip toolTips;
		/// <summary>
		/// Entries to rename, in the order their new numbers or letters are assigned; the
		/// constructor reads index 0, so the collection needs at least one entry.
		/// </summary>
		private ImageEntryCollection images;

		public BatchRenameForm(ImageEntryCollection collection)
		{
			InitializeComponent();
			this.images = collection;

			FileInfo fi = new FileInfo(this.images[0].Tag.FileName);
			this.labelDirectory.Text = fi.DirectoryName;
			// Checking this radio button raises its CheckedChanged handler, which enables the
			// folder label and the Browse button.
			this.radioButtonCopyToNewFolder.Checked = true;
			// Setting the index raises SelectedIndexChanged, so the example label is built once
			// before the form is shown.
			this.comboBoxIncrement.SelectedIndex = 0;
		}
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BatchRenameForm));
			this.groupBoxFolder = new GroupBox();
			this.radioButtonMoveToNewFolder = new RadioButton();
			this.radioButtonCopyToNewFolder = new RadioButton();
			this.radioButtonSameFolder = new RadioButton();
			this.xpButtonBrowse = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new ImageList(this.components);
			this.labelDirectory = new Label();
			this.groupBoxFiles = new GroupBox();
			this.comboBoxIncrement = new ComboBox();
			this.comboBoxDocumentName = new ComboBox();
			this.labelNumberingScheme = new Label();
			this.labelDocumentName = new Label();
			this.xpButtonOk = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.label3 = new Label();
			this.labelExample = new Label();
			this.label4 = new Label();
			this.toolTips = new ToolTip(this.components);
			this.groupBoxFolder.SuspendLayout();
			this.groupBoxFiles.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxFolder
			// 
			this.groupBoxFolder.Controls.AddRange(new Control[] {this.radioButtonMoveToNewFolder,
								this.radioButtonCopyToNewFolder,
								this.radioButtonSameFolder,
								this.xpButtonBrowse,
								this.labelDirectory});
			this.groupBoxFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBoxFolder.Location = new System.Drawing.Point(16, 16);
			this.groupBoxFolder.Name = "groupBoxFolder";
			this.groupBoxFolder.Size = new System.Drawing.Size(424, 152);
			this.groupBoxFolder.TabIndex = 0;
			this.groupBoxFolder.TabStop = false;
			this.groupBoxFolder.Text = "Destination Folder";
			// 
			// radioButtonMoveToNewFolder
			// 
			this.radioButtonMoveToNewFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonMoveToNewFolder.Location = new System.Drawing.Point(16, 40);
			this.radioButtonMoveToNewFolder.Name = "radioButtonMoveToNewFolder";
			this.radioButtonMoveToNewFolder.Size = new System.Drawing.Size(160, 24);
			this.radioButtonMoveToNewFolder.TabIndex = 5;
			this.radioButtonMoveToNewFolder.Text = "Move to new folder";

			this.radioButtonMoveToNewFolder.CheckedChanged += new EventHandler(this.radioButtonMoveToNewFolder_CheckedChanged);

			// 
			// radioButtonCopyToNewFolder
			// 
			this.radioButtonCopyToNewFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonCopyToNewFolder.Location = new System.Drawing.Point(16, 64);
			this.radioButtonCopyToNewFolder.Name = "radioButtonCopyToNewFolder";
			this.radioButtonCopyToNewFolder.Size = new System.Drawing.Size(256, 24);
			this.radioButtonCopyToNewFolder.TabIndex = 4;
			this.radioButtonCopyToNewFolder.Text = "Copy to new folder, leave original files unchanged";

			this.radioButtonCopyToNewFolder.CheckedChanged += new EventHandler(this.radioButtonCopyToNewFolder_CheckedChanged);

			// 
			// radioButtonSameFolder
			// 
			this.radioButtonSameFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonSameFolder.Location = new System.Drawing.Point(16, 16);
			this.radioButtonSameFolder.Name = "radioButtonSameFolder";
			this.radioButtonSameFolder.Size = new System.Drawing.Size(160, 24);
			this.radioButtonSameFolder.TabIndex = 3;
			this.radioButtonSameFolder.Text = "Rename in same folder";

			this.radioButtonSameFolder.CheckedChanged += new EventHandler(this.radioButtonSameFolder_CheckedChanged);

			// 
			// xpButtonBrowse
			// 
			this.xpButtonBrowse.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonBrowse.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonBrowse.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonBrowse.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonBrowse.Image")));
			this.xpButtonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonBrowse.ImageIndex = 2;
			this.xpButtonBrowse.ImageList = this.imageListIcons;
			this.xpButtonBrowse.Location = new System.Drawing.Point(336, 96);
			this.xpButtonBrowse.Name = "xpButtonBrowse";
			this.xpButtonBrowse.Pressed = false;
			this.xpButtonBrowse.Size = new System.Drawing.Size(72, 24);
			this.xpButtonBrowse.TabIndex = 2;
			this.xpButtonBrowse.Text = "Browse";
			this.toolTips.SetToolTip(this.xpButtonBrowse, "Open destination folder");
			this.xpButtonBrowse.Type = BrileTor.ExtendedInterface.ButtonType.Normal;

			this.xpButtonBrowse.Click += new System.EventHandler(this.xpButtonBrowse_Click);

			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelDirectory
			// 
			this.labelDirectory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDirectory.Location = new System.Drawing.Point(16, 96);
			this.labelDirectory.Name = "labelDirectory";
			this.labelDirectory.Size = new System.Drawing.Size(312, 40);
			this.labelDirectory.TabIndex = 1;
			// 
			// groupBoxFiles
			// 
			this.groupBoxFiles.Controls.AddRange(new Control[] {this.labelExample,
					this.label4,
					this.label3,
					this.comboBoxIncrement,
					this.comboBoxDocumentName,
					this.labelNumberingScheme,
					this.labelDocumentName});
			this.groupBoxFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBoxFiles.Location = new System.Drawing.Point(16, 184);
			this.groupBoxFiles.Name = "groupBoxFiles";
			this.groupBoxFiles.Size = new System.Drawing.Size(424, 112);
			this.groupBoxFiles.TabIndex = 1;
			this.groupBoxFiles.TabStop = false;
			this.groupBoxFiles.Text = "Destinamtion File";
			// 
			// comboBoxIncrement
			// 
			this.comboBoxIncrement.Items.AddRange(new object[] {
									"1 Digit Serial Number",
									"2 Digit Serial Number",
									"3 Digit Serial Number",
									"4 Digit Serial Number",
									"Serial Letter (a, b, c, ...)",
									"Serial Letter (A, B, C, ...)",
									"MMDDhhmm (date time)",
									"MMDDYYhhmm (date time)",
									"MMDDYYYYhhmm (date time)",
									"MMDDYY (date)",
									"MMDDYYYY (date)",
									"MMDD (date)",
									"YYMMDD (date)",
									"YYYYMMDD (date)",
									"None"});
			this.comboBoxIncrement.Location = new System.Drawing.Point(216, 56);
			this.comboBoxIncrement.MaxDropDownItems = 16;
			this.comboBoxIncrement.Name = "comboBoxIncrement";
			this.comboBoxIncrement.Size = new System.Drawing.Size(192, 21);
			this.comboBoxIncrement.TabIndex = 3;
			this.comboBoxIncrement.Text = "1 Digit Serail Number";

			this.comboBoxIncrement.SelectedIndexChanged += new EventHandler(this.comboBoxIncrement_SelectedIndexChanged);

			// 
			// comboBoxDocumentName
			// 
			this.comboBoxDocumentName.Location = new System.Drawing.Point(24, 56);
			this.comboBoxDocumentName.Name = "comboBoxDocumentName";
			this.comboBoxDocumentName.Size = new System.Drawing.Size(168, 21);
			this.comboBoxDocumentName.TabIndex = 2;
			this.comboBoxDocumentName.Text = "Document Name";

			this.comboBoxDocumentName.TextChanged += new EventHandler(this.comboBoxDocumentName_TextChanged);

			// 
			// labelNumberingScheme
			// 
			this.labelNumberingScheme.Location = new System.Drawing.Point(216, 24);
			this.labelNumberingScheme.Name = "labelNumberingScheme";
			this.labelNumberingScheme.Size = new System.Drawing.Size(112, 23);
			this.labelNumberingScheme.TabIndex = 1;
			this.labelNumberingScheme.Text = "Numbering scheme:";
			this.labelNumberingScheme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDocumentName
			// 
			this.labelDocumentName.Location = new System.Drawing.Point(24, 24);
			this.labelDocumentName.Name = "labelDocumentName";
			this.labelDocumentName.TabIndex = 0;
			this.labelDocumentName.Text = "Document name:";
			this.labelDocumentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xpButtonOk
			// 
			this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.xpButtonOk.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonOk.Image")));
			this.xpButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonOk.ImageIndex = 0;
			this.xpButtonOk.ImageList = this.imageListIcons;
			this.xpButtonOk.Location = new System.Drawing.Point(248, 312);
			this.xpButtonOk.Name = "xpButtonOk";
			this.xpButtonOk.Pressed = false;
			this.xpButtonOk.TabIndex = 2;
			this.xpButtonOk.Text = "Ok";
			this.toolTips.SetToolTip(this.xpButtonOk, "Close dialog and rename all files");
			this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.Normal;

			this.xpButtonOk.Click += new System.EventHandler(this.xpButtonOk_Click);

			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("xpButtonCancel.Image")));
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.xpButtonCancel.ImageIndex = 1;
			this.xpButtonCancel.ImageList = this.imageListIcons;
			this.xpButtonCancel.Location = new System.Drawing.Point(352, 312);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 3;
			this.xpButtonCancel.Text = "Cancel";
			this.toolTips.SetToolTip(this.xpButtonCancel, "Close dialog without renaming");
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.Normal;

			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(196, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 8);
			this.label3.TabIndex = 4;
			this.label3.Text = "+";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelExample
			// 
			this.labelExample.Location = new System.Drawing.Point(96, 88);
			this.labelExample.Name = "labelExample";
			this.labelExample.Size = new System.Drawing.Size(304, 16);
			this.labelExample.TabIndex = 6;
			this.labelExample.Text = "Document Name 1.JPG";
			this.labelExample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Example:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BatchRenameForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 350);
			this.Controls.AddRange(new Control[] {this.xpButtonCancel,
					this.xpButtonOk,
					this.groupBoxFiles,
					this.groupBoxFolder});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BatchRenameForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rename File(s)";
			this.groupBoxFolder.ResumeLayout(false);
			this.groupBoxFiles.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Same-folder mode reports the first entry's folder, even when entries come from several
		/// folders; the other modes report whatever the label currently holds.
		/// </summary>
		public string DirectoryName
		{
			get
			{
				if (this.radioButtonSameFolder.Checked == true)
				{
					FileInfo fi = new FileInfo(this.images[0].Tag.FileName);
					return fi.DirectoryName;
				}
				else
				{
					return this.labelDirectory.Text;
				}
			}
		}

		private void EnableNewFile(bool b)
		{
			this.labelDirectory.Enabled = b;
			this.xpButtonBrowse.Enabled = b;
		}

		/// <summary>
		/// Builds a preview from the typed name and a fixed sample suffix, so the example never
		/// depends on the real files' dates.
		/// </summary>
		private void SetExampleLabel()
		{
			string sText = this.comboBoxDocumentName.Text;

			// The cast relies on the NumberingScheme members having the same order as the
			// comboBoxIncrement items, e.g. index 6 "MMDDhhmm" maps to MDhm.
			switch ((NumberingScheme)this.comboBoxIncrement.SelectedIndex)
			{

				case NumberingScheme.OneDigit:
					sText += " 1.JPG";
					break;

				case NumberingScheme.TwoDigit:
					sText += " 01.JPG";
					break;

				case NumberingScheme.ThreeDigit:
					sText += " 001.JPG";
					break;

				case NumberingScheme.FourDigit:
					sText += " 0001.JPG";
					break;
				case NumberingScheme.SmallLetter:
					sText += " a.JPG";
					break;
				case NumberingScheme.LargeLetter:
					sText += " A.JPG";
					break;
				case NumberingScheme.MD:
					sText += " Jan 1.JPG";
					break;
				case NumberingScheme.MDhm:
					sText += " Jan 1-14-00.JPG";
					break;
				case NumberingScheme.MDY:
					sText += " Jan 1 05.JPG";
					break;
				case NumberingScheme.MDYhm:
					sText += " Jan 1 05-14-00.JPG";
					break;
				case NumberingScheme.MDYY:
					sText += " Jan 1 2005.JPG";
					break;
				case NumberingScheme.MDYYhm:
					sText += " Jan 1 2005-14-00.JPG";
					break;
				case NumberingScheme.YMD:
					sText += " 05 Jan 1.JPG";
					break;
				case NumberingScheme.YYMD:
					sText += " 2005 Jan 1.JPG";
					break;

				// Reached for None, leaving just the name and extension.
				default:
					sText += ".JPG";
					break;
			}

			this.labelExample.Text = sText;
		}
		/// <summary>
		/// Drops the first two characters of the year, so 2005 gives "05".
		/// </summary>
		private string GetShortYear(DateTime dt)
		{
			string sYear = dt.Year.ToString();
			return sYear.Substring(2);
		}

		/// <summary>
		/// Inserts "-" and a match count before the extension when the destination label's folder
		/// already holds files whose names contain the new base name.
		/// </summary>
		private void CheckForDuplicates(StringBuilder fileName, string extension)
		{
			DirectoryInfo di = new DirectoryInfo(this.labelDirectory.Text);
			// For "Trip Jan 1.JPG" with ".JPG" the index is 10, the start of the extension.
			int index = fileName.ToString().Length - extension.Length;
			// The pattern "*Trip Jan 1*" also matches longer names such as "Trip Jan 12.JPG", so
			// the count can include unrelated files.
			FileInfo[] fia = di.GetFiles("*" + fileName.ToString(0,index) + "*");
			
			if (fia.Length > 0)
			{
				// With two matches the name becomes "Trip Jan 1-2.JPG"; with none it is left
				// unchanged.
				fileName.Insert(index, "-");
				fileName.Insert(index + 1, fia.Length);
			}
		}

		private void RenameAllFiles()
		{
			// Shared across the whole loop, so numbering runs over the collection order and is not
			// reset per folder.
			int iSerialNumber = 0;
			StringBuilder sb = new StringBuilder();

			foreach (ImageEntry ie in this.images)
			{
				try
				{
					FileInfo fi = new FileInfo(ie.Tag.FileName);
					// The builder is reused, so it is emptied before each entry's name is
					// assembled.
					sb.Remove(0, sb.Length);
					sb.Append(this.comboBoxDocumentName.Text);
					// Date schemes take the stamp from the entry's Tag, not from the file system.
					DateTime dt = ie.Tag.FileDate;

					switch ((NumberingScheme)this.comboBoxIncrement.SelectedIndex)
					{
						case NumberingScheme.OneDigit:
							iSerialNumber ++;
							sb.Append(" ").Append(iSerialNumber).Append(fi.Extension);
							break;

						case NumberingScheme.TwoDigit:
							iSerialNumber ++;
							// Pads only up to the stated width; a 123rd file under TwoDigit is
							// named " 123", not truncated.
							if (iSerialNumber < 10)
							{
								sb.Append(" 0").Append(iSerialNumber).Append(fi.Extension);
							}
							else
							{
								sb.Append(" ").Append(iSerialNumber).Append(fi.Extension);
							}
							break;

						case NumberingScheme.ThreeDigit:
							iSerialNumber ++;
							if (iSerialNumber < 10)
							{
								sb.Append(" 00").Append(iSerialNumber).Append(fi.Extension);
							}
							else if (iSerialNumber < 100)
							{
								sb.Append(" 0").Append(iSerialNumber).Append(fi.Extension);
							}
							else
							{
								sb.Append(" ").Append(iSerialNumber).Append(fi.Extension);
							}
							break;

						case NumberingScheme.FourDigit:
							iSerialNumber ++;
							if (iSerialNumber < 10)
							{
								sb.Append(" 000").Append(iSerialNumber).Append(fi.Extension);
							}
							else if (iSerialNumber < 100)
							{
								sb.Append(" 00").Append(iSerialNumber).Append(fi.Extension);
							}
							else if (iSerialNumber < 1000)
							{
								sb.Append(" 0").Append(iSerialNumber).Append(fi.Extension);
							}
							else
							{
								sb.Append(" ").Append(iSerialNumber).Append(fi.Extension);
							}
							break;
						case NumberingScheme.SmallLetter:
							// Post-increment passes 0 for the first file, whereas the digit
							// schemes pre-increment and start at 1.
							sb.Append(" ").Append(Utils.GetSmallCharacter(iSerialNumber ++)).Append(fi.Extension);
							break;
						case NumberingScheme.LargeLetter:
							sb.Append(" ").Append(Utils.GetLargeCharacter(iSerialNumber ++)).Append(fi.Extension);
							break;
						case NumberingScheme.MD:
							sb.Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;
						case NumberingScheme.MDhm:
							// Hour and minute are not padded, so 9:05 yields "-9-5".
							sb.Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append("-").Append(dt.Hour).Append("-").Append(dt.Minute).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;
						case NumberingScheme.MDY:
							sb.Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append(" ").Append(this.GetShortYear(dt)).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;
						case NumberingScheme.MDYhm:
							sb.Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append(" ").Append(this.GetShortYear(dt)).Append("-").Append(dt.Hour).Append("-").Append(dt.Minute).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;
						case NumberingScheme.MDYY:
							sb.Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append(" ").Append(dt.Year).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;
						case NumberingScheme.MDYYhm:
							sb.Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append(" ").Append(dt.Year).Append("-").Append(dt.Hour).Append("-").Append(dt.Minute).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;

						case NumberingScheme.YMD:
							sb.Append(" ").Append(this.GetShortYear(dt)).Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;
						case NumberingScheme.YYMD:
							sb.Append(" ").Append(dt.Year).Append(" ").Append(Utils.GetShortMonthString(dt)).Append(" ").Append(dt.Day).Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;

						default:
							sb.Append(fi.Extension);
							this.CheckForDuplicates(sb, fi.Extension);
							break;
					}

					string path;
					if (this.radioButtonSameFolder.Checked == true)
					{
						path = fi.DirectoryName;
					}
					else
					{
						path = this.labelDirectory.Text;
					}
					// Appends a separator only when the folder string lacks a trailing backslash,
					// avoiding a doubled one.
					if (path.EndsWith("\\"))
					{
						path += sb.ToString();
					}
					else
					{
						path = path + "\\" + sb.ToString();
					}

					// Move and same-folder both move the original; only the copy mode leaves the
					// source file in place.
					if (this.radioButtonMoveToNewFolder.Checked == true)
					{
						System.IO.File.Move(ie.Tag.FileName,path);
					}
					else if (this.radioButtonSameFolder.Checked == true)
					{
						System.IO.File.Move(ie.Tag.FileName,path);
					}
					else
					{
						System.IO.File.Copy(ie.Tag.FileName,path);
					}

					// In copy mode the entry now points at the new copy rather than the untouched
					// original.
					ie.Tag.FileName = path;
					ie.Tag.OriginalFileName = path;
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// CheckedChanged also fires when a button is unchecked, so each handler runs for both the
		/// old and the new selection.
		/// </summary>
		private void radioButtonSameFolder_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableNewFile(false);
		}

		private void radioButtonMoveToNewFolder_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableNewFile(true);
		}

		private void radioButtonCopyToNewFolder_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableNewFile(true);
		}

		private void xpButtonBrowse_Click(object sender, EventArgs e)
		{
			BrowseForFolderClass oBrowseForFolder = new BrowseForFolderClass();

			// An empty string means no folder was chosen, and the current destination is kept.
			string sFolder = oBrowseForFolder.BrowseForFolder("Select a folder");
			if (sFolder.Length > 0)
			{
				this.labelDirectory.Text = sFolder;
			}
		}
		private void comboBoxDocumentName_TextChanged(object sender, EventArgs e)
		{
			this.SetExampleLabel();
		}

		private void comboBoxIncrement_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SetExampleLabel();
		}
		/// <summary>
		/// Renaming runs inside the click handler, before the dialog result set on this button
		/// takes effect.
		/// </summary>
		private void xpButtonOk_Click(object sender, EventArgs e)
		{
			this.RenameAllFiles();
		}
		/// <summary>
		/// Member order must match the comboBoxIncrement item list, since the selected index is
		/// cast straight to this type.
		/// </summary>
		private enum NumberingScheme
		{
			OneDigit,
			TwoDigit,
			ThreeDigit,
			FourDigit,
			SmallLetter,
			LargeLetter,
			MDhm,
			MDYhm,
			MDYYhm,
			MDY,
			MDYY,
			MD,
			YMD,
			YYMD,
			None
		}
	}
}
