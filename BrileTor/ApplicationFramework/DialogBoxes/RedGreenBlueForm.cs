/*
 * Shows a colour balance dialog: the caller supplies a bitmap through OriginalImage, the user sets
 * red, green and blue shifts, and the caller reads Red, Green and Blue afterwards. Each level
 * change, from a scroll bar or its text box, clones the original, runs BitmapFilter.Color on the
 * clone with all three current levels and repaints. Both panels are drawn by Utils.DrawBitmap with
 * one shared pan offset and scale factor, which the mouse handlers and the zoom bar update. The
 * public accessors, the filter step and the repaint helpers all lock the form instance; a monitor
 * is re-entrant, so AdjustColorBalance can call a repaint helper while holding it. OriginalImage
 * should be set before the panels first paint, because the preview paint clones it.
 */
namespace BrileTor.ApplicationFramework.DialogBoxes {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using BrileTor.GraphicFilters;
    using BrileTor.SystemFramework;
    
    /// <summary>
    /// Colour balance dialog. The original and a filtered copy are drawn side by side with a shared
    /// zoom and pan offset. Each level is kept in step between its scroll bar and its text box.
    /// </summary>
    public class RedGreenBlueForm : UserDialog {
        /// <summary>
        /// Zoom factor passed to Utils.DrawBitmap for both panels; it stays 0 until the zoom bar's
        /// value first changes, and is then that value divided by 100.
        /// </summary>
        private float            m_ScaleFactor;
        /// <summary>
        /// Drag anchor in the coordinates PointToClient returns; it is set on left button down and
        /// moved forward each time a drag passes the pan threshold.
        /// </summary>
        private Point            m_MousePoint;
        /// <summary>
        /// Pan offset shared by both panels' paint calls; it adds up the deltas of every drag and
        /// is not reset by a new mouse down.
        /// </summary>
        private Point            m_MouseOffset;
        private Rectangle        m_PreviewRect;
        /// <summary>
        /// Echo guards. Each flag is set by one side of a slider and text box pair and cleared by
        /// the handler on the other side.
        /// </summary>
        private bool            m_FromTrackBar;
        private bool            m_FromTextBox;

        //MWF designer start
        #region Private Members

        private System.Windows.Forms.Panel panelOriginalImage;
        private System.Windows.Forms.Panel panelPreviewImage;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.TextBox textBoxZoom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxBlue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxGreen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxRed;
        private System.ComponentModel.Container components;
        /// <summary>
        /// The source image. The filter only ever works on clones, so this bitmap is not changed
        /// here.
        /// </summary>
        protected Bitmap               m_OriginalImage;
        private System.Windows.Forms.HScrollBar hScrollBarZoom;
        private System.Windows.Forms.HScrollBar hScrollBarBlue;
        private System.Windows.Forms.HScrollBar hScrollBarGreen;
        private System.Windows.Forms.HScrollBar hScrollBarRed;
        /// <summary>
        /// The filtered copy. This form replaces and disposes it on each adjustment.
        /// </summary>
        protected Bitmap               m_PreviewImage;

        #endregion Private Members

        public RedGreenBlueForm() {
            InitializeComponent();
            // Giving the buttons a DialogResult lets a click close the form with that result when
            // it is shown with ShowDialog, with no click handlers needed.
            OK.DialogResult = DialogResult.OK;
            Cancel.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Releases the designer container, if there is one, before the base class cleanup.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Forms Designer generated methods and variables
        /// <summary>
        /// Each colour text box gets its empty Text, and each scroll bar its range, before the
        /// change handler is attached, so building the form does not run the parse and filter path.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.panelOriginalImage = new System.Windows.Forms.Panel();
            this.panelPreviewImage = new System.Windows.Forms.Panel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.textBoxZoom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBlue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxGreen = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxRed = new System.Windows.Forms.TextBox();
            this.hScrollBarZoom = new System.Windows.Forms.HScrollBar();
            this.hScrollBarBlue = new System.Windows.Forms.HScrollBar();
            this.hScrollBarGreen = new System.Windows.Forms.HScrollBar();
            this.hScrollBarRed = new System.Windows.Forms.HScrollBar();
            this.SuspendLayout();
            this.panelOriginalImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelOriginalImage.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.panelOriginalImage.Location = new System.Drawing.Point( 16, 16 );
            this.panelOriginalImage.Name = "panelOriginalImage";
            this.panelOriginalImage.Size = new System.Drawing.Size( 200, 180 );
            this.panelOriginalImage.TabIndex = 0;
            this.panelOriginalImage.Paint += new System.Windows.Forms.PaintEventHandler( this.panelOriginalImage_Paint );
            this.panelOriginalImage.MouseMove += new System.Windows.Forms.MouseEventHandler( this.panelOriginalImage_MouseMove );
            this.panelOriginalImage.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panelOriginalImage_MouseDown );
            this.panelPreviewImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreviewImage.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.panelPreviewImage.Location = new System.Drawing.Point( 232, 16 );
            this.panelPreviewImage.Name = "panelPreviewImage";
            this.panelPreviewImage.Size = new System.Drawing.Size( 200, 180 );
            this.panelPreviewImage.TabIndex = 1;
            this.panelPreviewImage.Paint += new System.Windows.Forms.PaintEventHandler( this.panelPreviewImage_Paint );
            this.panelPreviewImage.MouseMove += new System.Windows.Forms.MouseEventHandler( this.panelPreviewImage_MouseMove );
            this.panelPreviewImage.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panelPreviewImage_MouseDown );
            this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonHelp.Location = new System.Drawing.Point( 352, 320 );
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Text = "Help";
            this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Cancel.Location = new System.Drawing.Point( 352, 280 );
            this.Cancel.Name = "Cancel";
            this.Cancel.TabIndex = 10;
            this.Cancel.Text = "Cancel";
            this.OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OK.Location = new System.Drawing.Point( 352, 240 );
            this.OK.Name = "OK";
            this.OK.TabIndex = 9;
            this.OK.Text = "OK";
            this.textBoxZoom.Location = new System.Drawing.Point( 272, 224 );
            this.textBoxZoom.Name = "textBoxZoom";
            this.textBoxZoom.ReadOnly = true;
            this.textBoxZoom.Size = new System.Drawing.Size( 48, 20 );
            this.textBoxZoom.TabIndex = 16;
            this.textBoxZoom.Text = "";
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point( 16, 232 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 40, 20 );
            this.label1.TabIndex = 17;
            this.label1.Text = "Zoom";
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label2.Location = new System.Drawing.Point( 16, 312 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 40, 20 );
            this.label2.TabIndex = 19;
            this.label2.Text = "Green";
            this.textBoxBlue.Location = new System.Drawing.Point( 272, 344 );
            this.textBoxBlue.Name = "textBoxBlue";
            this.textBoxBlue.Size = new System.Drawing.Size( 48, 20 );
            this.textBoxBlue.TabIndex = 18;
            this.textBoxBlue.Text = "";
            this.textBoxBlue.TextChanged += new System.EventHandler( this.textBoxBlue_TextChanged );
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label3.Location = new System.Drawing.Point( 16, 344 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 40, 20 );
            this.label3.TabIndex = 21;
            this.label3.Text = "Blue";
            this.textBoxGreen.Location = new System.Drawing.Point( 272, 304 );
            this.textBoxGreen.Name = "textBoxGreen";
            this.textBoxGreen.Size = new System.Drawing.Size( 48, 20 );
            this.textBoxGreen.TabIndex = 20;
            this.textBoxGreen.Text = "";
            this.textBoxGreen.TextChanged += new System.EventHandler( this.textBoxGreen_TextChanged );
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label4.Location = new System.Drawing.Point( 16, 272 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 40, 20 );
            this.label4.TabIndex = 23;
            this.label4.Text = "Red";
            this.textBoxRed.Location = new System.Drawing.Point( 272, 264 );
            this.textBoxRed.Name = "textBoxRed";
            this.textBoxRed.Size = new System.Drawing.Size( 48, 20 );
            this.textBoxRed.TabIndex = 22;
            this.textBoxRed.Text = "";
            this.textBoxRed.TextChanged += new System.EventHandler( this.textBoxRed_TextChanged );
            this.hScrollBarZoom.LargeChange = 20;
            this.hScrollBarZoom.Location = new System.Drawing.Point( 72, 232 );
            this.hScrollBarZoom.Maximum = 500;
            this.hScrollBarZoom.Name = "hScrollBarZoom";
            this.hScrollBarZoom.Size = new System.Drawing.Size( 168, 17 );
            this.hScrollBarZoom.SmallChange = 10;
            this.hScrollBarZoom.TabIndex = 24;
            this.hScrollBarZoom.ValueChanged += new System.EventHandler( this.hScrollBarZoom_ValueChanged );
            this.hScrollBarBlue.LargeChange = 20;
            this.hScrollBarBlue.Location = new System.Drawing.Point( 72, 343 );
            this.hScrollBarBlue.Maximum = 255;
            this.hScrollBarBlue.Minimum = -255;
            this.hScrollBarBlue.Name = "hScrollBarBlue";
            this.hScrollBarBlue.Size = new System.Drawing.Size( 168, 17 );
            this.hScrollBarBlue.TabIndex = 25;
            this.hScrollBarBlue.ValueChanged += new System.EventHandler( this.hScrollBarBlue_ValueChanged );
            this.hScrollBarGreen.LargeChange = 20;
            this.hScrollBarGreen.Location = new System.Drawing.Point( 72, 306 );
            this.hScrollBarGreen.Maximum = 255;
            this.hScrollBarGreen.Minimum = -255;
            this.hScrollBarGreen.Name = "hScrollBarGreen";
            this.hScrollBarGreen.Size = new System.Drawing.Size( 168, 17 );
            this.hScrollBarGreen.TabIndex = 26;
            this.hScrollBarGreen.ValueChanged += new System.EventHandler( this.hScrollBarGreen_ValueChanged );
            this.hScrollBarRed.LargeChange = 20;
            this.hScrollBarRed.Location = new System.Drawing.Point( 72, 269 );
            this.hScrollBarRed.Maximum = 255;
            this.hScrollBarRed.Minimum = -255;
            this.hScrollBarRed.Name = "hScrollBarRed";
            this.hScrollBarRed.Size = new System.Drawing.Size( 168, 17 );
            this.hScrollBarRed.TabIndex = 27;
            this.hScrollBarRed.ValueChanged += new System.EventHandler( this.hScrollBarRed_ValueChanged );
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 454, 388 );
            this.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                           this.hScrollBarRed,
                                                                           this.hScrollBarGreen,
                                                                           this.hScrollBarZoom,
                                                                           this.label4,
                                                                           this.textBoxRed,
                                                                           this.label3,
                                                                           this.textBoxGreen,
                                                                           this.label2,
                                                                           this.textBoxBlue,
                                                                           this.label1,
                                                                           this.textBoxZoom,
                                                                           this.buttonHelp,
                                                                           this.Cancel,
                                                                           this.OK,
                                                                           this.panelOriginalImage,
                                                                           this.panelPreviewImage,
                                                                           this.hScrollBarBlue} );
            this.Name = "RedGreenBlueForm";
            this.ShowInTaskbar = false;
            this.Text = "RedGreenBlueForm";
            this.ResumeLayout( false );
        }
        #endregion
        //MWF designer end
        
        public Bitmap OriginalImage {
            // Only stores the reference; an existing preview is kept and nothing is repainted, so
            // the new image shows in the preview after the next level change.
            set { 
                lock( this ) {
                    m_OriginalImage = value;
                }
            }
        }
        /// <summary>
        /// Level shifts run from -255 to 255, the range set on the scroll bars.
        /// </summary>
        public int Red {
            // Reads the scroll bar, which holds the level whether it was set by dragging or by a
            // text box that parsed; before any change it is 0, the scroll bar's starting value.
            get{ 
                lock( this ) {
                    return hScrollBarRed.Value; 
                }
            }
        }
        public int Green {
            get { 
                lock( this ) {
                    return hScrollBarGreen.Value; 
                }
            }
        }
        public int Blue {
            get { 
                lock( this ) {
                    return hScrollBarBlue.Value; 
                }
            }
        }
        
        #region Private Methods
        /// <summary>
        /// Repaints the whole form and both image panels at once; pans and zoom changes use it
        /// because both views move together.
        /// </summary>
        private void UpdatePreviewPans() {
            try {
                lock( this ) {
                    // Invalidating with children covers both image panels; Update paints them now
                    // instead of waiting for the next idle pass.
                    Invalidate( true );
                    Update();
                }
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Repaints only the given rectangle of the form and its children, then flushes that paint
        /// at once.
        /// </summary>
        private void UpdatePreviewPans( Rectangle rect ) {
            try {
                lock( this ) {
                    Invalidate( rect, true );
                    Update();
                }
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Rebuilds the preview from the current values of all three scroll bars, so the other two
        /// levels are applied along with the one that changed. For example, with red at 40 and blue
        /// at -20, moving green to 10 filters a fresh clone with (40, 10, -20).
        /// </summary>
        private void AdjustColorBalance() {
            try {
                lock( this ) {
                    // There is nothing to filter until OriginalImage is set.
                    if ( m_OriginalImage == null ) {
                        return;
                    }
                    // The previous preview is released before it is replaced, since a bitmap holds
                    // unmanaged GDI+ memory.
                    if ( m_PreviewImage != null ) {
                        m_PreviewImage.Dispose();
                    }

                    // Each adjustment starts from a fresh copy of the original, so the three
                    // shifts are absolute and do not stack on earlier results.
                    m_PreviewImage = (Bitmap)m_OriginalImage.Clone();

                    bool modified = BitmapFilter.Color( m_PreviewImage, hScrollBarRed.Value, hScrollBarGreen.Value, hScrollBarBlue.Value );
                    // Repaint only when the filter reports that it changed the bitmap.
                    if ( modified ) {
                        UpdatePreviewPans( m_PreviewRect );
                    }
                }
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Draws the filtered copy with the same offset and scale as the original panel, so the two
        /// views stay aligned.
        /// </summary>
        private void panelPreviewImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            try {
                // The first paint, before any level has moved, shows an unfiltered copy of the
                // original.
                if ( m_PreviewImage == null ) {
                    m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
                }
                Utils.DrawBitmap( e.Graphics, m_PreviewImage, 
                    panelPreviewImage.ClientRectangle, m_MouseOffset, m_ScaleFactor );
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Draws the source bitmap itself, not a copy, with the shared offset and scale.
        /// </summary>
        private void panelOriginalImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            try {
                Utils.DrawBitmap( e.Graphics, m_OriginalImage, 
                    panelOriginalImage.ClientRectangle, m_MouseOffset, m_ScaleFactor );
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Pans on left button drags only. The delta is measured from the anchor set by either
        /// panel's MouseDown, and both points go through the same PointToClient call.
        /// </summary>
        private void panelPreviewImage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                if ( e.Button == MouseButtons.Left ) {
                    Point mouse = PointToClient(new Point(e.X,e.Y));

                    int deltaX = mouse.X - m_MousePoint.X;
                    int deltaY = mouse.Y - m_MousePoint.Y;
                    // Both panels draw with this shared offset, so dragging either one pans both
                    // views together.
                    // The offset moves, the anchor is reset and the views are repainted only past
                    // 10 pixels on either axis, which limits redraws while dragging.
                    if ( Math.Abs(deltaX) > 10 || Math.Abs(deltaY) > 10 ) {
                        // For example, anchor (50, 50) and mouse (62, 53) give a delta of (12, 3);
                        // 12 exceeds 10, so the offset moves by (12, 3).
                        m_MouseOffset.Offset( deltaX, deltaY );
                        // Until a re-anchor the anchor stays put, so small moves add up against it
                        // until one axis passes 10 instead of being dropped.
                        m_MousePoint = PointToClient(new Point(e.X,e.Y));
                        UpdatePreviewPans();
                    }
                }
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Records the drag anchor; the offset itself changes only in MouseMove.
        /// </summary>
        private void panelPreviewImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                if ( e.Button == MouseButtons.Left ) {
                    m_MousePoint = PointToClient(new Point(e.X,e.Y));
                }
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Both panels write the one shared anchor, so a drag started on either panel measures from
        /// here.
        /// </summary>
        private void panelOriginalImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                if ( e.Button == MouseButtons.Left ) {
                    m_MousePoint = PointToClient(new Point(e.X,e.Y));
                }
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Same pan logic as the preview panel, writing the same offset so both views move
        /// together.
        /// </summary>
        private void panelOriginalImage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                if ( e.Button == MouseButtons.Left ) {
                    Point mouse = PointToClient(new Point(e.X,e.Y));

                    int deltaX = mouse.X - m_MousePoint.X;
                    int deltaY = mouse.Y - m_MousePoint.Y;
                    if ( Math.Abs(deltaX) > 10 || Math.Abs(deltaY) > 10 ) {
                        m_MouseOffset.Offset( deltaX, deltaY );
                        m_MousePoint = PointToClient(new Point(e.X,e.Y));
                        UpdatePreviewPans();
                    }
                }
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        private void hScrollBarZoom_ValueChanged(object sender, System.EventArgs e) {
            try {
                // Values 0..500 give a factor of 0 to 5 and a label of 100% to 600%; for example,
                // 50 gives 0.5 and "150%".
                m_ScaleFactor = hScrollBarZoom.Value / 100f;
                int zoom = hScrollBarZoom.Value + 100;
                textBoxZoom.Text = zoom.ToString() + "%"; 
                // A zoom change alters both views, so the whole form is repainted rather than one
                // rectangle.
                UpdatePreviewPans();
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Pushes a slider move into the text box and refilters. If the move came from a text box
        /// edit, the flag is cleared and nothing else happens, because that edit runs the filter
        /// itself.
        /// </summary>
        private void hScrollBarRed_ValueChanged(object sender, System.EventArgs e) {
            try {
                if ( m_FromTextBox ) {
                    m_FromTextBox = false;
                    return;
                }
                
                // Setting the text box raises its TextChanged at once; this flag makes that
                // handler return, so the text is not parsed back and the filter runs once per
                // slider move.
                m_FromTrackBar = true;
                textBoxRed.Text = hScrollBarRed.Value.ToString();
                AdjustColorBalance();
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        private void hScrollBarGreen_ValueChanged(object sender, System.EventArgs e) {
            try {
                if ( m_FromTextBox ) {
                    m_FromTextBox = false;
                    return;
                }
                // Same echo guard as the red slider.
                m_FromTrackBar = true;
                textBoxGreen.Text = hScrollBarGreen.Value.ToString();
                AdjustColorBalance();
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Blue follows the same sequence as the red slider.
        /// </summary>
        private void hScrollBarBlue_ValueChanged(object sender, System.EventArgs e) {
            try {
                if ( m_FromTextBox ) {
                    m_FromTextBox = false;
                    return;
                }
                m_FromTrackBar = true;
                textBoxBlue.Text = hScrollBarBlue.Value.ToString();
                AdjustColorBalance();
            }
            catch(Exception ex) {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Parses a typed level into the scroll bar and refilters, unless the slider handler has
        /// just written the text, in which case the flag is cleared and the call ends.
        /// </summary>
        private void textBoxRed_TextChanged(object sender, System.EventArgs e) {
            try {
                if ( m_FromTrackBar ) {
                    m_FromTrackBar = false;
                    return;
                }
                
                // Assigning Value below raises the scroll bar's ValueChanged only when the value
                // differs; this flag makes that handler return instead of rewriting the text being
                // typed.
                m_FromTextBox = true;
                // Empty or partial text such as "-" makes Convert throw, and a number outside
                // -255..255 makes the Value setter throw; either goes to the catch before the
                // filter runs.
                hScrollBarRed.Value = Convert.ToInt32( textBoxRed.Text );
                AdjustColorBalance();
            }
            catch(Exception ex) {
                // Clearing the flag matters when parsing fails: no ValueChanged follows, so
                // without this the next slider move would be swallowed by its guard.
                m_FromTextBox = false;
                MessageBox.Show( ex.ToString() );
            }
        }
        private void textBoxGreen_TextChanged(object sender, System.EventArgs e) {
            try {
                if ( m_FromTrackBar ) {
                    m_FromTrackBar = false;
                    return;
                }
                // Same echo guard as the red text box.
                m_FromTextBox = true;
                hScrollBarGreen.Value = Convert.ToInt32( textBoxGreen.Text );
                AdjustColorBalance();
            }
            catch(Exception ex) {
                // Same flag reset as the red text box, for the same reason.
                m_FromTextBox = false;
                MessageBox.Show( ex.ToString() );
            }
        }            
        /// <summary>
        /// Blue follows the same sequence as the red text box.
        /// </summary>
        private void textBoxBlue_TextChanged(object sender, System.EventArgs e) {
            try {
                if ( m_FromTrackBar ) {
                    m_FromTrackBar = false;
                    return;
                }
                m_FromTextBox = true;
                hScrollBarBlue.Value = Convert.ToInt32( textBoxBlue.Text );
                AdjustColorBalance();
            }
            catch(Exception ex) {
                m_FromTextBox = false;
                MessageBox.Show( ex.ToString() );
            }
        }
        #endregion
    }
}
