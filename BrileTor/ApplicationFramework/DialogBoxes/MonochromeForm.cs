/*
 * Shows a source bitmap and a filtered copy side by side, and lets the user tune one filter
 * parameter through a scroll bar and a text box that are kept in step. The filter is chosen by the
 * FilterMode passed to the constructor. A change in either control marks the parameter dirty and
 * calls AdjustImageFilter, which rebuilds the preview from a clone of the original and repaints
 * it. Both panes draw with a shared pan offset and zoom factor, so dragging in either pane or
 * moving the zoom bar moves both views together. Callers set OriginalImage before showing the form
 * and read Value after it closes with OK.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.GraphicFilters;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Dialog box that previews an image filter and lets the user adjust its parameter.
	/// </summary>
	public class MonochromeForm : Form
	{
        private System.Windows.Forms.HScrollBar hScrollBarZoom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxZoom;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Panel panelOriginalImage;
        private System.Windows.Forms.Panel panelPreviewImage;
        /// <summary>
        /// This scroll bar's Value is the only stored copy of the filter parameter; the text box,
        /// the Value property and AdjustImageFilter all read or write it.
        /// </summary>
        private System.Windows.Forms.HScrollBar hScrollBarThreshold;

        private System.ComponentModel.Container components = null;
        
		/// <summary>
		/// Zoom factor that Utils.DrawBitmap uses for both panes; the zoom bar sets it to its Value
		/// / 100.
		/// </summary>
		private float m_ScaleFactor = 1;
        /// <summary>
        /// Drag anchor, reset on a left mouse down and after each pan step that is applied.
        /// </summary>
        private Point m_MousePoint = new Point( 0, 0 );
		/// <summary>
		/// Pan offset built up from drags and shared by both panes, so the original and the preview
		/// stay aligned.
		/// </summary>
		private Point m_MouseOffset = new Point( 0, 0 );
        private Rectangle m_PreviewRect;
        /// <summary>
        /// Starts true so that the first OriginalImage assignment builds a preview;
        /// AdjustImageFilter clears it once a call passes its null check and completes.
        /// </summary>
        bool m_ThresholdChanged = true;
		/// <summary>
		/// Set while the scroll bar writes the text box, so the TextChanged that follows returns
		/// without parsing; that handler clears it.
		/// </summary>
		bool m_FromTrackBar = false;
		/// <summary>
		/// Works like m_FromTrackBar in the other direction: it is set while the text box writes
		/// the scroll bar and cleared by the ValueChanged call that this triggers.
		/// </summary>
		bool m_FromTextBox = false;

		protected Bitmap m_OriginalImage = null;
		private System.Windows.Forms.TextBox textBoxThreshold;
		/// <summary>
		/// Filtered copy shown in the right pane; it is disposed and replaced each time the
		/// parameter changes.
		/// </summary>
		protected Bitmap m_PreviewImage = null;
		private System.Windows.Forms.Label labelValue;

		FilterMode	filterMode;

		/// <summary>
		/// The slider starts at 50 and runs 0..100 for every mode.
		/// </summary>
		public MonochromeForm( FilterMode mode )
		{
			InitializeComponent( );
			filterMode = mode;
			// With DialogResult set, either button closes a modal ShowDialog call and returns its
			// result.
			OK.DialogResult = DialogResult.OK;
			Cancel.DialogResult = DialogResult.Cancel;
			// Monochrome keeps the designer's title and "Darkness:" label; every other mode shows
			// its enum name as the title.
			if ( mode != FilterMode.Monochrome )
			{
				Text = mode.ToString( );
				labelValue.Text = "Value:";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose( );
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.hScrollBarZoom = new System.Windows.Forms.HScrollBar();
			this.hScrollBarThreshold = new System.Windows.Forms.HScrollBar();
			this.labelValue = new System.Windows.Forms.Label();
			this.textBoxThreshold = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxZoom = new System.Windows.Forms.TextBox();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.OK = new System.Windows.Forms.Button();
			this.panelOriginalImage = new System.Windows.Forms.Panel();
			this.panelPreviewImage = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// hScrollBarZoom
			// 
			this.hScrollBarZoom.LargeChange = 20;
			this.hScrollBarZoom.Location = new System.Drawing.Point(72, 224);
			this.hScrollBarZoom.Maximum = 500;
			this.hScrollBarZoom.Name = "hScrollBarZoom";
			this.hScrollBarZoom.Size = new System.Drawing.Size(168, 17);
			this.hScrollBarZoom.SmallChange = 10;
			this.hScrollBarZoom.TabIndex = 55;
			this.hScrollBarZoom.ValueChanged += new System.EventHandler(this.hScrollBarZoom_ValueChanged);
			// 
			// hScrollBarThreshold
			// 
			this.hScrollBarThreshold.LargeChange = 5;
			this.hScrollBarThreshold.Location = new System.Drawing.Point(72, 280);
			this.hScrollBarThreshold.Name = "hScrollBarThreshold";
			this.hScrollBarThreshold.Size = new System.Drawing.Size(168, 17);
			this.hScrollBarThreshold.TabIndex = 54;
			this.hScrollBarThreshold.Value = 50;
			this.hScrollBarThreshold.ValueChanged += new System.EventHandler(this.hScrollBarThreshold_ValueChanged);
			// 
			// labelValue
			// 
			this.labelValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelValue.ForeColor = System.Drawing.SystemColors.Highlight;
			this.labelValue.Location = new System.Drawing.Point(8, 280);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(61, 20);
			this.labelValue.TabIndex = 53;
			this.labelValue.Text = "Darkness:";
			// 
			// textBoxThreshold
			// 
			this.textBoxThreshold.Location = new System.Drawing.Point(272, 280);
			this.textBoxThreshold.MaxLength = 4;
			this.textBoxThreshold.Name = "textBoxThreshold";
			this.textBoxThreshold.Size = new System.Drawing.Size(48, 20);
			this.textBoxThreshold.TabIndex = 52;
			this.textBoxThreshold.Text = "";
			this.textBoxThreshold.TextChanged += new System.EventHandler(this.textBoxThreshold_TextChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label1.Location = new System.Drawing.Point(16, 224);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 20);
			this.label1.TabIndex = 51;
			this.label1.Text = "Zoom:";
			// 
			// textBoxZoom
			// 
			this.textBoxZoom.Location = new System.Drawing.Point(272, 224);
			this.textBoxZoom.MaxLength = 4;
			this.textBoxZoom.Name = "textBoxZoom";
			this.textBoxZoom.ReadOnly = true;
			this.textBoxZoom.Size = new System.Drawing.Size(48, 20);
			this.textBoxZoom.TabIndex = 50;
			this.textBoxZoom.Text = "";
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonHelp.Location = new System.Drawing.Point(352, 296);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.TabIndex = 49;
			this.buttonHelp.Text = "Help";
			// 
			// Cancel
			// 
			this.Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Cancel.Location = new System.Drawing.Point(352, 256);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 48;
			this.Cancel.Text = "Cancel";
			// 
			// OK
			// 
			this.OK.BackColor = System.Drawing.SystemColors.Control;
			this.OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.OK.Location = new System.Drawing.Point(352, 216);
			this.OK.Name = "OK";
			this.OK.TabIndex = 47;
			this.OK.Text = "OK";
			// 
			// panelOriginalImage
			// 
			this.panelOriginalImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelOriginalImage.Cursor = System.Windows.Forms.Cursors.NoMove2D;
			this.panelOriginalImage.Location = new System.Drawing.Point(16, 16);
			this.panelOriginalImage.Name = "panelOriginalImage";
			this.panelOriginalImage.Size = new System.Drawing.Size(200, 180);
			this.panelOriginalImage.TabIndex = 45;
			this.panelOriginalImage.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOriginalImage_Paint);
			this.panelOriginalImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelOriginalImage_MouseMove);
			this.panelOriginalImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelOriginalImage_MouseDown);
			// 
			// panelPreviewImage
			// 
			this.panelPreviewImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreviewImage.Cursor = System.Windows.Forms.Cursors.NoMove2D;
			this.panelPreviewImage.Location = new System.Drawing.Point(232, 16);
			this.panelPreviewImage.Name = "panelPreviewImage";
			this.panelPreviewImage.Size = new System.Drawing.Size(200, 180);
			this.panelPreviewImage.TabIndex = 46;
			this.panelPreviewImage.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreviewImage_Paint);
			this.panelPreviewImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelPreviewImage_MouseMove);
			this.panelPreviewImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelPreviewImage_MouseDown);
			// 
			// MonochromeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(452, 342);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																									this.hScrollBarZoom,
																																									this.hScrollBarThreshold,
																																									this.labelValue,
																																									this.textBoxThreshold,
																																									this.label1,
																																									this.textBoxZoom,
																																									this.buttonHelp,
																																									this.Cancel,
																																									this.OK,
																																									this.panelOriginalImage,
																																									this.panelPreviewImage});
			this.Name = "MonochromeForm";
			this.ShowInTaskbar = false;
			this.Text = "Monochrome Bitmap";
			this.ResumeLayout(false);

		}
		#endregion

		public Bitmap OriginalImage
		{
			set 
			{ 
				lock ( this )
				{
					m_OriginalImage = value; 
					// The preview is built at once; a later assignment rebuilds it only if the
					// parameter has changed since the last build.
					AdjustImageFilter( );
				}
			}
		}
		
		public float Value
		{
			get
			{
				lock ( this )
				{
					// Monochrome and Swirl report a fraction, e.g. bar 50 gives 0.5; every other
					// mode returns the raw bar value, e.g. 50.0.
					switch( filterMode )
					{
						case FilterMode.Monochrome:
						case FilterMode.Swirl:
							return (float) (hScrollBarThreshold.Value / 100f);
						default:
							return (float) hScrollBarThreshold.Value;
					}
				}
			}
		}

		private void UpdatePreviewPans( )
		{
			try
			{
				lock ( this )
				{
					// Passing true also invalidates child controls, so both image panels repaint;
					// Update paints them now instead of waiting for the next idle message.
					Invalidate( true );
					Update( );
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

        private void UpdatePreviewPans( Rectangle rect )
        {
            try
            {
                lock ( this )
                {
                    // Repaints only the given area, child controls included, before returning.
                    Invalidate( rect, true );
                    Update( );
                }
            }
            catch( Exception Ex )
            {
                MessageBox.Show( Ex.ToString( ) );
            }
        }

		private void AdjustImageFilter( )
		{
			try
			{
				lock ( this )
				{
					// With no original there is nothing to filter, and the dirty flag keeps its
					// value for the next call.
					if ( m_OriginalImage == null )
						return;

					if ( m_ThresholdChanged == true && m_PreviewImage != null ) m_PreviewImage.Dispose( );
					if ( m_ThresholdChanged == true )
					{
						switch( filterMode )
						{
							case FilterMode.Monochrome:
								// Monochrome returns a new bitmap instead of changing its
								// argument, so it gets a spare clone that is disposed once the
								// result exists; every other case filters its own clone in place
								// and keeps it as the preview.
								Bitmap bm = (Bitmap)m_OriginalImage.Clone( );
								m_PreviewImage = BitmapFilter.Monochrome( bm, (float) (hScrollBarThreshold.Value / 100f) );
								bm.Dispose( );
								break;
							case FilterMode.GaussianBlur:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.GaussianBlur( m_PreviewImage, hScrollBarThreshold.Value );
								break;
							case FilterMode.MeanRemoval:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.MeanRemoval( m_PreviewImage, hScrollBarThreshold.Value );
								break;
							case FilterMode.Sharpen:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.Sharpen( m_PreviewImage, hScrollBarThreshold.Value );
								break;
							case FilterMode.Smooth:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.Smooth( m_PreviewImage, hScrollBarThreshold.Value );
								break;
							case FilterMode.EdgeDetectDifference:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								// The bar stays within its default 0..100 range, so these byte
								// casts keep the number unchanged.
								BitmapFilter.EdgeDetectDifference( m_PreviewImage, (byte)hScrollBarThreshold.Value );
								break;
							case FilterMode.EdgeDetectHomogenity:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.EdgeDetectHomogenity( m_PreviewImage, (byte)hScrollBarThreshold.Value );
								break;
							case FilterMode.EdgeDetectKirsh:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								// The three convolution edge detectors share one routine and
								// differ only in the selector passed as the second argument.
								BitmapFilter.EdgeDetectConvolution( m_PreviewImage, 1, (byte)hScrollBarThreshold.Value );
								break;
							case FilterMode.EdgeDetectPrewitt:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.EdgeDetectConvolution( m_PreviewImage, 2, (byte)hScrollBarThreshold.Value );
								break;
							case FilterMode.EdgeDetectSobel:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.EdgeDetectConvolution( m_PreviewImage, 3, (byte)hScrollBarThreshold.Value );
								break;
							case FilterMode.EdgeEnhance:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.EdgeEnhance( m_PreviewImage, (byte)hScrollBarThreshold.Value );
								break;
							case FilterMode.RandomJitter:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
								BitmapFilter.RandomJitter( m_PreviewImage, (short) hScrollBarThreshold.Value );
								break;
							case FilterMode.Swirl:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
								// Swirl takes the bar value as a fraction, e.g. 50 becomes 0.5,
								// which matches what Value reports.
								BitmapFilter.Swirl(m_PreviewImage, hScrollBarThreshold.Value / 100d, true);
								break;
							case FilterMode.TimeWarp:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
								BitmapFilter.TimeWarp(m_PreviewImage, (byte)hScrollBarThreshold.Value, true);
								break;
							case FilterMode.Moire:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
								BitmapFilter.Moire(m_PreviewImage, (byte)hScrollBarThreshold.Value);
								break;
							case FilterMode.Water:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
								BitmapFilter.Water(m_PreviewImage, (short)hScrollBarThreshold.Value, true);
								break;
							case FilterMode.Pixelate:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
								// Pixelate and PixelateGrid share one routine; only the final flag
								// differs.
								BitmapFilter.Pixelate(m_PreviewImage, (short)hScrollBarThreshold.Value, false);
								break;
							case FilterMode.PixelateGrid:
								m_PreviewImage = (Bitmap)m_OriginalImage.Clone();
								BitmapFilter.Pixelate(m_PreviewImage, (short)hScrollBarThreshold.Value, true);
								break;
						}
						// The repaint follows a rebuild only; when the flag is clear, nothing is
						// filtered or redrawn.
						UpdatePreviewPans( m_PreviewRect );
					}
					m_ThresholdChanged = false;
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

		private void panelPreviewImage_Paint( object sender, PaintEventArgs e )
		{
			try
			{
				lock ( this )
				{
					// Until the first build, the preview pane shows an unfiltered clone of the
					// original.
					if ( m_PreviewImage == null ) m_PreviewImage = (Bitmap)m_OriginalImage.Clone( );
					Utils.DrawBitmap( e.Graphics, m_PreviewImage, panelPreviewImage.ClientRectangle, m_MouseOffset, m_ScaleFactor );
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}
		
		private void panelOriginalImage_Paint( object sender, PaintEventArgs e )
		{
			try
			{
				lock ( this )
				{
					Utils.DrawBitmap( e.Graphics, m_OriginalImage, panelOriginalImage.ClientRectangle, m_MouseOffset, m_ScaleFactor );
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

		private void panelOriginalImage_MouseMove( object sender, MouseEventArgs e )
		{
			try
			{
				if ( e.Button == MouseButtons.Left )
				{
					// Converted the same way as in the MouseDown handlers, so the difference from
					// the anchor is measured consistently.
					Point pnt					= PointToClient( new Point( e.X, e.Y ) );

					int OffX		= pnt.X - m_MousePoint.X;
					int OffY		= pnt.Y - m_MousePoint.Y;
					// Small moves are ignored until the pointer strays more than 10 pixels on
					// either axis; e.g. moving from anchor (100,100) to (105,112) gives OffY 12,
					// so the offset grows by (5,12) and the anchor becomes (105,112).
					if ( ( Math.Abs( OffX ) > 10 ) || ( Math.Abs( OffY ) > 10 ) )
					{
						m_MouseOffset.Offset( OffX, OffY );
						m_MousePoint		= PointToClient( new Point( e.X, e.Y ) );
						UpdatePreviewPans( );
					}
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

		private void panelPreviewImage_MouseMove( object sender, MouseEventArgs e )
		{
			try
			{
				if ( e.Button == MouseButtons.Left )
				{
					Point pnt					= PointToClient( new Point( e.X, e.Y ) );

					int OffX		= pnt.X - m_MousePoint.X;
					int OffY		= pnt.Y - m_MousePoint.Y;
					if ( ( Math.Abs( OffX ) > 10 ) || ( Math.Abs( OffY ) > 10 ) )
					{
						// Same pan logic as the original pane, so dragging in either pane moves
						// both views.
						m_MouseOffset.Offset( OffX, OffY );
						m_MousePoint		= PointToClient( new Point( e.X, e.Y ) );
						UpdatePreviewPans( );
					}
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}
 		
		private void panelPreviewImage_MouseDown( object sender, MouseEventArgs e )
		{
			try
			{
				if ( e.Button == MouseButtons.Left )
				{
					// Records the anchor that the next MouseMove measures against.
					m_MousePoint = PointToClient( new Point( e.X, e.Y ) );
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

		private void panelOriginalImage_MouseDown( object sender, MouseEventArgs e )
		{
			try
			{
				if ( e.Button == MouseButtons.Left )
				{
					m_MousePoint = PointToClient( new Point( e.X, e.Y ) );
				}
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

		private void hScrollBarZoom_ValueChanged( object sender, EventArgs e )
		{
			try
			{
				// The zoom bar runs 0..500; e.g. a value of 20 gives a scale factor of 0.2, and
				// the box shows "120%" because the text adds 100 to the bar value.
				m_ScaleFactor = (float)(hScrollBarZoom.Value / 100.0);
				textBoxZoom.Text = (hScrollBarZoom.Value + 100).ToString( ) + "%";
				UpdatePreviewPans( );
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

		private void hScrollBarThreshold_ValueChanged( object sender, EventArgs e )
		{
			try
			{
				// This change came from the text box, which calls AdjustImageFilter itself, so the
				// echo is consumed and dropped.
				if ( m_FromTextBox == true )
				{
					m_FromTextBox = false;
					return;
				}
				// Raised before the text box is written, because that write fires TextChanged
				// synchronously.
				m_FromTrackBar = true;
				m_ThresholdChanged = true;
				switch( filterMode )
				{
					case FilterMode.Monochrome:
						textBoxThreshold.Text = hScrollBarThreshold.Value.ToString( ) + "%";
						break;
					case FilterMode.Swirl:
						// Swirl shows the fraction, e.g. 50 becomes "0.5", which the text box
						// handler multiplies back by 100.
						textBoxThreshold.Text = (Convert.ToString((float)hScrollBarThreshold.Value / 100f));
						break;
					default:
						textBoxThreshold.Text = hScrollBarThreshold.Value.ToString( );
						break;
				}
				AdjustImageFilter( );
			}
			catch( Exception Ex )
			{
				MessageBox.Show( Ex.ToString( ) );
			}
		}

		private void textBoxThreshold_TextChanged( object sender, EventArgs e )
		{
			try
			{
				// This change is the echo of the scroll bar writing the box; the bar handler
				// already rebuilds the preview.
				if ( m_FromTrackBar == true )
				{
					m_FromTrackBar = false;
					return;
				}
				// An emptied box, as while typing a new value, is left alone.
				if ( textBoxThreshold.Text.TrimEnd( '%' ).Length == 0 )
					return;
				// Set before the bar is assigned, because its ValueChanged fires during the
				// assignment and must see the flag.
				m_FromTextBox = true;
				m_ThresholdChanged = true;
				switch( filterMode )
				{
					case FilterMode.Monochrome:
						string sText = textBoxThreshold.Text;
						// A trailing "%" such as the scroll-bar handler appends is dropped,
						// so "50%" and "50" both give 50.
						hScrollBarThreshold.Value = Convert.ToInt32( sText.TrimEnd( '%' ) );
						break;
					case FilterMode.Swirl:
						// Parsed as a decimal, multiplied by 100 and truncated, e.g. "0.257" gives
						// 25; a result outside the bar's range makes the assignment throw, and the
						// catch below reports it.
						decimal dText = Convert.ToDecimal(textBoxThreshold.Text);
						hScrollBarThreshold.Value = (int)(dText * 100);
						break;
					default:
						// Text that is not a number throws, and the catch below reports it.
						hScrollBarThreshold.Value = Convert.ToInt32( textBoxThreshold.Text );
						break;
				}
				AdjustImageFilter( );
			}
			catch( Exception Ex )
			{
				// The bar did not change, so no ValueChanged will clear the flag.
				m_FromTextBox = false;
				MessageBox.Show( Ex.ToString( ) );
			}
		}
	}
}
