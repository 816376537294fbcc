/*
 * Shows a list of text lines and images that scroll upward inside a black panel drawn within
 * margins of the control. Each timer tick rebuilds an off-screen bitmap, shifting every item's
 * offset up by ScrollingStep and drawing the visible ones, then copies it onto the control; Paint
 * copies the same bitmap again. The bitmap is recreated at the control size minus both margins on
 * load, resize and margin changes. Showing the control starts the timer, hiding stops it, and a
 * click toggles it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.ScrollingAbout
{
	public partial class ScrollingAboutControl: UserControl
    {
		private bool _IsScrolling = false;
		private int _ScrollingTime = 100;
		private int _LineSpacing = 20;
		private int _ScrollingStep = 1;
		private int m_XMargin = 30;
		private int m_YMargin = 20;
		private int _Yoffset = 0;

		private clsDisplayList m_DisplayObject = new clsDisplayList();
		private Bitmap m_TempDrawing = new Bitmap(15, 15);

		public ScrollingAboutControl()
        {
			InitializeComponent();
		}

		public bool IsScrolling
        {
			get
            {
				return _IsScrolling;
			}
		}

		public int ScrollingTime
        {
			get
            {
				return _ScrollingTime;
			}
			set
            {
				_ScrollingTime = value;
				// Intervals outside 20 to 2000 milliseconds fall back to 100; the timer is stopped
				// while the interval changes and then put back in its earlier running state.
				if (_ScrollingTime > 2000 || _ScrollingTime < 20)
                {
					_ScrollingTime = 100;
				}
				bool TimerRunning = tmeScrolling.Enabled;
				tmeScrolling.Enabled = false;
				tmeScrolling.Interval = _ScrollingTime;
				tmeScrolling.Enabled = TimerRunning;
			}
		}

		public int ScrollingStep
        {
			get
            {
				return _ScrollingStep;
			}
			set
            {
				_ScrollingStep = value;
				// Steps outside 0 to 100 fall back to 1; a step of 0 leaves every item where it is
				// on each tick.
				if (_ScrollingStep > 100 || _ScrollingStep < 0)
                {
					_ScrollingStep = 1;
				}
			}
		}

		public int XMargin
        {
			get
            {
				return m_XMargin;
			}
			set
            {
				m_XMargin = value;
				// Margins below 10 or above half the control width fall back to 10, and the buffer
				// is then rebuilt for the new inner size.
				if (m_XMargin > Width / 2 || m_XMargin < 10)
                {
					m_XMargin = 10;
				}
				this.DimensionCaculate();
			}
		}

		public int YMargin
        {
			get
            {
				return m_YMargin;
			}
			set
            {
				m_YMargin = value;
				if (m_YMargin > Height / 2 || m_YMargin < 10)
                {
					m_YMargin = 10;
				}
				this.DimensionCaculate();
			}
		}

		public int LineSpacing
        {
			get
            {
				return _LineSpacing;
			}
			set
            {
				_LineSpacing = value;
				if (_LineSpacing < 0)
                {
					_LineSpacing = 0;
				}
				// Spacing is held between 0 and half the control height; it affects items added
				// later and the gap used when an item wraps, not positions already set.
				if (_LineSpacing > Height / 2)
                {
					_LineSpacing = Height / 2;
				}
			}
		}

		public int Yoffset
        {
			get
            {
				return _Yoffset;
			}
			set
            {
				_Yoffset = value;
				if (_Yoffset < 0)
                {
					_Yoffset = 0;
				}
				// After clamping the start to the buffer height, every item is restacked from it,
				// e.g. start 10 with heights 16 and 100 and spacing 20 gives offsets 10 and 46.
				if (_Yoffset > m_TempDrawing.Height)
                {
					_Yoffset = m_TempDrawing.Height;
				}
				var TmpYPos = _Yoffset;
				var Item = 0;
				int loopTo = m_DisplayObject.Count - 1;
				for (Item = 0; Item <= loopTo; Item++)
                {
					m_DisplayObject[Item].DisplayYOffset = TmpYPos;
					TmpYPos = TmpYPos + m_DisplayObject[Item].DisplayHeight + _LineSpacing;
				}
			}
		}

		public clsDisplayList DisplayItems
        {
			get
            {
				return this.m_DisplayObject;
			}
			set
            {
				this.m_DisplayObject = value;
			}
		}

		public void InitScrollingView()
        {
			this.DimensionCaculate();
		}

		public void StartScrolling()
        {
			tmeScrolling.Enabled = true;
			_IsScrolling = true;
		}

		public void StopScrolling()
        {
			tmeScrolling.Enabled = false;
			_IsScrolling = false;
		}

		public void ResetDisplayList()
        {
			this.m_DisplayObject.Clear();
			this.BuildScrollingBitMap();
		}

		public void AddDisplayText(string text, Font font, Brush textColor)
        {
			this.m_DisplayObject.Add(new clsDisplayObject(text, font, textColor), _LineSpacing);
			// Rebuilding here shows the new item at once, but like a tick it also moves every item
			// up by one ScrollingStep.
			this.BuildScrollingBitMap();
		}

		public void AddDisplayText(string text, string fontName, int fontSize, FontStyle fontStyle, Brush textColor)
        {
			this.m_DisplayObject.Add(new clsDisplayObject(text, fontName, fontSize, fontStyle, textColor), _LineSpacing);
			this.BuildScrollingBitMap();
		}

		public void AddDisplayBitmap(string fileName, int bmpHeight, int bmpWidth)
        {
			this.m_DisplayObject.Add(new clsDisplayObject(fileName, bmpWidth, bmpHeight), _LineSpacing);
			this.BuildScrollingBitMap();
		}

		private void DimensionCaculate()
        {
			var bEnable = tmeScrolling.Enabled;
			tmeScrolling.Enabled = false;
			// The start offset returns to 0 but item offsets are kept, and the new buffer is not
			// drawn into until the next rebuild.
			_Yoffset = 0;
			if ((m_TempDrawing != null))
            {
				m_TempDrawing.Dispose();
			}
			// A margin larger than half the width or height would give a zero or negative size, so
			// each dimension is kept at least one pixel.
			m_TempDrawing = new Bitmap(Math.Max(1, Width - 2 * m_XMargin), Math.Max(1, Height - 2 * m_YMargin), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			tmeScrolling.Enabled = bEnable;
		}

		private void ctlScrollAbout_Load(object sender, EventArgs e)
        {
			DimensionCaculate();
		}

		private void BuildScrollingBitMap()
        {
			var g = Graphics.FromImage(m_TempDrawing);
			g.Clear(Color.Black);
			int Yoffset = 0;
			int Item = 0;
			int loopTo = m_DisplayObject.Count - 1;
			for (Item = 0; Item <= loopTo; Item++)
            {
				// Each item moves up one step and is drawn only while part of it lies inside the
				// buffer, e.g. with height 16 it is last drawn at offset -15.
				Yoffset = m_DisplayObject[Item].DisplayYOffset - _ScrollingStep;
				if (Yoffset > 0 - m_DisplayObject[Item].DisplayHeight)
                {
					if (Yoffset < m_TempDrawing.Height)
                    {
						if (m_DisplayObject[Item].IsBitmap)
                        {
							g.DrawImage(m_DisplayObject[Item].DisplayBitmap, 0, Yoffset, m_DisplayObject[Item].DisplayBitmap.Width, m_DisplayObject[Item].DisplayBitmap.Height);
						}
						else
                        {
							g.DrawString(m_DisplayObject[Item].Text, m_DisplayObject[Item].DisplayFont, m_DisplayObject[Item].TextColor, 0f, Yoffset);
						}
					}
					m_DisplayObject[Item].DisplayYOffset = Yoffset;
				}
				else
                {
					// An item fully off the top wraps below: the first goes one buffer height plus
					// spacing below the last item's offset from the previous tick, any other right
					// below its predecessor, already updated this pass.
					if (Item == 0)
                    {
						m_DisplayObject[Item].DisplayYOffset = m_DisplayObject[m_DisplayObject.Count - 1].DisplayYOffset + m_TempDrawing.Height + _LineSpacing;
					}
					else
                    {
						m_DisplayObject[Item].DisplayYOffset = m_DisplayObject[Item - 1].DisplayYOffset + m_DisplayObject[Item - 1].DisplayHeight + _LineSpacing;
					}
				}
			}
			g.Dispose();
		}

		private void tmeScrolling_Tick(object sender, EventArgs e)
        {
			this.BuildScrollingBitMap();
			this.Draw_ScrollingBitMap();
		}

		private void Draw_ScrollingBitMap()
        {
			// Drawing straight onto the control between paints makes each tick visible at once,
			// while Paint copies the same buffer when the control is redrawn.
			using (var g = this.CreateGraphics())
            {
				g.DrawImage(m_TempDrawing, m_XMargin, m_YMargin, m_TempDrawing.Width, m_TempDrawing.Height);
			}
		}

		private void ctlScrollAbout_Paint(object sender, PaintEventArgs e)
        {
			// The graphics object supplied by the paint event belongs to the framework and is not disposed here.
			e.Graphics.DrawImage(m_TempDrawing, m_XMargin, m_YMargin, m_TempDrawing.Width, m_TempDrawing.Height);
		}

		private void ctlScrollAbout_SizeChanged(object sender, EventArgs e)
        {
			DimensionCaculate();
		}

		private void ctlScrollAbout_VisibleChanged(object sender, EventArgs e)
        {
			if ((this.Visible))
            {
				this.StartScrolling();
			}
			else
            {
				this.StopScrolling();
			}
		}

		private void ctlScrollAbout_Click(object sender, EventArgs e)
        {
			if (this._IsScrolling)
            {
				this.StopScrolling();
			}
			else
            {
				this.StartScrolling();
			}
		}
	}
}
