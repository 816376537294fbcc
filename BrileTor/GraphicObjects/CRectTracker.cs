/*
 * Draws selection feedback around a rectangle and maps a pointer position to a resize handle and
 * cursor, with the behaviour chosen by MOUSE_MODE. Drawing goes either straight onto a caller's
 * Graphics or onto a Bitmap through a caller-supplied Matrix, optionally rotated by an angle about
 * m_CenterPoint. The handle rectangles, m_Center and m_CenterPoint are shared fields, and every
 * path that reads them first calls InitTrackerRects on the same rectangle. A selected object gets
 * a plain outline, move mode eight filled handles, and rotate mode four corner handles plus a
 * centre circle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.GraphicObjects
{
	[Serializable]
	public partial class CRectTracker
	{
		/// <summary>
		/// Handle rectangles at the corners and edge midpoints of the selection, painted and
		/// hit-tested below; they hold whatever the last InitTrackerRects call left in them.
		/// </summary>
		private Rectangle	m_TopLeft;
		private Rectangle	m_TopCenter;
		private Rectangle	m_TopRight;
		private Rectangle	m_CenterLeft;
		private Rectangle	m_CenterRight;
		private Rectangle	m_BottomLeft;
		private Rectangle	m_BottomCenter;
		private Rectangle	m_BottomRight;
		/// <summary>
		/// m_Center bounds the circle drawn in rotate mode; m_CenterPoint is the pivot passed to
		/// RotateAt when drawing onto a bitmap.
		/// </summary>
		private Rectangle	m_Center;
		private Point		m_CenterPoint;

		private int			m_nOffset;

		/// <summary>
		/// Colour used for the focus frame, the outline, the handle brush and the rotate pens.
		/// </summary>
		private Color		m_TackerColor;

		/// <summary>
		/// Draws onto an existing Graphics without touching its transform; an empty rc draws
		/// nothing. The ghost frame goes first so the handles paint over it.
		/// </summary>
		public void DrawSelectionMarker(Graphics g, Rectangle rc, MOUSE_MODE mode)
		{
			if(rc.IsEmpty)
				return;
			DrawSelectionGhostRect(g, rc);
			DrawSelectionTrackers(g, rc, mode);
		}

		private void DrawSelectionGhostRect( Graphics g, Rectangle rc)
		{
			// Draws a dotted focus-style frame with the tracker colour as foreground and a
			// transparent background.
			ControlPaint.DrawFocusRectangle(g, rc, m_TackerColor, Color.Transparent);
		}

		/// <summary>
		/// Bitmap variant: InitTrackerRects must run here, before both helpers, because the bitmap
		/// DrawSelectionTrackers reads the handle fields without setting them and the rotate ghost
		/// frame needs m_CenterPoint.
		/// </summary>
		public void DrawSelectionMarker(Rectangle rc, Bitmap bm,
			System.Drawing.Drawing2D.Matrix matrix, MOUSE_MODE mode, float angle)
		{
			if(rc.IsEmpty)
				return;
			InitTrackerRects(rc);			
			DrawSelectionGhostRect(rc, bm, matrix, mode, angle);
			DrawSelectionTrackers( rc, bm, matrix, mode, angle);
		}

		private void DrawSelectionGhostRect(Rectangle rc, Bitmap bm,
			System.Drawing.Drawing2D.Matrix matrix, MOUSE_MODE mode, float angle)
		{
			// A fresh Graphics is created on bm and disposed at the end, so matrix applies only to
			// this drawing.
			Graphics g = Graphics.FromImage(bm);
			g.Transform = matrix;
			if (mode == MOUSE_MODE.MM_OBJ_ROTATE)
			{
				System.Drawing.Drawing2D.GraphicsContainer gc= g.BeginContainer();
				System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
				m.RotateAt(angle,m_CenterPoint);
				// Append puts the rotation after matrix, so rc is first mapped by matrix and then
				// turned by angle degrees about m_CenterPoint; with angle 90 a point to the right
				// of the pivot ends up below it, since y grows downward.
				g.MultiplyTransform(m, System.Drawing.Drawing2D.MatrixOrder.Append);
				ControlPaint.DrawFocusRectangle( g, rc, m_TackerColor, Color.Transparent);
				// EndContainer restores the transform saved by BeginContainer.
				g.EndContainer(gc);
			}
			else
				ControlPaint.DrawFocusRectangle( g, rc, m_TackerColor, Color.Transparent);
			g.Dispose();
		}

		/// <summary>
		/// Graphics overload: the move and rotate cases call InitTrackerRects themselves, while the
		/// selected case needs only rc.
		/// </summary>
		private void DrawSelectionTrackers( Graphics g, Rectangle rc, MOUSE_MODE mode)
		{
			Brush TrabBrush = new SolidBrush(m_TackerColor);
			
			switch (mode)
			{
				case MOUSE_MODE.MM_OBJ_SELECTED:
					Pen pen1 = new Pen(m_TackerColor, 1.0f);
					g.DrawRectangle( pen1, rc);
					pen1.Dispose();
					break;
				case MOUSE_MODE.MM_OBJ_MOVE:
					InitTrackerRects(rc);
					g.FillRectangle(TrabBrush, m_TopLeft);
					g.FillRectangle(TrabBrush, m_TopCenter);
					g.FillRectangle(TrabBrush, m_TopRight);
					g.FillRectangle(TrabBrush, m_CenterLeft);
					g.FillRectangle(TrabBrush, m_CenterRight);
					g.FillRectangle(TrabBrush, m_BottomLeft);
					g.FillRectangle(TrabBrush, m_BottomCenter);
					g.FillRectangle(TrabBrush, m_BottomRight);
					break;
				case MOUSE_MODE.MM_OBJ_ROTATE:
					InitTrackerRects(rc);
					g.FillRectangle(TrabBrush, m_TopLeft);
					g.FillRectangle(TrabBrush, m_TopRight);
					g.FillRectangle(TrabBrush, m_BottomLeft);
					g.FillRectangle(TrabBrush, m_BottomRight);
					// Rotate mode shows only the four corner handles plus a 2-pixel circle in
					// m_Center, crossed by both diagonals of its box.
					Pen pen3 = new Pen(m_TackerColor, 2.0f);
					g.DrawEllipse( pen3, m_Center);
					// First diagonal runs from top-left to bottom-right of m_Center, the next from
					// bottom-left to top-right.
					g.DrawLine( pen3, (float)m_Center.X, (float)m_Center.Y,
						(float)(m_Center.X + m_Center.Width), (float)(m_Center.Y + m_Center.Height));
					g.DrawLine( pen3, (float)m_Center.X, (float)(m_Center.Y + m_Center.Height),
						(float)(m_Center.X + m_Center.Width), (float)m_Center.Y);
					pen3.Dispose();
					break;			
				default:
					break;
			}

			TrabBrush.Dispose();

		}

			
		/// <summary>
		/// Reads handle fields prepared by its caller and never calls InitTrackerRects itself.
		/// </summary>
		private void DrawSelectionTrackers(Rectangle rc, Bitmap bm,
			System.Drawing.Drawing2D.Matrix matrix, MOUSE_MODE mode, float angle)
		{
			Brush TrabBrush = new SolidBrush(m_TackerColor);

			Graphics g = Graphics.FromImage(bm);
			g.Transform = matrix;

			switch (mode)
			{
				case MOUSE_MODE.MM_OBJ_SELECTED:
					Pen pen1 = new Pen(m_TackerColor, 1.0f);
					g.DrawRectangle( pen1, rc);
					pen1.Dispose();
					break;
				case MOUSE_MODE.MM_OBJ_MOVE:
					g.FillRectangle(TrabBrush, m_TopLeft);
					g.FillRectangle(TrabBrush, m_TopCenter);
					g.FillRectangle(TrabBrush, m_TopRight);
					g.FillRectangle(TrabBrush, m_CenterLeft);
					g.FillRectangle(TrabBrush, m_CenterRight);
					g.FillRectangle(TrabBrush, m_BottomLeft);
					g.FillRectangle(TrabBrush, m_BottomCenter);
					g.FillRectangle(TrabBrush, m_BottomRight);
					break;
				case MOUSE_MODE.MM_OBJ_ROTATE:
					// Handles and circle are turned about m_CenterPoint like the ghost frame;
					// unlike the Graphics overload, no cross is drawn inside the circle.
					System.Drawing.Drawing2D.GraphicsContainer gc= g.BeginContainer();
					System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
					m.RotateAt(angle,m_CenterPoint);
					g.MultiplyTransform(m, System.Drawing.Drawing2D.MatrixOrder.Append);
					g.FillRectangle(TrabBrush, m_TopLeft);
					g.FillRectangle(TrabBrush, m_TopRight);
					g.FillRectangle(TrabBrush, m_BottomLeft);
					g.FillRectangle(TrabBrush, m_BottomRight);
					Pen pen3 = new Pen(m_TackerColor, 2.0f);
					g.DrawEllipse( pen3, m_Center);
					pen3.Dispose();
					g.EndContainer(gc);
					break;
				default:
					break;
			}

			TrabBrush.Dispose();
			g.Dispose();
		}



		/// <summary>
		/// Returns the cursor for pt over rc and writes the matching RESIZE_BORDER, cast to int,
		/// into enResult. Selected mode, and any mode other than move or rotate, gives Default with
		/// RB_NONE.
		/// </summary>
		public Cursor CursorCheck(Rectangle rc, Point pt, ref int enResult, MOUSE_MODE mode)
		{
			if(mode == MOUSE_MODE.MM_OBJ_SELECTED)
			{
				enResult = (int)RESIZE_BORDER.RB_NONE;
				return Cursors.Default;
			}
			else if(mode == MOUSE_MODE.MM_OBJ_MOVE)
			{
				InitTrackerRects(rc);

				// Edge midpoints are tested before corners and the body last, so where handles
				// overlap on a small rc the first match wins; a point inside both m_TopCenter and
				// m_TopLeft reports RB_TOPCENTER.
				if(m_TopCenter.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPCENTER;
					return Cursors.SizeNS;
				}
				else if(m_CenterRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_RIGHTCENTER;
					return Cursors.SizeWE;
				}
				else if(m_BottomCenter.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMCENTER;
					return Cursors.SizeNS;
				}
				else if(m_CenterLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_LEFTCENTER;
					return Cursors.SizeWE;
				}
				else if(m_TopLeft.Contains(pt))
				{
					// Diagonal cursors pair opposite corners: top-left and bottom-right use NWSE,
					// top-right and bottom-left use NESW.
					enResult = (int)RESIZE_BORDER.RB_TOPLEFT;
					return Cursors.SizeNWSE;
				}
				else if(m_TopRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPRIGHT;
					return Cursors.SizeNESW;
				}
				else if(m_BottomLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMLEFT;
					return Cursors.SizeNESW;
				}
				else if(m_BottomRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMRIGHT;
					return Cursors.SizeNWSE;
				}
				else if(rc.Contains(pt))
				{
					// Inside rc but on no handle means a move: SizeAll with RB_NONE.
					enResult = (int)RESIZE_BORDER.RB_NONE;
					return Cursors.SizeAll;
				}
			}
			else if(mode == MOUSE_MODE.MM_OBJ_ROTATE)
			{
				// Only the four corners respond in rotate mode; each gives the Hand cursor and its
				// corner code, and anything else gives RB_NONE.
				InitTrackerRects(rc);

				if(m_TopLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPLEFT;
					return Cursors.Hand;
				}
				else if(m_TopRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPRIGHT;
					return Cursors.Hand;
				}
				else if(m_BottomLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMLEFT;
					return Cursors.Hand;
				}
				else if(m_BottomRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMRIGHT;
					return Cursors.Hand;
				}
				else
				{
					enResult = (int)RESIZE_BORDER.RB_NONE;
					return Cursors.Default;
				}
			}
			else
			{
				enResult = (int)RESIZE_BORDER.RB_NONE;
				return Cursors.Default;
			}
			// Reached only in move mode when pt lies outside rc and every handle; enResult then
			// keeps the value the caller passed in.
			return Cursors.Default;
		}

		/// <summary>
		/// Matches the overload above, except that with bKeepAspectRatio set the four edge-midpoint
		/// handles act like the body, returning SizeAll and RB_NONE, so only corners can resize.
		/// </summary>
		public Cursor CursorCheck(Rectangle rc, Point pt, ref int enResult, MOUSE_MODE mode, bool bKeepAspectRatio)
		{
			if(mode == MOUSE_MODE.MM_OBJ_SELECTED)
			{
				enResult = (int)RESIZE_BORDER.RB_NONE;
				return Cursors.Default;
			}
			else if(mode == MOUSE_MODE.MM_OBJ_MOVE)
			{
				InitTrackerRects(rc);

				if(m_TopCenter.Contains(pt))
				{
					if (bKeepAspectRatio)
					{
						enResult = (int)RESIZE_BORDER.RB_NONE;
						return Cursors.SizeAll;
					}
					else
					{
						enResult = (int)RESIZE_BORDER.RB_TOPCENTER;
						return Cursors.SizeNS;
					}
				}
				else if(m_CenterRight.Contains(pt))
				{
					if (bKeepAspectRatio)
					{
						enResult = (int)RESIZE_BORDER.RB_NONE;
						return Cursors.SizeAll;
					}
					else
					{
						enResult = (int)RESIZE_BORDER.RB_RIGHTCENTER;
						return Cursors.SizeWE;
					}
				}
				else if(m_BottomCenter.Contains(pt))
				{
					if (bKeepAspectRatio)
					{
						enResult = (int)RESIZE_BORDER.RB_NONE;
						return Cursors.SizeAll;
					}
					else
					{
						enResult = (int)RESIZE_BORDER.RB_BOTTOMCENTER;
						return Cursors.SizeNS;
					}
				}
				else if(m_CenterLeft.Contains(pt))
				{
					if (bKeepAspectRatio)
					{
						enResult = (int)RESIZE_BORDER.RB_NONE;
						return Cursors.SizeAll;
					}
					else
					{
						enResult = (int)RESIZE_BORDER.RB_LEFTCENTER;
						return Cursors.SizeWE;
					}
				}
				else if(m_TopLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPLEFT;
					return Cursors.SizeNWSE;
				}
				else if(m_TopRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPRIGHT;
					return Cursors.SizeNESW;
				}
				else if(m_BottomLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMLEFT;
					return Cursors.SizeNESW;
				}
				else if(m_BottomRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMRIGHT;
					return Cursors.SizeNWSE;
				}
				else if(rc.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_NONE;
					return Cursors.SizeAll;
				}
			}
			else if(mode == MOUSE_MODE.MM_OBJ_ROTATE)
			{
				InitTrackerRects(rc);

				if(m_TopLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPLEFT;
					return Cursors.Hand;
				}
				else if(m_TopRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_TOPRIGHT;
					return Cursors.Hand;
				}
				else if(m_BottomLeft.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMLEFT;
					return Cursors.Hand;
				}
				else if(m_BottomRight.Contains(pt))
				{
					enResult = (int)RESIZE_BORDER.RB_BOTTOMRIGHT;
					return Cursors.Hand;
				}
				else
				{
					enResult = (int)RESIZE_BORDER.RB_NONE;
					return Cursors.Default;
				}
			}
			else
			{
				enResult = (int)RESIZE_BORDER.RB_NONE;
				return Cursors.Default;
			}
			// As in the first overload, move mode with pt outside everything leaves enResult
			// untouched.
			return Cursors.Default;
		}
	}
}
