/*
 * Event handlers for the line, fill and text drawing-settings panels, plus the form's
 * progress-callback methods for background work. Each style combo shows or hides the color, hatch,
 * texture and gradient controls for its choice, writes the choice into the ApplicationSettings
 * held by m_SettingsManager, then calls LineSettings, FillSettings or TextSettings. Many combo
 * handlers cast SelectedIndex straight to an enum, so item order in each combo must follow that
 * enum's numbering. Font controls all go through CreateFont, and the three texture buttons share
 * OpenTextureFile. The progress methods run on a worker thread and use Control.Invoke to reach
 * matching Do methods on the UI thread, sharing abortEvent and initEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Media;
using System.Security.Cryptography;
using System.Resources;
using System.Reflection;

using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationConfiguration;
using BrileTor.PhotoBrowser;



namespace BrileTor.PhotoAlbumViewer
{
    public partial class PhotoAlbumForm : System.Windows.Forms.Form, IMessageFilter, IProgressCallback
    {
        /// <summary>
        /// Lets the user pick the first text color with ColorPicker. On OK the color is kept only
        /// as the button's BackColor, and TextSettings is then called with true rather than the
        /// false that style changes pass. Cancel changes nothing.
        /// </summary>
        private void buttonTextColor1_Click(object sender, System.EventArgs e)
        {
            BrileTor.SystemFramework.ColorPicker dlg = new BrileTor.SystemFramework.ColorPicker();
            System.Windows.Forms.DialogResult result;

            result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The button is recolored before the settings null check, so it shows the new
                // color even when there are no settings to refresh.
                buttonTextColor1.BackColor = dlg.Color;
                ApplicationSettings settings = this.m_SettingsManager.AppSettings;
                if (settings == null)
                    return;
                this.TextSettings(settings, true);
            }
        }

        /// <summary>
        /// Same as the first text color handler, but for the second color button, which only some
        /// text styles show.
        /// </summary>
        private void buttonTextColor2_Click(object sender, System.EventArgs e)
        {
            BrileTor.SystemFramework.ColorPicker dlg = new BrileTor.SystemFramework.ColorPicker();
            System.Windows.Forms.DialogResult result;

            result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.buttonTextColor2.BackColor = dlg.Color;
                ApplicationSettings settings = this.m_SettingsManager.AppSettings;
                if (settings == null)
                    return;
                this.TextSettings(settings, true);
            }
        }


        /// <summary>
        /// Shows the line controls that fit the chosen style, then stores the style. Solid and
        /// Hatch share one single-color layout, and only PathGradient shows the hatch combo.
        /// Texture hides both color buttons and shows the texture button. If no case matches, the
        /// controls stay as they were.
        /// </summary>
        private void cmbLineStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch ((LineStyle)this.cmbLineStyle.SelectedIndex)
            {
                case LineStyle.Solid:
                case LineStyle.Hatch:
                    this.cmbLineHatch.Visible = false;
                    this.labelLineHatch.Visible = false;
                    this.labelLineColor2.Visible = false;
                    this.buttonLineColor2.Visible = false;
                    this.labelLineColor1.Text = "Line Color";
                    this.buttonLineColor1.Visible = true;
                    this.buttonLineTexture.Visible = false;
                    break;
                case LineStyle.PathGradient:
                    this.cmbLineHatch.Visible = true;
                    this.labelLineHatch.Visible = true;
                    this.labelLineColor2.Visible = true;
                    this.buttonLineColor2.Visible = true;
                    this.labelLineColor1.Text = "Foreground";
                    this.labelLineColor2.Text = "Background";
                    this.buttonLineColor1.Visible = true;
                    this.buttonLineTexture.Visible = false;
                    break;
                case LineStyle.LinearGradient:
                    this.cmbLineHatch.Visible = false;
                    this.labelLineHatch.Visible = false;
                    this.labelLineColor2.Visible = true;
                    this.buttonLineColor2.Visible = true;
                    this.labelLineColor1.Text = "Start";
                    this.labelLineColor2.Text = "End";
                    this.buttonLineColor1.Visible = true;
                    this.buttonLineTexture.Visible = false;
                    break;
                case LineStyle.RadialGradient:
                    this.cmbLineHatch.Visible = false;
                    this.labelLineHatch.Visible = false;
                    this.labelLineColor2.Visible = true;
                    this.buttonLineColor2.Visible = true;
                    this.labelLineColor1.Text = "Center";
                    this.labelLineColor2.Text = "Surrond";
                    this.buttonLineColor1.Visible = true;
                    this.buttonLineTexture.Visible = false;
                    break;
                case LineStyle.Texture:
                    this.cmbLineHatch.Visible = false;
                    this.labelLineHatch.Visible = false;
                    this.labelLineColor2.Visible = false;
                    this.buttonLineColor2.Visible = false;
                    this.labelLineColor1.Text = "Texture";
                    this.buttonLineColor1.Visible = false;
                    this.buttonLineTexture.Visible = true;
                    break;
            }

            // Visibility is updated before this null check, so the panel layout follows the combo
            // even when there are no settings to store into.
            ApplicationSettings settings = this.m_SettingsManager.AppSettings;
            if (settings == null)
                return;
            settings.LineStyle = (LineStyle)this.cmbLineStyle.SelectedIndex;
            // False is passed here, as in every style change. The color handlers pass true.
            this.LineSettings(settings, false);
        }

        /// <summary>
        /// Refills cmbGradientMode for the current fill style. The item order is the numbering used
        /// when cmbFillStyle_SelectedIndexChanged casts a stored mode to int. For example, WrapMode
        /// TileFlipY is 2 and selects the third item, "TileFlipY". For Solid, None and Hatch the
        /// list is left empty.
        /// </summary>
        private void PopulateGradientMode()
        {
            // Clearing first keeps items from a previous style out of the list and resets
            // SelectedIndex to -1.
            this.cmbGradientMode.Items.Clear();
            switch ((FillStyle)this.cmbFillStyle.SelectedIndex)
            {
                case FillStyle.LinearGradient:
                    this.cmbGradientMode.Items.Add("Horizontal");
                    this.cmbGradientMode.Items.Add("Vertical");
                    this.cmbGradientMode.Items.Add("ForwardDiagonal");
                    this.cmbGradientMode.Items.Add("BackwardDiagonal");
                    break;
                case FillStyle.RadialGradient:
                    this.cmbGradientMode.Items.Add("Normal");
                    this.cmbGradientMode.Items.Add("Elliptical");
                    break;
                case FillStyle.Texture:
                    this.cmbGradientMode.Items.Add("Tile");
                    this.cmbGradientMode.Items.Add("TileFlipX");
                    this.cmbGradientMode.Items.Add("TileFlipY");
                    this.cmbGradientMode.Items.Add("TileFlipXY");
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the fill panel for the chosen fill style, restores the stored gradient or wrap
        /// mode into cmbGradientMode, then stores the style and refreshes with FillSettings. Unlike
        /// the line and text handlers, it reads AppSettings with no null check.
        /// </summary>
        private void cmbFillStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch ((FillStyle)this.cmbFillStyle.SelectedIndex)
            {
                // Solid and None share the single fill color layout, and all gradient controls are
                // hidden.
                case FillStyle.Solid:
                case FillStyle.None:
                    this.cmbFillHatch.Visible = false;
                    this.labelFillHatch.Visible = false;
                    this.labelFillColor2.Visible = false;
                    this.buttonFillColor2.Visible = false;
                    this.labelFillColor1.Text = "Fill Color";
                    this.buttonFillColor1.Visible = true;
                    this.buttonFillTexture.Visible = false;
                    this.labelGradientRepeats.Visible = false;
                    this.textBoxGradientRepeats.Visible = false;
                    this.labelGradientMode.Visible = false;
                    this.cmbGradientMode.Visible = false;
                    break;
                // Hatch needs foreground and background colors plus the hatch pattern combo. The
                // gradient controls stay hidden.
                case FillStyle.Hatch:
                    this.cmbFillHatch.Visible = true;
                    this.labelFillHatch.Visible = true;
                    this.labelFillColor2.Visible = true;
                    this.buttonFillColor2.Visible = true;
                    this.labelFillColor1.Text = "Foreground";
                    this.labelFillColor2.Text = "Background";
                    this.buttonFillColor1.Visible = true;
                    this.buttonFillTexture.Visible = false;
                    this.labelGradientRepeats.Visible = false;
                    this.textBoxGradientRepeats.Visible = false;
                    this.labelGradientMode.Visible = false;
                    this.cmbGradientMode.Visible = false;
                    break;
                // Linear gradients are the only fill style that shows the repeat count box.
                case FillStyle.LinearGradient:
                    this.cmbFillHatch.Visible = false;
                    this.labelFillHatch.Visible = false;
                    this.labelFillColor2.Visible = true;
                    this.buttonFillColor2.Visible = true;
                    this.labelFillColor1.Text = "Start";
                    this.labelFillColor2.Text = "End";
                    this.buttonFillColor1.Visible = true;
                    this.buttonFillTexture.Visible = false;
                    this.labelGradientRepeats.Visible = true;
                    this.textBoxGradientRepeats.Visible = true;
                    this.labelGradientMode.Visible = true;
                    this.cmbGradientMode.Visible = true;
                    this.labelGradientMode.Text = "Gradient Mode";
                    // The list must be repopulated before SelectedIndex is set, or the index would
                    // be out of range for the empty list.
                    PopulateGradientMode();
                    // Setting SelectedIndex raises cmbGradientMode's SelectedIndexChanged event. A
                    // stored mode of 4 or more would throw ArgumentOutOfRangeException, because
                    // this list has four items.
                    cmbGradientMode.SelectedIndex = (int)this.AppSettings.FillLinearGradientMode;
                    break;
                case FillStyle.RadialGradient:
                    this.cmbFillHatch.Visible = false;
                    this.labelFillHatch.Visible = false;
                    this.labelFillColor2.Visible = true;
                    this.buttonFillColor2.Visible = true;
                    this.labelFillColor1.Text = "Center";
                    this.labelFillColor2.Text = "Surround";
                    this.buttonFillColor1.Visible = true;
                    this.buttonFillTexture.Visible = false;
                    this.labelGradientRepeats.Visible = false;
                    this.textBoxGradientRepeats.Visible = false;
                    this.labelGradientMode.Visible = true;
                    this.cmbGradientMode.Visible = true;
                    this.labelGradientMode.Text = "Gradient Mode";
                    PopulateGradientMode();
                    // The radial list has two items, so only stored values 0 and 1 can be selected
                    // here.
                    this.cmbGradientMode.SelectedIndex = (int)this.AppSettings.FillPathGradientMode;
                    break;
                case FillStyle.Texture:
                    this.cmbFillHatch.Visible = false;
                    this.labelFillHatch.Visible = false;
                    this.labelFillColor2.Visible = false;
                    this.buttonFillColor2.Visible = false;
                    this.labelFillColor1.Text = "Texture";
                    this.buttonFillColor1.Visible = false;
                    this.buttonFillTexture.Visible = true;
                    this.labelGradientRepeats.Visible = false;
                    this.textBoxGradientRepeats.Visible = false;
                    // The same combo is reused for the texture wrap mode, so its label is renamed
                    // to "Wrap Mode".
                    this.labelGradientMode.Visible = true;
                    this.cmbGradientMode.Visible = true;
                    this.labelGradientMode.Text = "Wrap Mode";
                    PopulateGradientMode();
                    this.cmbGradientMode.SelectedIndex = (int)this.AppSettings.WrapMode;
                    break;
            }

            // The style is written after the panel has been rebuilt, so FillSettings sees the new
            // style.
            this.AppSettings.FillStyle = (FillStyle)this.cmbFillStyle.SelectedIndex;
            this.FillSettings(AppSettings, false);
        }

        /// <summary>
        /// Text counterpart of cmbLineStyle_SelectedIndexChanged. It uses the LineStyle enum and
        /// the same layouts, but for the text color, hatch and texture controls, and stores the
        /// result in TextStyle.
        /// </summary>
        private void cmbTextStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch ((LineStyle)this.cmbTextStyle.SelectedIndex)
            {
                case LineStyle.Solid:
                case LineStyle.Hatch:
                    this.cmbTextHatch.Visible = false;
                    this.labelTextHatch.Visible = false;
                    this.labelTextColor2.Visible = false;
                    this.buttonTextColor2.Visible = false;
                    this.labelTextColor1.Text = "Text Color";
                    this.buttonTextColor1.Visible = true;
                    this.buttonTextTexture.Visible = false;
                    break;
                case LineStyle.PathGradient:
                    this.cmbTextHatch.Visible = true;
                    this.labelTextHatch.Visible = true;
                    this.labelTextColor2.Visible = true;
                    this.buttonTextColor2.Visible = true;
                    this.labelTextColor1.Text = "Foreground";
                    this.labelTextColor2.Text = "Background";
                    this.buttonTextColor1.Visible = true;
                    this.buttonTextTexture.Visible = false;
                    break;
                case LineStyle.LinearGradient:
                    this.cmbTextHatch.Visible = false;
                    this.labelTextHatch.Visible = false;
                    this.labelTextColor2.Visible = true;
                    this.buttonTextColor2.Visible = true;
                    this.labelTextColor1.Text = "Start";
                    this.labelTextColor2.Text = "End";
                    this.buttonTextColor1.Visible = true;
                    this.buttonTextTexture.Visible = false;
                    break;
                case LineStyle.RadialGradient:
                    this.cmbTextHatch.Visible = false;
                    this.labelTextHatch.Visible = false;
                    this.labelTextColor2.Visible = true;
                    this.buttonTextColor2.Visible = true;
                    this.labelTextColor1.Text = "Center";
                    this.labelTextColor2.Text = "Surrond";
                    this.buttonTextColor1.Visible = true;
                    this.buttonTextTexture.Visible = false;
                    break;
                case LineStyle.Texture:
                    this.cmbTextHatch.Visible = false;
                    this.labelTextHatch.Visible = false;
                    this.labelTextColor2.Visible = false;
                    this.buttonTextColor2.Visible = false;
                    this.labelTextColor1.Text = "Texture";
                    this.buttonTextColor1.Visible = false;
                    this.buttonTextTexture.Visible = true;
                    break;
            }

            ApplicationSettings settings = this.m_SettingsManager.AppSettings;
            if (settings == null)
                return;
            settings.TextStyle = (LineStyle)this.cmbTextStyle.SelectedIndex;
            this.TextSettings(settings, false);
        }

        private void nudFontSize_ValueChanged(object sender, System.EventArgs e)
        {
            CreateFont();
        }

        /// <summary>
        /// Rebuilds settings.Font from the font name combo, the size spinner and the four style
        /// check boxes, then marks the settings as changed. It does nothing while
        /// bInitToolSettingPanels is set, so filling these controls during panel setup does not
        /// rebuild the font for each control.
        /// </summary>
        private void CreateFont()
        {
            if (this.bInitToolSettingPanels)
                return;
            // There is no null check on settings here. A null Font also skips the rebuild, so a
            // font must already exist before these controls can change it.
            ApplicationSettings settings = this.m_SettingsManager.AppSettings;
            if (settings.Font != null)
            {
                // Flags are ORed onto Regular, which is zero. For example, Bold and Underline
                // checked gives Bold | Underline, and nothing checked gives Regular.
                FontStyle fs = FontStyle.Regular;
                if (checkBoxBold.Checked)
                    fs |= FontStyle.Bold;
                if (checkBoxItalic.Checked)
                    fs |= FontStyle.Italic;
                if (checkBoxStrikeout.Checked)
                    fs |= FontStyle.Strikeout;
                if (checkBoxUnderline.Checked)
                    fs |= FontStyle.Underline;
                // The old font is disposed before it is replaced, so its GDI handle is released.
                // cmbFont must have a selected item, or the next line throws.
                settings.Font.Dispose();
                settings.Font = new Font(cmbFont.SelectedItem.ToString(), (float)this.nudFontSize.Value, fs);
                settings.SettingsChanged = true;
            }
        }

        private void cmbFont_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CreateFont();
        }

        private void checkBoxBold_Click(object sender, System.EventArgs e)
        {
            CreateFont();
        }

        private void checkBoxItalic_Click(object sender, System.EventArgs e)
        {
            CreateFont();
        }

        private void checkBoxUnderline_Click(object sender, System.EventArgs e)
        {
            CreateFont();
        }

        private void checkBoxStrikeout_Click(object sender, System.EventArgs e)
        {
            CreateFont();
        }

        /// <summary>
        /// Stores the vertical flag only. It does not rebuild the font or call TextSettings.
        /// </summary>
        private void checkBoxVerticalText_Click(object sender, System.EventArgs e)
        {
            ApplicationSettings settings = this.m_SettingsManager.AppSettings;
            if (settings == null)
                return;
            settings.VerticalText = checkBoxVerticalText.Checked;
        }

        /// <summary>
        /// Shows openFileDialogMain for an image file and returns its full path, or null if the
        /// dialog is cancelled. On OK the file's folder is saved as DefaultDirectory, so the next
        /// dialog opens there.
        /// </summary>
        private string OpenTextureFile()
        {
            // Filter text alternates description and pattern, separated by "|". The first pair
            // lists all supported extensions together.
            StringBuilder filter = new StringBuilder();
            filter.Append("Image Files(*.BMP;*.JPG;*.JPEG;*.PNG;*.GIF;*TIFF;*.TIF;*.EXIF;*.EMF;*.WMF;*.ICO)");
            filter.Append("|*.BMP;*.JPG;*.JPEG;*.PNG;*.GIF;*TIFF;*.TIF;*.EXIF;*.EMF;*.WMF;*.ICO|");

            filter.Append("Bitmap Files (*.BMP)|*.BMP |JPEG Files (*.JPG;*.JPEG)|*.JPG;*.JPEG|");
            filter.Append("PNG Files (*.PNG)|*.PNG |GIF Files (*.GIF)|*.GIF|TIF Files (*.TIFF;*.TIF)|*.TIFF;*.TIF|");
            filter.Append("META Files (*.EMF;*.WMF)|*.EMF;*.WMF|ICON Files (*.ICO)|*.ICO");
            openFileDialogMain.Filter = filter.ToString();
            openFileDialogMain.FileName = "";
            openFileDialogMain.InitialDirectory = this.m_SettingsManager.AppSettings.DefaultDirectory;
            openFileDialogMain.DefaultExt = ".BMP";
            // Because existence checks are on, a path returned on OK names an existing file.
            openFileDialogMain.CheckFileExists = true;
            openFileDialogMain.CheckPathExists = true;
            System.Windows.Forms.DialogResult result = openFileDialogMain.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                FileInfo fi = new FileInfo(openFileDialogMain.FileName);
                this.m_SettingsManager.AppSettings.DefaultDirectory = fi.DirectoryName;
                return openFileDialogMain.FileName;
            }
            return null;
        }

        /// <summary>
        /// Loads a chosen image as the line texture and previews it on the texture button. Nothing
        /// changes if the dialog is cancelled.
        /// </summary>
        private void buttonLineTexture_Click(object sender, System.EventArgs e)
        {
            ApplicationSettings settings = this.m_SettingsManager.AppSettings;
            if (settings == null)
                return;
            string Path = OpenTextureFile();
            if (Path != null)
            {
                // A Bitmap made from a file keeps that file locked while it lives. The texture is
                // therefore a same-size thumbnail copy, and this bitmap is disposed once the copy
                // is made.
                Bitmap image = new Bitmap(Path);
                // GetThumbnailImage requires an abort callback argument but does not use it, so
                // null and IntPtr.Zero are passed.
                settings.LineTexture = (Bitmap)image.GetThumbnailImage(image.Width, image.Height,
                                                                       null, System.IntPtr.Zero);
                this.buttonLineTexture.SetImage(settings.LineTexture, this.buttonLineTexture.Width, this.buttonLineTexture.Height);
                image.Dispose();
            }
        }

        /// <summary>
        /// Same load, copy and dispose steps as the line texture, stored in FillTexture.
        /// </summary>
        private void buttonFillTexture_Click(object sender, System.EventArgs e)
        {
            ApplicationSettings settings = this.m_SettingsManager.AppSettings;
            if (settings == null)
                return;
            string Path = OpenTextureFile();
            if (Path != null)
            {
                Bitmap image = new Bitmap(Path);
                settings.FillTexture = (Bitmap)image.GetThumbnailImage(image.Width, image.Height,
                                                                       null, System.IntPtr.Zero);
                this.buttonFillTexture.SetImage(settings.FillTexture, this.buttonFillTexture.Width, this.buttonFillTexture.Height);
                image.Dispose();
            }
        }

        /// <summary>
        /// Same load, copy and dispose steps, stored in TextTexture.
        /// </summary>
        private void buttonTextTexture_Click(object sender, System.EventArgs e)
        {
            ApplicationSettings settings = this.m_SettingsManager.AppSettings;
            if (settings == null)
                return;
            string Path = OpenTextureFile();
            if (Path != null)
            {
                Bitmap image = new Bitmap(Path);
                settings.TextTexture = (Bitmap)image.GetThumbnailImage(image.Width, image.Height,
                                                                       null, System.IntPtr.Zero);
                this.buttonTextTexture.SetImage(settings.TextTexture, this.buttonTextTexture.Width, this.buttonTextTexture.Height);
                image.Dispose();
            }
        }

        private void nudLineWidth_ValueChanged(object sender, System.EventArgs e)
        {
            // The spinner's decimal value is converted to float for the pen width. No refresh
            // method is called.
            this.AppSettings.LineWidth = (float)this.nudLineWidth.Value;
        }

        /// <summary>
        /// Refreshes the settings for the tab just selected: 0 is line, 1 is fill and 2 is text.
        /// Any other index does nothing.
        /// </summary>
        private void tabControlDrawingSettings_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.tabControlDrawingSettings.SelectedIndex == 0)
            {
                this.LineSettings(this.AppSettings, false);
            }
            else if (this.tabControlDrawingSettings.SelectedIndex == 1)
            {
                this.FillSettings(this.AppSettings, false);
            }
            else if (this.tabControlDrawingSettings.SelectedIndex == 2)
            {
                this.TextSettings(this.AppSettings, false);
            }
        }

        private void cmbFillHatch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // HatchStyle numbering starts at zero, so item n of the combo must be hatch style n.
            this.AppSettings.FillHatchStyle = (HatchStyle)this.cmbFillHatch.SelectedIndex;
        }

        private void cmbTextHatch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.AppSettings.TextHatchStyle = (HatchStyle)this.cmbTextHatch.SelectedIndex;
        }

        private void cmbLineHatch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.AppSettings.LineHatchStyle = (HatchStyle)this.cmbLineHatch.SelectedIndex;
        }

        private void cmbStartCap_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Like the other pen combos below, the index is cast to the enum, so the item order
            // must match the enum's numbering. Only the value is stored; no refresh method is
            // called.
            this.AppSettings.StartCap = (LineCap)this.cmbStartCap.SelectedIndex;
        }

        private void cmbEndCap_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.AppSettings.EndCap = (LineCap)this.cmbEndCap.SelectedIndex;
        }

        private void cmbLineJoin_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.AppSettings.LineJoin = (LineJoin)this.cmbLineJoin.SelectedIndex;
        }

        private void cmbAlignment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.AppSettings.PenAlignment = (PenAlignment)this.cmbAlignment.SelectedIndex;
        }

        private void cmbDashStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.AppSettings.DashStyle = (DashStyle)this.cmbDashStyle.SelectedIndex;
        }

        /// <summary>
        /// Does not store the selected index itself. It only calls FillSettings with true.
        /// </summary>
        private void cmbGradientMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillSettings(this.AppSettings, true);
        }

        private void textBoxGradientRepeats_TextChanged(object sender, System.EventArgs e)
        {
            // Empty text is ignored so the box can be cleared while typing. Other text is stored
            // only when it parses as a 16-bit integer: "abc" or "40000" is ignored.
            short repeats;
            if (this.textBoxGradientRepeats.Text.Length > 0 && Int16.TryParse(this.textBoxGradientRepeats.Text, out repeats))
            {
                this.AppSettings.FillGradientRepeats = (int)repeats;
            }
        }

        /// <summary>
        /// Returns the manager's current settings on every call, so callers always see the latest
        /// object. Some handlers check it for null and others do not.
        /// </summary>
        public ApplicationSettings AppSettings
        {
            get
            {
                return this.m_SettingsManager.AppSettings;
            }
        }

        #region IProgressCallback Members
        /// <summary>
        /// Called from the worker thread to start progress with a range. A leftover abort signal is
        /// cleared first, so a previous cancel does not stop this run. The running flag is set, and
        /// initEvent is signalled and then waited on. Invoke then blocks until DoBegin has shown
        /// the progress controls and set the range on the UI thread.
        /// </summary>
        public void Begin(int minimum, int maximum)
        {
            if (this.IsAborting)
                this.abortEvent.Reset();
            this.isThreadRunning = true;
            this.initEvent.Set();
            this.initEvent.WaitOne();
            RangeInvoker BeginInvoke = new RangeInvoker(this.DoBegin);
            base.Invoke(BeginInvoke, new object[] { minimum, maximum });
        }

        /// <summary>
        /// Same start sequence as the ranged Begin, but it only shows the controls and leaves the
        /// progress bar's range unchanged.
        /// </summary>
        public void Begin()
        {
            if (this.IsAborting)
                this.abortEvent.Reset();
            this.isThreadRunning = true;
            this.initEvent.Set();
            this.initEvent.WaitOne();
            base.Invoke(new MethodInvoker(this.DoBegin));
        }

        /// <summary>
        /// Signals and waits on initEvent like Begin, then blocks until the UI thread has applied
        /// the new range and reset the bar to the minimum.
        /// </summary>
        public void SetRange(int minimum, int maximum)
        {
            this.initEvent.Set();
            this.initEvent.WaitOne();
            RangeInvoker SetRangeInvoker = new RangeInvoker(this.DoSetRange);
            base.Invoke(SetRangeInvoker, new object[] { minimum, maximum });
        }

        /// <summary>
        /// Like the other marshalling methods below, this uses synchronous Invoke, so the worker
        /// waits for each UI update to finish and updates keep their call order.
        /// </summary>
        public void SetText(string text)
        {
            SetTextInvoker SetTextInvoker = new SetTextInvoker(this.DoSetText);
            base.Invoke(SetTextInvoker, new object[] { text });
        }

        public void ShowForm(object doc)
        {
            ShowFormInvoker ShowFormInvoker = new ShowFormInvoker(this.DoShowForm);
            base.Invoke(ShowFormInvoker, new object[] { doc });
        }

        /// <summary>
        /// The document argument is passed through, but DoShowPreview only repaints the preview.
        /// </summary>
        public void ShowPreview(object doc)
        {
            ShowPreviewInvoker ShowPreviewInvoker = new ShowPreviewInvoker(this.DoShowPreview);
            base.Invoke(ShowPreviewInvoker, new object[] { doc });
        }

        public void Increment(int val)
        {
            IncrementInvoker IncrementInvoker = new IncrementInvoker(this.DoIncrement);
            base.Invoke(IncrementInvoker, new object[] { val });
        }

        public void StepTo(int val)
        {
            StepToInvoker StepToInvoker = new StepToInvoker(this.DoStepTo);
            base.Invoke(StepToInvoker, new object[] { val });
        }

        /// <summary>
        /// Polls abortEvent with a zero timeout. It never blocks, and it returns true while the
        /// event is signalled.
        /// </summary>
        public bool IsAborting
        {
            get
            {
                return this.abortEvent.WaitOne(0, false);
            }
        }

        /// <summary>
        /// Blocks until DoEnd has run on the UI thread.
        /// </summary>
        public void End()
        {
            base.Invoke(new MethodInvoker(this.DoEnd));
        }

        public void PreviewEnd()
        {
            base.Invoke(new MethodInvoker(this.DoPreviewEnd));
        }

        internal void SaveFailed()
        {
            base.Invoke(new MethodInvoker(this.DoSaveFailed));
        }

        //Thread safe methods for updating forms created on the UI thread
        private void DoSetText(string text)
        {
           // Writes the status text into the status bar's status panel.
           this.statusBarPanelStatus.Text = text;
        }

        private void DoShowForm(object doc)
        {
            // doc must be a ZenteTixDoc, or the cast throws. Its ViewList must hold at least
            // one view; the most recently added one is shown.
            ZenteTixDoc psd = (ZenteTixDoc)doc;
            // Count - 1 picks the last view in the list.
            ZenteTixView raView = (ZenteTixView)psd.ViewList[psd.ViewList.Count - 1];
            raView.Show();
        }

        private void DoShowPreview(object doc)
        {
            // Only invalidates m_Preview so it repaints. The doc argument is not used.
            this.m_Preview.Invalidate();
        }

        private void DoIncrement(int val)
        {
            // ProgressBar.Increment clamps the result to Minimum and Maximum. For example, 95 plus
            // 10 with a maximum of 100 gives 100.
            this.m_ProgressBar.Increment(val);
            this.UpdateStatusText();
        }

        private void DoStepTo(int val)
        {
            // Unlike Increment, assigning Value outside Minimum to Maximum throws
            // ArgumentOutOfRangeException, so val must be in range.
            this.m_ProgressBar.Value = val;
            this.UpdateStatusText();
        }

        /// <summary>
        /// Shows the cancel button and progress bar first, then applies the range.
        /// </summary>
        private void DoBegin(int minimum, int maximum)
        {
            this.DoBegin();
            this.DoSetRange(minimum, maximum);
        }

        private void DoBegin()
        {
            // The cancel button is both shown and enabled, so it can be used while the work runs.
            this.cancelButton.Visible = true;
            this.cancelButton.Enabled = true;
            this.m_ProgressBar.Visible = true;
        }

        private void DoSetRange(int minimum, int maximum)
        {
            this.m_ProgressBar.Minimum = minimum;
            this.m_ProgressBar.Maximum = maximum;
            // Value is reset to the new minimum so each run starts from an empty bar.
            this.m_ProgressBar.Value = minimum;
        }

        #endregion
    }
}
