/*
 * Runs a full-screen photo slide show with cross-fades between album images and optional
 * background music played through DirectShow. The Load handler prepares the first two images.
 * mainTimer then starts fadeTimer, whose ticks lower masterTransparency so that OnPaint blends the
 * current image into the next one. When a fade ends, the next image becomes current and the one
 * after it is loaded. A separate polling timer watches the DirectShow graph built by GetInterfaces
 * and moves to the next music clip when one ends, tearing down the old graph through
 * CloseInterfaces first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices; 

using DShowNET;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoDialog
{
	[CLSCompliant(true)]
	public class SliderShowForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Kind of media found in the loaded clip, set by CheckClipType; PlayClip refuses to run a
        /// clip classified as None.
        /// </summary>
        internal enum ClipType
        {
            None,
            AudioVideo,
            VideoOnly,
            AudioOnly
        };

        /// <summary>
        /// Playback state of the DirectShow graph; timerMedia_Tick only checks for the end of a
        /// clip while this is Running.
        /// </summary>
        internal enum MediaPlayState
        {
            Init,
            Stopped,
            Paused,
            Running
        };

        /// <summary>
        /// Graph event message number, used here only when CloseInterfaces clears the notify
        /// window.
        /// </summary>
        private const int WM_GRAPHNOTIFY = 0x00008001;

        private const int WS_CHILD = 0x40000000;   
        private const int WS_CLIPCHILDREN = 0x02000000;    

        private const int WS_CLIPSIBLINGS = 0x04000000;


		/// <summary>
		/// Centred target rectangles from CalculateDisplayRect for the image being shown and the
		/// one fading in; they are recomputed whenever the form is resized.
		/// </summary>
		private Rectangle drwRectangle = Rectangle.Empty;
        private Rectangle nextRectangle = Rectangle.Empty;
        private System.Windows.Forms.ToolBar toolBarPlay;
        private System.Windows.Forms.ToolBarButton toolBarButtonPlay;
        private System.Windows.Forms.ToolBarButton toolBarButtonStop;
        private System.Windows.Forms.ToolBarButton toolBarButtonFaster;
        private System.Windows.Forms.ToolBarButton toolBarButtonSlower;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.ToolBarButton toolBarButtonFullScreen;
		private ImageAttributes imageAttributes = new ImageAttributes();
		private ColorMatrix colorMatrix         = new ColorMatrix();
		/// <summary>
		/// Opacity of the current image from 1.0 (fully shown) down to about 0.2; OnPaint also uses
		/// it as the alpha of the black layer drawn over the next image.
		/// </summary>
		private float masterTransparency;
		private Bitmap currentBitmap = null;
        private Bitmap nextBitmap = null;
        private int curRotation = 0;
        private int nextRotation = 0;
		private int currentIndex;
        private int nextIndex;
		private int mainInterval;
		private int fadeInterval;
		private PhotoAlbumDocument m_photoDoc = null;
		private System.Windows.Forms.Timer mainTimer;
		private System.Windows.Forms.Timer fadeTimer;
        private BrileTor.ApplicationFramework.Documents.PhotoEntry[] musicClips = null;
        private SliderShowForm.ClipType clipType = SliderShowForm.ClipType.None;
        private SliderShowForm.MediaPlayState playState = SliderShowForm.MediaPlayState.Init;
        private IGraphBuilder graphBuilder = null;
        private IMediaControl mediaCtrl = null;
        private IMediaEventEx mediaEvt = null;
        private IMediaSeeking mediaSeek = null;
        private IMediaPosition mediaPos = null;
        private IVideoWindow videoWin = null;
        private IBasicVideo2 basicVideo = null;
        private IBasicAudio basicAudio = null;
        private int numberClips = 0;
        private int currentClip = 0;
        private System.Windows.Forms.Timer timerMedia;
        private System.ComponentModel.IContainer components;


		/// <summary>
		/// musics must be non-null because its Length is read; the album must hold at least two
		/// images, since the Load handler reads Images[0] and Images[1].
		/// </summary>
		public SliderShowForm(PhotoAlbumDocument doc, BrileTor.ApplicationFramework.Documents.PhotoEntry[] musics) {
			InitializeComponent();

			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

			m_photoDoc = doc;

			currentIndex   = 0;
            nextIndex      = 1;

			// Overrides the 2000 ms interval set in InitializeComponent, so each image stays up
			// five seconds before a fade starts.
			mainInterval   = 5000;
			fadeInterval   = 10;
			mainTimer.Interval = mainInterval;
			fadeTimer.Interval = fadeInterval;

			FullScreen(true);

			masterTransparency = 1.0F;
			mainTimer.Enabled  = true;

            masterTransparency = 1.0F;

            numberClips = musics.Length;
            musicClips = musics;
            currentClip = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SliderShowForm));
			this.toolBarPlay = new System.Windows.Forms.ToolBar();
			this.toolBarButtonPlay = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStop = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFaster = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSlower = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFullScreen = new System.Windows.Forms.ToolBarButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.mainTimer = new System.Windows.Forms.Timer(this.components);
			this.fadeTimer = new System.Windows.Forms.Timer(this.components);
			this.timerMedia = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// toolBarPlay
			// 
			this.toolBarPlay.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						   this.toolBarButtonPlay,
																						   this.toolBarButtonStop,
																						   this.toolBarButtonFaster,
																						   this.toolBarButtonSlower,
																						   this.toolBarButtonFullScreen});
			this.toolBarPlay.DropDownArrows = true;
			this.toolBarPlay.ImageList = this.imageListIcons;
			this.toolBarPlay.Name = "toolBarPlay";
			this.toolBarPlay.ShowToolTips = true;
			this.toolBarPlay.Size = new System.Drawing.Size(292, 25);
			this.toolBarPlay.TabIndex = 0;
			this.toolBarPlay.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarPlay_ButtonClick);
			// 
			// toolBarButtonPlay
			// 
			this.toolBarButtonPlay.ImageIndex = 0;
			// 
			// toolBarButtonStop
			// 
			this.toolBarButtonStop.ImageIndex = 1;
			// 
			// toolBarButtonFaster
			// 
			this.toolBarButtonFaster.ImageIndex = 2;
			// 
			// toolBarButtonSlower
			// 
			this.toolBarButtonSlower.ImageIndex = 3;
			// 
			// toolBarButtonFullScreen
			// 
			this.toolBarButtonFullScreen.ImageIndex = 4;
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mainTimer
			// 
			this.mainTimer.Interval = 2000;
			this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
			// 
			// fadeTimer
			// 
			this.fadeTimer.Interval = 5;
			this.fadeTimer.Tick += new System.EventHandler(this.fadeTimer_Tick);
			// 
			// timerMedia
			// 
			this.timerMedia.Tick += new System.EventHandler(this.timerMedia_Tick);
			// 
			// SliderShowForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.toolBarPlay);
			this.KeyPreview = true;
			this.Name = "SliderShowForm";
			this.Text = "Slider Show";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SliderShowForm_KeyDown);
			this.SizeChanged += new System.EventHandler(this.SliderShowForm_SizeChanged);
			this.Load += new System.EventHandler(this.SliderShowForm_Load);
			this.Closed += new System.EventHandler(this.SliderShowForm_Closed);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Either branch maximizes the form; full-screen mode also removes the border, keeps the
		/// form on top, hides the toolbar and hides the cursor, and the windowed mode reverses
		/// those settings.
		/// </summary>
		private void FullScreen(bool bFull)
		{
			if (bFull == true)
			{
				this.toolBarPlay.Visible = false;
				this.FormBorderStyle = FormBorderStyle.None;
				this.ControlBox      = false;
				this.TopMost         = true;
				this.WindowState     = FormWindowState.Maximized;
				Cursor.Hide();
				Refresh();
			}
			else
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.TopMost         = false;
				this.ControlBox      = true;
				this.toolBarPlay.Visible = true;
				this.WindowState     = FormWindowState.Maximized;
				Cursor.Show();
				Refresh();
			}
		}

		/// <summary>
		/// Fits the bitmap inside the client area while keeping its aspect ratio, and centres it.
		/// For 90 or 270 degrees the width and height are swapped when the scale is chosen, because
		/// OnPaint rotates the image about the rectangle's centre. Example: with a 1000x800 client
		/// area and a 2000x1000 bitmap, the zoom is min(0.5, 0.8)=0.5, giving 1000x500 at (0,150).
		/// At 90 degrees the zoom is min(1.0, 0.4)=0.4, giving 800x400 at (100,200), which appears
		/// as 400x800 once rotated.
		/// </summary>
		private Rectangle CalculateDisplayRect(Bitmap bitmap, int rotation)
		{
			RectangleF drawn;
            SizeF sizeInLogPix;
            float zoom;
            Rectangle drwR;
            
            // A null bitmap throws here and yields Rectangle.Empty instead of an exception.
            try
			{
                sizeInLogPix = bitmap.Size;
                if (rotation == 90 || rotation == 270)
                {
                    zoom = Math.Min(ClientRectangle.Width / sizeInLogPix.Height,
                        ClientRectangle.Height / sizeInLogPix.Width);
                }
                else
                {
                    zoom = zoom = Math.Min(ClientRectangle.Width / sizeInLogPix.Width,
                        ClientRectangle.Height / sizeInLogPix.Height);
                }
                
                drawn = new RectangleF(0, 0,
                    sizeInLogPix.Width * zoom, sizeInLogPix.Height * zoom);
                drawn.X = (ClientRectangle.Width - drawn.Width) / 2;
                drawn.Y = (ClientRectangle.Height - drawn.Height) / 2;
                drwR = Rectangle.Ceiling(drawn);
			}
			catch(Exception)
			{
                drwR = Rectangle.Empty;
			}
            return drwR;
		}

		/// <summary>
		/// Lower bounds hold: the display interval stops at 200 ms (from 5000 ms that takes 48
		/// steps), and the fade step stops at 2 ms.
		/// </summary>
		private void IncreaseSpeed()
		{
			if (mainInterval > 200) {
				mainInterval -=  100;
			}
			if (fadeInterval > 2) {
				fadeInterval --;
			}
			mainTimer.Interval = mainInterval;
			fadeTimer.Interval = fadeInterval;
		}

		/// <summary>
		/// There is no upper bound here, so repeated calls keep lengthening both intervals.
		/// </summary>
		private void DecreaseSpeed()
		{
			mainInterval += 100;
			fadeInterval ++;
			mainTimer.Interval = mainInterval;
			fadeTimer.Interval = fadeInterval;
		}

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{           
			// Exceptions are swallowed, for example when a bitmap is still null, so a failed paint
			// leaves the frame as it was instead of closing the form.
			try
            {
                System.Drawing.Graphics g = e.Graphics;

				// Matrix33 scales the alpha channel, so the current image is drawn with opacity
				// masterTransparency.
				colorMatrix.Matrix33 = masterTransparency;
				imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, 
					ColorAdjustType.Bitmap);

               // Each image is drawn inside its own graphics container, so a rotation applied to
               // one does not carry over to the other.
               System.Drawing.Drawing2D.GraphicsContainer state = g.BeginContainer();

				if (nextRotation != 0)
				{
					System.Drawing.Drawing2D.Matrix mtx = g.Transform;
					Point p              = new Point(nextRectangle.X + nextRectangle.Width / 2, 
						                             nextRectangle.Y + nextRectangle.Height / 2);
					mtx.RotateAt(nextRotation, p);
					g.Transform = mtx;
				}

				// The next image is drawn first, fully opaque, and serves as the background that
				// shows through.
				g.DrawImage(nextBitmap, Rectangle.Ceiling(nextRectangle), 0, 0,
					nextBitmap.Size.Width, nextBitmap.Size.Height, GraphicsUnit.Pixel);
				g.EndContainer(state);

				// Black is laid over the next image with the same alpha as the current image. At
				// 1.0 (alpha 255) the next image is hidden completely, and as the value falls it
				// is uncovered while the current image fades out.
				Color c			= Color.FromArgb((int) (masterTransparency * 255), Color.Black);				
				using (SolidBrush sb   = new System.Drawing.SolidBrush(c))
				{
					e.Graphics.FillRectangle(sb, ClientRectangle);
				}

				System.Drawing.Drawing2D.GraphicsContainer state1 = g.BeginContainer();

				if (curRotation != 0)
				{
					System.Drawing.Drawing2D.Matrix mtx = g.Transform;
					Point p              = new Point(drwRectangle.X + drwRectangle.Width / 2, 
						                             drwRectangle.Y + drwRectangle.Height / 2);
					mtx.RotateAt(curRotation, p);
					g.Transform = mtx;
				}

				g.DrawImage(currentBitmap, Rectangle.Ceiling(drwRectangle), 0, 0,
					currentBitmap.Size.Width, currentBitmap.Size.Height, GraphicsUnit.Pixel,
					imageAttributes);
				g.EndContainer(state1);
			}
			catch(Exception)
			{
			}
		}

        /// <summary>
        /// Plays musicClips[currentClip]. The previous graph is torn down first, then a new one is
        /// built and run; a negative HRESULT from Run counts as failure. The polling timer is
        /// turned on only after this.
        /// </summary>
        private bool PlayClip()
        {
            bool bRet = false;
            int hr = 0;

            try
            {
                BrileTor.ApplicationFramework.Documents.PhotoEntry temp = this.musicClips[this.currentClip];
                CloseInterfaces();
                // Load the clip
                if (!GetInterfaces(temp.FileName))
                {
                    return false;
                }
                // Is this an audio or video clip
                CheckClipType();

                if (clipType == SliderShowForm.ClipType.None)
                {
                    return false;
                }

                hr = mediaCtrl.Run();
                if (hr >= 0)
                {
                    playState = SliderShowForm.MediaPlayState.Running;
                }

                if (numberClips > 0)
                {
                    timerMedia.Enabled = true;
                }
                bRet = hr >= 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Could not start clip\r\n" + e.Message, 
                    "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// The clip counts as audio when an IBasicAudio interface is present. It is upgraded to a
        /// video type only when both video interfaces exist and reading the video window's
        /// visibility succeeds.
        /// </summary>
        private void CheckClipType()
        {
            if (basicAudio == null)
            {
                clipType = SliderShowForm.ClipType.None;
            }
            else
            {
                clipType = SliderShowForm.ClipType.AudioOnly;
            }

            if (videoWin == null || basicVideo == null)
            {
                return;
            }

            int pInt;
            // Read the default video renderer's visibility - fails with 
            // quartz.dll v5.0 when using the VMR
            // Use to determine if this file contains video
            int hr = videoWin.get_Visible(out pInt);
            if (hr < 0)
            {
                return;
            }

            if (basicAudio == null)
            {
                clipType = SliderShowForm.ClipType.VideoOnly;
            }
            else
            {
                clipType = SliderShowForm.ClipType.AudioVideo;
            }

            return;
        }

        /// <summary>
        /// Releases the graph in a fixed order. Playback is stopped, the event window is cleared,
        /// and the video window is hidden and detached from its owner before the references are
        /// dropped. Only graphBuilder goes through ReleaseComObject, because the other fields are
        /// casts of the same COM object. The state ends as Init with the polling timer off, and any
        /// exception here is ignored.
        /// </summary>
        private void CloseInterfaces()
        {
            // Stop media playback
            try
            {
                if (mediaCtrl != null)
                {
                    mediaCtrl.StopWhenReady();
                    mediaCtrl = null;
                }

                playState = SliderShowForm.MediaPlayState.Stopped;

                if (mediaEvt != null)
                {
                    mediaEvt.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
                    mediaEvt = null;
                }

                if (videoWin != null)
                {
                    videoWin.put_Visible(DsHlp.OAFALSE);
                    videoWin.put_Owner(IntPtr.Zero);
                    videoWin = null;
                }

                mediaSeek = null;
                mediaPos  = null;
                basicVideo = null;
                basicAudio = null;



                if (graphBuilder != null)
                {
                    Marshal.ReleaseComObject(graphBuilder);
                }

                graphBuilder = null;

                playState = SliderShowForm.MediaPlayState.Init;
                this.timerMedia.Enabled = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates a DirectShow filter graph from its CLSID and lets RenderFile build the playback
        /// chain for the file. Control and seeking interfaces are hard casts and throw if missing,
        /// while the video and audio interfaces use 'as' and may be null.
        /// </summary>
        private bool GetInterfaces(string clipFile)
        {
            Type comType      = null;
            object comObj     = null;
            try
            {
                // Get DexterLib.FilterGraph
                comType            = Type.GetTypeFromCLSID(Clsid.FilterGraph);
                if (comType == null)
                {
                    throw new NotSupportedException("DirectX (8.1 or higher) not installed?");
                }
                comObj             = Activator.CreateInstance(comType);
                graphBuilder       = (IGraphBuilder) comObj;            
                // Clearing comObj once graphBuilder holds the object stops the finally block from
                // releasing the graph that was just stored. If the cast fails, comObj is still set
                // and gets released there.
                comObj             = null;

                // Have the graph builder construct the appropriate graph automatically
                int hr             = graphBuilder.RenderFile(clipFile, null);
                // If RenderFile fails, graphBuilder stays assigned; the next CloseInterfaces
                // releases it.
                if (hr < 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                // QueryInterface for all the interfaces we can get and handle errors

                mediaCtrl          = (IMediaControl) graphBuilder;
                mediaEvt           = (IMediaEventEx) graphBuilder;
                mediaSeek          = (IMediaSeeking) graphBuilder;
                mediaPos           = (IMediaPosition) graphBuilder;

                // Query for video interfaces, which may not be relevant for audio files
                videoWin           = graphBuilder as IVideoWindow;
                basicVideo         = graphBuilder as IBasicVideo2;

                // Query for audio interfaces, which may not be relevant for video-only files
                basicAudio         = graphBuilder as IBasicAudio;

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Could not get interfaces\r\n" + e.Message, 
                               "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (comObj != null)
                {
                    Marshal.ReleaseComObject(comObj);
                }
                comObj = null;
            }
        }
        /// <summary>
        /// Polls the graph, at the default 100 ms interval since none is set. Position and duration
        /// are cut to whole seconds, so a 183.7 s clip counts as finished once the position reaches
        /// 183.0. The clip index then wraps from the last clip back to 0, and PlayClip restarts the
        /// timer.
        /// </summary>
        private void timerMedia_Tick(object sender, System.EventArgs e)
        {
            if (playState == SliderShowForm.MediaPlayState.Running && numberClips > 0)
            {
                double current = 0;
                double duration;
               
                mediaPos.get_CurrentPosition(out current);
                mediaPos.get_Duration(out duration);
                int iduration = (int)duration;
                int icurrent = (int)current;
                if (icurrent >= iduration)
                {
                    this.timerMedia.Enabled = false;
                    if (this.currentClip < numberClips - 1)
                    {
                        this.currentClip++;
                    }
                    else
                    {
                        this.currentClip = 0;
                    }
                    this.PlayClip();
                }
            }
        }

		/// <summary>
		/// Only starts the fade; fadeTimer does all the work of advancing to the next image.
		/// </summary>
		private void mainTimer_Tick(object sender, System.EventArgs e)
		{
			fadeTimer.Enabled = true;
		}

		/// <summary>
		/// Each tick lowers opacity by 0.2 from 1.0 until it is no longer above 0.2, repainting
		/// each time. The final tick resets opacity to 1.0 and advances the indices. The outgoing
		/// bitmap is disposed and the next bitmap, angle and rectangle are promoted to current. The
		/// image after that is then loaded, with CreatePhoto called only when the entry has no
		/// photo yet.
		/// </summary>
		private void fadeTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				if (this.masterTransparency > 0.2)
				{
					this.masterTransparency -= (float) 0.2;
				}
				else {
					fadeTimer.Enabled     = false;
					this.masterTransparency = 1.0F;
					mainTimer.Enabled     = true;

					ImageEntry imageEntry = m_photoDoc.Images[currentIndex];
					// The outgoing entry is flagged so its photo is created again the next time it
					// comes round.
					imageEntry.PhotoCreated = false;
					// Both indices wrap to 0 after the last image. With three images, (current,
					// next) steps (0,1) to (1,2) to (2,0) to (0,1).
					if (currentIndex < m_photoDoc.Images.Count - 1) {
						currentIndex ++;
					}
					else {
						currentIndex = 0;
					}

					if (currentIndex < m_photoDoc.Images.Count - 1)
					{
						nextIndex ++;
					}
					else {
						nextIndex = 0;
					}

					if (currentBitmap != null)
					{
						currentBitmap.Dispose();
					}
					currentBitmap    = nextBitmap;
					nextBitmap       = null;
					curRotation      = nextRotation;
					drwRectangle     = nextRectangle;

					ImageEntry entry1 = m_photoDoc.Images[nextIndex];
					if (!entry1.PhotoCreated)
					{
						entry1.CreatePhoto();
					}
					nextBitmap      = entry1.Photo;
					nextRotation    = entry1.Rotation;
					nextRectangle   = CalculateDisplayRect(nextBitmap, nextRotation);
				}
				this.Invalidate();
			}
			catch(Exception)
			{
			}
		}
	
		/// <summary>
		/// Play and Stop toggle which buttons are enabled. Stop turns off both timers and restores
		/// full opacity, so the repaint shows the current image unfaded even if it stopped
		/// mid-fade.
		/// </summary>
		private void toolBarPlay_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button == this.toolBarButtonFaster)
			{
				IncreaseSpeed();
			}
			else if(e.Button == this.toolBarButtonFullScreen)
			{
				FullScreen(true);
			}
			else if(e.Button == this.toolBarButtonPlay)
			{
				mainTimer.Enabled = true;
				this.masterTransparency = 1.0F;
				toolBarButtonFaster.Enabled = true;
				toolBarButtonPlay.Enabled   = false;
				toolBarButtonSlower.Enabled = true;
				toolBarButtonStop.Enabled   = true;
			}
			else if(e.Button == this.toolBarButtonSlower)
			{
				DecreaseSpeed();
			}
			else if(e.Button == this.toolBarButtonStop)
			{
				mainTimer.Enabled = false;
				fadeTimer.Enabled = false;
				this.masterTransparency = 1.0F;
				toolBarButtonFaster.Enabled = false;
				toolBarButtonPlay.Enabled   = true;
				toolBarButtonSlower.Enabled = false;
				toolBarButtonStop.Enabled   = false;
				Invalidate(true);
			}
		}

		/// <summary>
		/// KeyPreview is set, so these keys reach the form regardless of which control has focus.
		/// Escape only leaves full-screen mode; it does not close the form.
		/// </summary>
		private void SliderShowForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				FullScreen(false);
			}
			else if(e.KeyCode == Keys.Up)
			{
				IncreaseSpeed();
			}
			else if(e.KeyCode == Keys.Down)
			{
				DecreaseSpeed();
			}
		}

		/// <summary>
		/// Keeps both target rectangles matched to the new client size; a null bitmap gives an
		/// empty rectangle.
		/// </summary>
		private void SliderShowForm_SizeChanged(object sender, System.EventArgs e)
		{
			try
			{
		  	 	drwRectangle = CalculateDisplayRect(currentBitmap, curRotation);
                nextRectangle = CalculateDisplayRect(nextBitmap, nextRotation);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Stops the music and releases the graph, and shows the cursor that full-screen mode hid.
		/// Both displayed entries are flagged so their photos are created again, and then both
		/// bitmaps are disposed.
		/// </summary>
		private void SliderShowForm_Closed(object sender, System.EventArgs e)
		{
            this.timerMedia.Enabled = false;

			Cursor.Show();
			this.CloseInterfaces();
			ImageEntry imageEntry = m_photoDoc.Images[currentIndex];
			imageEntry.PhotoCreated = false;
			imageEntry = m_photoDoc.Images[nextIndex];
			imageEntry.PhotoCreated = false;
            if (currentBitmap != null)
            {
                currentBitmap.Dispose();
            }
            if (nextBitmap != null)
            {
                nextBitmap.Dispose();
            }
		}

		/// <summary>
		/// Loads image 0 as current and image 1 as next, creating photos only where needed, then
		/// starts the first music clip if any were given. Without music the polling timer stays
		/// off.
		/// </summary>
		private void SliderShowForm_Load(object sender, System.EventArgs e)
		{
			ImageEntry imageEntry = m_photoDoc.Images[0];
			if (!imageEntry.PhotoCreated)
			{
				imageEntry.CreatePhoto();
			}
			currentBitmap = imageEntry.Photo;
			curRotation   = imageEntry.Rotation;
            drwRectangle = CalculateDisplayRect(currentBitmap, curRotation);

            imageEntry = m_photoDoc.Images[1];
            if (!imageEntry.PhotoCreated)
            {
                imageEntry.CreatePhoto();
            }
            nextBitmap = imageEntry.Photo;
            nextRotation = imageEntry.Rotation;
            nextRectangle = CalculateDisplayRect(nextBitmap, nextRotation);
             
            if (this.FormBorderStyle != FormBorderStyle.None)
            {
                Cursor.Hide();
            }
            this.timerMedia.Enabled = false;

            if (musicClips.Length > 0)
            {
                this.PlayClip();
            }
		}
	}
}
