/*
 * Represents a shape whose outline is a GDI+ path stored as two parallel arrays, point coordinates
 * and point-type bytes, plus a count, with a cached GraphicsPath rebuilt from those arrays after
 * each change. Constructors either join a list of points into line segments and copy out the
 * resulting path data, or take point and type data directly. Move, Resize and Rotate edit the
 * arrays and both gradient point lists in place, then call CreateGraphicsPath, which also resets
 * Position to the path's bounds. Draw fills and then outlines the cached path, picking a brush or
 * pen from FillStyle and LineStyle. Clone and the serialization pair carry the arrays across, and
 * the cached path is rebuilt from them afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BrileTor.GraphicObjects
{
    [Serializable, CLSCompliant(true)]
    public class GraphicPath : GraphicFillableShape
    {
        /// <summary>
        /// Path coordinates in drawing units. Move, Resize and Rotate change them in place, and
        /// every rebuild of m_Path reads them.
        /// </summary>
        private PointF[] pathPoints;
        /// <summary>
        /// One GDI+ point-type byte per point, matched to pathPoints by index. The transforms never
        /// change these bytes, so the path keeps its figure and segment structure through Move,
        /// Resize and Rotate.
        /// </summary>
        private byte[] pathTypes;
        /// <summary>
        /// Number of points in use. Move, Resize and both serialization methods loop up to this
        /// count rather than to an array length. A count of zero makes CreateGraphicsPath build no
        /// path.
        /// </summary>
        private int pathPointsCount = 0;
        /// <summary>
        /// GraphicsPath cannot be serialized, so only the arrays are stored and this cache is
        /// rebuilt from them after deserialization.
        /// </summary>
        [NonSerialized]
        private GraphicsPath m_Path = null;

        /// <summary>
        /// No points are set, so no path is built here.
        /// </summary>
        public GraphicPath()
        {
            m_Caption = "GraphicPath";
            m_IIndex = IMAGE_INDEX.II_PATH;
        }

        public GraphicPath(PointF[] ptArray)
        {
            m_Caption = "GraphicsPath";
            m_IIndex = IMAGE_INDEX.II_PATH;

            // The points are first turned into a temporary line path. CreateGraphicsPath(gp) then
            // copies that path's points and types into the stored arrays.
            GraphicsPath gp = ConstructGraphicsPath(ptArray);
            CreateGraphicsPath(gp);
        }

        public GraphicPath(PointF[] ptArray, float lineWidth)
        {
            m_Caption = "GraphicsPath";
            m_IIndex = IMAGE_INDEX.II_PATH;

            GraphicsPath gp = ConstructGraphicsPath(ptArray);
            // A width of 1 or less leaves the inherited default LineWidth.
            if (lineWidth > 1.0f) LineWidth = lineWidth;
            CreateGraphicsPath(gp);
        }

        public GraphicPath(ArrayList ptArray)
        {
            m_Caption = "GraphicsPath";
            m_IIndex = IMAGE_INDEX.II_PATH;

            // Every entry in the list must be a boxed PointF, because ConstructGraphicsPath casts
            // each one.
            GraphicsPath gp = ConstructGraphicsPath(ptArray);
            CreateGraphicsPath(gp);
        }

        public GraphicPath(ArrayList ptArray, float lineWidth)
        {
            m_Caption = "GraphicsPath";
            m_IIndex = IMAGE_INDEX.II_PATH;

            GraphicsPath gp = ConstructGraphicsPath(ptArray);
            // Same width rule as the PointF[] overload: a width of 1 or less keeps the inherited
            // default.
            if (lineWidth > 1.0f) LineWidth = lineWidth;
            CreateGraphicsPath(gp);
        }

        /// <summary>
        /// The arrays are kept as given, not copied, so later Move, Resize or Rotate calls also
        /// change the caller's arrays.
        /// </summary>
        public GraphicPath(PointF[] ptArray, byte[] type) 
        {
            m_Caption = "GraphicsPath";
            m_IIndex = IMAGE_INDEX.II_PATH;

            pathPoints = ptArray;
            pathTypes = type;
            // The count comes from the point array alone, so the caller must pass a type array of
            // the same length.
            pathPointsCount = ptArray.GetLength(0);

            CreateGraphicsPath();
        }

        /// <summary>
        /// The source path's points and types are read out; the source path itself is not kept.
        /// </summary>
        public GraphicPath(GraphicsPath path)
        {
            m_Caption = "GraphicsPath";
            m_IIndex = IMAGE_INDEX.II_PATH;

            // PathPoints and PathTypes return newly allocated arrays, so later transforms on this
            // shape leave the source path unchanged.
            pathPoints = path.PathPoints;
            pathTypes = path.PathTypes;
            pathPointsCount = path.PointCount;
            // Builds the cached path and sets Position to its bounds.
            CreateGraphicsPath();
        }

        public override void Resize(float deltaX, float deltaY, RESIZE_BORDER enRBorder)
        {
            try 
            {
                PointF ptConst;
                float scaleWidth, scaleHeight;

                // The base class supplies a scale per axis and a point ptConst. The formula below
                // maps ptConst onto itself, so that point stays fixed while everything else
                // stretches away from it or toward it.
                CalcScaleFactors(deltaX,deltaY,enRBorder, out scaleWidth,out scaleHeight,out ptConst);

                for (int i=0; i<pathPointsCount; i++)
                {
                    // Scales each point about the fixed point ptConst. Example: ptConst (10,10),
                    // point (30,20) and scales 2 and 0.5 give (10 + 20*2, 10 + 10*0.5) = (50,15).
                    pathPoints[i].X = ptConst.X + (pathPoints[i].X - ptConst.X) * scaleWidth;
                    pathPoints[i].Y = ptConst.Y + (pathPoints[i].Y - ptConst.Y) * scaleHeight;
                }

                PointF point;
                // Gradient points get the same scaling so fills stay aligned with the resized
                // shape. PointF is a struct, so each unboxed copy must be written back to the list
                // or the change is lost.
                for (int i=0; i<m_LineGradientPointList.Count; i++)
                {
                    point = (PointF)m_LineGradientPointList[i];
                    point.X = ptConst.X + (point.X - ptConst.X) * scaleWidth;
                    point.Y = ptConst.Y + (point.Y - ptConst.Y) * scaleHeight;
                    m_LineGradientPointList[i] = point;
                }

                for (int i=0; i<m_FillGradientPointList.Count; i++)
                {
                    point = (PointF)m_FillGradientPointList[i];
                    point.X = ptConst.X + (point.X - ptConst.X) * scaleWidth;
                    point.Y = ptConst.Y + (point.Y - ptConst.Y) * scaleHeight;
                    m_FillGradientPointList[i] = point;
                }

                // Rebuilds m_Path from the scaled arrays, which also moves Position to the new
                // bounds.
                CreateGraphicsPath();
            }
            catch (Exception e) 
            {
                // The error is only logged. If a cast fails partway through, the path points may
                // already be scaled while some gradient points are not.
                LoggingError("GraphicPath:Resize - " + e.ToString());   
            }
        }

        /// <summary>
        /// Translates every stored point by the same delta. For example, (5,5) moved by (3,-2)
        /// becomes (8,3).
        /// </summary>
        public override void Move(float deltaX, float deltaY)
        {
            try
            {
                // The loop runs up to pathPointsCount, not pathPoints.Length, so any array slots
                // beyond the count stay untouched.
                for (int i=0; i<pathPointsCount; i++)
                {
                    pathPoints[i].X += deltaX;
                    pathPoints[i].Y += deltaY;
                }

                // Same write-back as in Resize, since the unboxed PointF is a copy.
                PointF point;
                for (int i=0; i<m_FillGradientPointList.Count; i++)
                {
                    point = (PointF)m_FillGradientPointList[i];
                    point.X += deltaX;
                    point.Y += deltaY;
                    m_FillGradientPointList[i] = point;
                }

                for (int i=0; i<m_LineGradientPointList.Count; i++)
                {
                    point = (PointF)m_LineGradientPointList[i];
                    point.X += deltaX;
                    point.Y += deltaY;
                    m_LineGradientPointList[i] = point;
                }


                // Rebuilding afterwards keeps m_Path and Position in step with the moved points.
                CreateGraphicsPath();
            }
            catch (Exception ex) 
            {
                LoggingError("GraphicPath:Move - " + ex.ToString());
            }
        }

        /// <summary>
        /// The path points and the gradient points are turned; the matrix transforms the arrays in
        /// place. There is no exception handling here, so errors reach the caller.
        /// </summary>
        public override void Rotate(float angle, PointF center) 
        {
            // RotateAt takes the angle in degrees. With y pointing down, 90 degrees about (0,0)
            // turns (10,0) into (0,10).
            Matrix matrix = new Matrix();
            matrix.RotateAt(angle,center);
            // Unlike m_Rotation, which Draw applies only while drawing, this changes the stored
            // geometry itself.
            matrix.TransformPoints(pathPoints);
            // TransformPoints needs an array, so one single-slot array is reused for each boxed
            // gradient point.
            PointF[] gradPt = new PointF[1];
            for (int i=0; i<m_FillGradientPointList.Count; i++)
            {
                gradPt[0] = (PointF)m_FillGradientPointList[i];
                matrix.TransformPoints(gradPt);
                m_FillGradientPointList[i] = gradPt[0];
            }
            for (int i=0; i<m_LineGradientPointList.Count; i++)
            {
                gradPt[0] = (PointF)m_LineGradientPointList[i];
                matrix.TransformPoints(gradPt);
                m_LineGradientPointList[i] = gradPt[0];
            }
            // Disposing the matrix before the rebuild is fine because it is no longer needed.
            matrix.Dispose();
            // Position becomes the bounds of the rotated points, not of the unrotated shape.
            CreateGraphicsPath();
        }

        /// <summary>
        /// Rebuilds first so the appended figure reflects the current points; a path assigned
        /// through the Path property is replaced here. Passing true joins the first figure to the
        /// last figure already in path.
        /// </summary>
        public override void AddToPath(ref GraphicsPath path) 
        {
            try 
            {
                CreateGraphicsPath();
                // An exception here is only logged, so the caller's path is left without this
                // shape's figure.
                path.AddPath(m_Path,true);
            }
            catch (Exception ex) 
            {
                LoggingError("GraphicPath:AddToPath - " + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds m_Path from the arrays. pathPoints and pathTypes must have the same length, or
        /// the GraphicsPath constructor throws and the error is only logged.
        /// </summary>
        private void CreateGraphicsPath() 
        {
            try 
            {
                // The previous native path is released before m_Path is replaced, so repeated
                // transforms do not pile up GDI+ handles.
                if (m_Path != null) 
                {
                    m_Path.Dispose();
                }
        
                if (pathPointsCount > 0) 
                {
                    // This constructor copies the point data, so later edits to the arrays do not
                    // reach m_Path until the next rebuild.
                    m_Path = new GraphicsPath(pathPoints,pathTypes);
                    // Position is tied to the geometry. For example, points (0,0), (10,5) and
                    // (4,8) give bounds at (0,0) with width 10 and height 8.
                    this.Position = m_Path.GetBounds();
                }
            }
            catch (Exception ex) 
            {
                LoggingError("GraphicPath:CreateGraphicsPath - " + ex.ToString());
            }
        }

        /// <summary>
        /// Takes over the path's point and type data and rebuilds m_Path from it. The path passed
        /// in is not kept.
        /// </summary>
        private void CreateGraphicsPath(GraphicsPath path) 
        {
            // A null path, as returned when ConstructGraphicsPath fails, throws here, because this
            // overload has no handler.
            pathPoints = path.PathPoints;
            pathTypes = path.PathTypes;
            pathPointsCount = path.PointCount;
            CreateGraphicsPath();
        }

        /// <summary>
        /// Joins consecutive points with line segments, so n points give n-1 segments and fewer
        /// than two points give an empty path. A non-PointF entry fails the cast; the error is
        /// logged and null is returned.
        /// </summary>
        private GraphicsPath ConstructGraphicsPath(ArrayList ptArray) 
        {
            try 
            {
                // An empty GraphicsPath is returned when there are fewer than two points, so the
                // stored count becomes zero.
                GraphicsPath path = new GraphicsPath();

                for (int i=1; i<ptArray.Count; i++) 
                {
                    // Point i-1 and point i form one segment. For example, 4 points give segments
                    // 0–1, 1–2 and 2–3.
                    path.AddLine((PointF)ptArray[i-1],(PointF)ptArray[i]);
                }
                return path;
            }
            catch (Exception ex) 
            {
                LoggingError("GraphicPath:ConstructGraphicsPath - " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same as the ArrayList overload, for an array of points.
        /// </summary>
        private GraphicsPath ConstructGraphicsPath(PointF[] ptArray) 
        {
            try 
            {
                GraphicsPath path = new GraphicsPath();

                // GetLength(0) is the array length. A null array throws here, and the handler logs
                // the error and returns null.
                for (int i=1; i<ptArray.GetLength(0); i++) 
                {
                    path.AddLine(ptArray[i-1],ptArray[i]);
                }
                return path;
            }
            catch (Exception ex)  
            {
                LoggingError("GraphicPath:ConstructGraphicsPath2 - " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// The setter replaces m_Path without touching the point arrays, so the next Move, Resize,
        /// Rotate or AddToPath rebuilds m_Path from the arrays.
        /// </summary>
        public GraphicsPath Path 
        {
            get 
            {
                // Null until a path has been built, for example after the default constructor.
                return m_Path;
            }
            set 
            {
                // Any previous m_Path is not disposed here.
                m_Path = value;
            }
        }

        public override void Draw(Graphics g)
        {
            try
            {
                // Builds the path on first draw if needed. With no points, m_Path stays null and
                // the fill or outline call fails into the handler below.
                if (m_Path == null) 
                {
                    CreateGraphicsPath();
                }

                // The container restores the graphics state at EndContainer, so the rotation set
                // below does not carry over to later drawing.
                GraphicsContainer graphicsContainer = g.BeginContainer();
                
                // g.Transform returns a copy, so the rotated matrix must be assigned back to take
                // effect.
                Matrix matrix = g.Transform;
                // The rotation is appended to the current transform, with (X,Y) as the pivot.
                if (m_Rotation != 0) 
                {
                    matrix.RotateAt(m_Rotation,new PointF(X,Y),MatrixOrder.Append);
                    g.Transform = matrix;
                }

                // The fill is drawn before the outline, so the outline paints over the fill's
                // edge.
                switch (this.FillStyle) 
                {
                    case FillStyle.SolidFill:
                    {
                        // Every colour's alpha is scaled by m_alpha, e.g. A of 200 with m_alpha
                        // 0.5 gives 100. m_alpha is expected in 0..1; a product above 255 makes
                        // FromArgb throw, and the draw is abandoned in the catch below.
                        SolidBrush brushSolid = new SolidBrush(System.Drawing.Color.FromArgb((int)(this.FillColor.A*m_alpha),this.FillColor));  
                        g.FillPath(brushSolid,m_Path);
                        brushSolid.Dispose();
                        break;
                    }
                    
                    case FillStyle.HatchFill:
                    {
                        // The hatch foreground and background alphas are each scaled by m_alpha.
                        HatchBrush brushHatch = new HatchBrush(this.FillHatchStyle,System.Drawing.Color.FromArgb((int)(this.FillHatchForegroundColor.A*m_alpha),this.FillHatchForegroundColor),System.Drawing.Color.FromArgb((int)(this.FillHatchBackgroundColor.A*m_alpha),this.FillHatchBackgroundColor));
                        g.FillPath(brushHatch,m_Path);
                        brushHatch.Dispose();
                        break;
                    }

                    case FillStyle.LinearGradientFill:
                    {
                        RectangleF rcTemp;
                        Color color1,color2;
                        LinearGradientBrush brushGradient;

                        // Needs at least two gradient points and two colours; the first two points
                        // define the gradient rectangle.
                        rcTemp = CalculateRectangle((PointF)this.FillGradientPointList[0],(PointF)this.FillGradientPointList[1]);
                        color1 = (Color) this.FillGradientColorList[0];
                        color2 = (Color) this.FillGradientColorList[1];
                        
                        brushGradient = new LinearGradientBrush(rcTemp,System.Drawing.Color.FromArgb((int)(color1.A*m_alpha),color1),System.Drawing.Color.FromArgb((int)(color2.A*m_alpha),color2),FillLinearGradientMode);
                        // WrapMode decides how the gradient repeats outside the rectangle built
                        // from the two points.
                        brushGradient.WrapMode = this.WrapMode;

                        g.FillPath(brushGradient,m_Path);
                        brushGradient.Dispose();

                        break;
                    }

                    case FillStyle.PathGradientFill:
                    {
                        // Elliptical mode ignores the gradient points. The ellipse fits Position,
                        // colour 0 is the centre, and colour 1 is the single surround colour.
                        if (this.FillPathGradientMode == PathGradientMode.ELLIPTICAL) 
                        {
                            GraphicsPath gp = new GraphicsPath();
                            // Position holds the path bounds set by CreateGraphicsPath, so the
                            // ellipse fits the shape's current extent.
                            gp.AddEllipse(this.Position);
                            PathGradientBrush brushPath = new PathGradientBrush(gp);
                            // The brush takes its geometry from gp when it is created, so gp can
                            // be released at once.
                            gp.Dispose();
                            brushPath.CenterColor = (Color) this.FillGradientColorList[0];
                            brushPath.CenterColor = System.Drawing.Color.FromArgb((int)(brushPath.CenterColor.A*m_alpha),brushPath.CenterColor);

                            Color[] colors = new Color[1];
                            colors[0] = (Color) this.FillGradientColorList[1];
                            colors[0] = System.Drawing.Color.FromArgb((int)(colors[0].A*m_alpha),colors[0]);
                            brushPath.SurroundColors = colors;

                            g.FillPath(brushPath,m_Path);
                            brushPath.Dispose();
                        }
                        else 
                        {
                            // Point 0 is the centre and points 1..n are the polygon vertices. When
                            // there is one colour per point, vertex i gets colour i; otherwise
                            // every vertex gets colour 1. Example: 4 points and 4 colours give 3
                            // vertices coloured 1, 2, 3, while 4 points and 2 colours give all 3
                            // vertices colour 1.
                            GraphicsPath gp = new GraphicsPath();
                            int cCount = this.FillGradientColorList.Count - 1;
                            // One slot for each gradient point after the centre point, so n points
                            // give n-1 vertices.
                            Color[] colors = new Color[this.FillGradientPointList.Count - 1];
                            PointF[] points = new PointF[this.FillGradientPointList.Count - 1];
                            
                            // The colour list minus its centre colour must match the point list
                            // minus its centre point. For example, 5 colours with 5 points takes
                            // the per-vertex branch.
                            if (cCount == this.FillGradientPointList.Count - 1) 
                            {
                                for (int i=1; i<this.FillGradientColorList.Count; i++)
                                {
                                    Color color = (Color) this.FillGradientColorList[i];
                                    colors[i-1] = System.Drawing.Color.FromArgb((int)(color.A*m_alpha),color);
                                    points[i-1] = (PointF) this.FillGradientPointList[i];
                                }
                            }
                            else 
                            {
                                for (int i=1; i<this.FillGradientPointList.Count; i++)
                                {
                                    Color color = (Color) this.FillGradientColorList[1];
                                    colors[i-1] = System.Drawing.Color.FromArgb((int)(color.A*m_alpha),color);
                                    points[i-1] = (PointF) this.FillGradientPointList[i];
                                }
                            }

                            // The vertices form the gradient's boundary, while the fill itself is
                            // still clipped to m_Path.
                            gp.AddPolygon(points);
                            PathGradientBrush brushPath = new PathGradientBrush(gp);
                            gp.Dispose();
                            Color _color = (Color) this.FillGradientColorList[0];
                            brushPath.CenterColor =  System.Drawing.Color.FromArgb((int)(_color.A*m_alpha),_color);
                            // The centre point may lie anywhere and does not have to be one of the
                            // vertices.
                            brushPath.CenterPoint = (PointF) this.FillGradientPointList[0];

                            brushPath.SurroundColors = colors;

                            g.FillPath(brushPath,m_Path);
                            brushPath.Dispose();
                        }
                        break;
                    }

                    case FillStyle.TextureFill:
                    {
                        TextureBrush brushTexture;

                        // With partial alpha, the texture is redrawn into a bitmap of the same
                        // size and pixel format through a colour matrix whose Matrix33 scales the
                        // alpha channel.
                        if (m_alpha != 1.0f)
                        {
                            ImageAttributes imageAtt = new ImageAttributes();
                            ColorMatrix cm = new ColorMatrix();
                            // Matrix33 is the alpha-to-alpha entry of the identity colour matrix,
                            // so 0.5 halves each pixel's alpha and leaves its colour unchanged.
                            cm.Matrix33 = m_alpha;
                            imageAtt.SetColorMatrix(cm);

                            // The bitmap matches the texture's size, so the source rectangle below
                            // covers the whole texture at a scale of 1.
                            Bitmap bmap = new Bitmap(FillTexture.Width,FillTexture.Height,FillTexture.PixelFormat);
                            Graphics _bgraph = Graphics.FromImage(bmap);

                            try
                            {
                                Rectangle bdimg = new Rectangle(new Point(0,0),
                                    new Size(bmap.Width,bmap.Height));

                                // Draws the texture into the bitmap through the colour matrix, so
                                // the bitmap holds the faded copy.
                                _bgraph.DrawImage(FillTexture,
                                    bdimg,
                                    0,0,
                                    bmap.Width,bmap.Height,
                                    GraphicsUnit.Pixel,
                                    imageAtt);
                            }
                            finally
                            {
                                if (_bgraph != null)
                                    ((IDisposable)_bgraph).Dispose();
                            }
                            // The brush keeps its own copy of the image, so the bitmap can be
                            // disposed before filling.
                            brushTexture = new TextureBrush(bmap, WrapMode);
                            bmap.Dispose();
                        }
                        else
                        {
                            // At full alpha the texture is used directly, with no intermediate
                            // bitmap.
                            brushTexture = new TextureBrush(FillTexture, WrapMode);
                        }
                        
                        g.FillPath(brushTexture,m_Path);
                        brushTexture.Dispose();
                        break;
                    }

                    // Nothing is filled, so only the outline below appears.
                    case FillStyle.TransparentFill:
                    {
                        break;
                    }

                    default:
                    {
                        // An unlisted fill style also leaves the shape unfilled.
                        break;
                    }
                }


                // The outline is drawn after the fill, using the same dash, cap and join settings
                // in every pen-based case.
                switch (LineStyle) 
                {
                    case LineStyle.SolidLine:
                    {
                        // The pen colour's alpha is scaled by m_alpha in the same way as the fill
                        // colours.
                        System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb((int)(LineColor.A*m_alpha),LineColor),LineWidth);
                        pen.DashStyle = DashStyle;
                        pen.StartCap = StartCap;
                        pen.EndCap = EndCap;
                        pen.LineJoin = LineJoin;
                        g.DrawPath(pen,m_Path);
                        pen.Dispose();
                        break;
                    }

                    case LineStyle.HatchLine:
                    {
                        HatchBrush hatchLine = new HatchBrush(LineHatchStyle,System.Drawing.Color.FromArgb((int)(LineHatchForegroundColor.A*m_alpha),LineHatchForegroundColor),System.Drawing.Color.FromArgb((int)(LineHatchBackgroundColor.A*m_alpha),LineHatchBackgroundColor));
                        // The pen paints with the hatch brush, so the hatch pattern shows only
                        // inside the stroke width.
                        Pen hatchPen = new Pen(hatchLine,LineWidth);
                        hatchPen.DashStyle = DashStyle;
                        hatchPen.StartCap = StartCap;
                        hatchPen.EndCap = EndCap;
                        hatchPen.LineJoin = LineJoin;
                        g.DrawPath(hatchPen,m_Path);
                        hatchLine.Dispose();
                        hatchPen.Dispose();
                        break;
                    }

                    case LineStyle.LinearGradientLine:
                    {
                        // As with the fill, this needs at least two line gradient points and two
                        // colours.
                        Color color1 = (Color) LineGradientColorList[0];
                        Color color2 = (Color) LineGradientColorList[1];
             
                        // Unlike the fill, the outline gradient runs straight between the first
                        // two points and uses no gradient mode.
                        LinearGradientBrush lgBrushLine = new LinearGradientBrush((PointF) LineGradientPointList[0],(PointF) LineGradientPointList[1],System.Drawing.Color.FromArgb((int)(color1.A*m_alpha),color1),System.Drawing.Color.FromArgb((int)(color2.A*m_alpha),color2));
                        Pen pen = new Pen(lgBrushLine,LineWidth);
                        pen.DashStyle = DashStyle;
                        pen.StartCap = StartCap;
                        pen.EndCap = EndCap;
                        pen.LineJoin = LineJoin;
                        g.DrawPath(pen,m_Path);
                        lgBrushLine.Dispose();
                        pen.Dispose();
                        break;
                    }

                    case LineStyle.PathGradientLine:
                    {
                        // Same geometry as the elliptical fill mode, used as a pen brush.
                        if (LinePathGradientMode == PathGradientMode.ELLIPTICAL) 
                        {
                            GraphicsPath gp = new GraphicsPath();
                            // Position is the path bounds, so the ellipse spans the whole shape
                            // and not only its stroke.
                            gp.AddEllipse(this.Position);
                            PathGradientBrush brushPath = new PathGradientBrush(gp);
                            gp.Dispose();
                            brushPath.CenterColor = (Color) LineGradientColorList[0];
                            brushPath.CenterColor = System.Drawing.Color.FromArgb((int)(brushPath.CenterColor.A*m_alpha),brushPath.CenterColor);

                            Color[] colors = new Color[1];
                            colors[0] = (Color) LineGradientColorList[1];
                            colors[0] = System.Drawing.Color.FromArgb((int)(colors[0].A*m_alpha),colors[0]);
                            brushPath.SurroundColors = colors;

                            // The pen strokes the path with the elliptical gradient brush.
                            Pen pen = new Pen(brushPath,LineWidth);
                            g.DrawPath(pen,m_Path);
                            brushPath.Dispose();
                        }
                        else 
                        {
                            // Same centre, vertex and colour pairing as the polygon fill gradient.
                            GraphicsPath gp = new GraphicsPath();
                            int cCount = LineGradientColorList.Count - 1;
                            Color[] colors = new Color[LineGradientPointList.Count - 1];
                            PointF[] points = new PointF[LineGradientPointList.Count - 1];

                            
                            // The same count test as the fill decides whether each vertex gets its
                            // own colour.
                            if (cCount == LineGradientPointList.Count - 1) 
                            {
                                for (int i=1; i<LineGradientPointList.Count; i++)
                                {
                                    Color color = (Color) LineGradientColorList[i];
                                    colors[i-1] = System.Drawing.Color.FromArgb((int)(color.A*m_alpha),color);
                                    points[i-1] = (PointF) LineGradientPointList[i];
                                }
                            }
                            else 
                            {
                                for (int i=1; i<LineGradientPointList.Count; i++)
                                {
                                    colors[i-1] = (Color) LineGradientColorList[1];
                                    points[i-1] = (PointF) LineGradientPointList[i];
                                }
                            }

                            // The polygon built from the line gradient points becomes the brush's
                            // boundary.
                            gp.AddPolygon(points);
                            PathGradientBrush brushPath = new PathGradientBrush(gp);
                            gp.Dispose();
                            brushPath.CenterColor = (Color) LineGradientColorList[0];
                            brushPath.CenterPoint = (PointF) LineGradientPointList[0];
                            brushPath.SurroundColors = colors;

                            // Settings from DashStyle, StartCap, EndCap and LineJoin are not
                            // applied to this pen.
                            Pen pen = new Pen(brushPath,LineWidth);
                            g.DrawPath(pen,m_Path);
                            pen.Dispose();
                            brushPath.Dispose();
                        }
                        break;
                    }

                    case LineStyle.TextureLine:
                    {
                        TextureBrush lineTexture;

                        // Same alpha handling as the texture fill.
                        if (m_alpha != 1.0f)
                        {
                            // Builds the faded texture copy in the same way as the fill branch,
                            // this time from LineTexture.
                            ImageAttributes imageAtt = new ImageAttributes();
                            ColorMatrix cm = new ColorMatrix();
                            cm.Matrix33 = m_alpha;
                            imageAtt.SetColorMatrix(cm);

                            Bitmap bmap = new Bitmap(LineTexture.Width,LineTexture.Height,LineTexture.PixelFormat);
                            Graphics _bgraph = Graphics.FromImage(bmap);

                            try
                            {
                                Rectangle bdimg = new Rectangle(new Point(0,0),
                                    new Size(bmap.Width,bmap.Height));

                                _bgraph.DrawImage(LineTexture,
                                    bdimg,
                                    0,0,
                                    bmap.Width,bmap.Height,
                                    GraphicsUnit.Pixel,
                                    imageAtt);
                            }
                            finally
                            {
                                if (_bgraph != null)
                                    ((IDisposable)_bgraph).Dispose();
                            }
                            lineTexture = new TextureBrush(bmap, WrapMode);
                            bmap.Dispose();
                        }
                        else
                        {
                            // The texture is used directly at full alpha, so no bitmap is created
                            // or disposed.
                            lineTexture = new TextureBrush(LineTexture, WrapMode);
                        }

                        // The texture brush fills the stroke area of the pen.
                        Pen texturePen = new Pen(lineTexture, LineWidth);
                        texturePen.DashStyle = DashStyle;
                        texturePen.StartCap = StartCap;
                        texturePen.EndCap = EndCap;
                        texturePen.LineJoin = LineJoin;
                        g.DrawPath(texturePen, m_Path);
                        lineTexture.Dispose();
                        texturePen.Dispose();
                        break;
                    }

                    // No outline is drawn, so only the fill and the bounding box appear.
                    case LineStyle.NullLine:
                    {
                        break;
                    }

                    default:
                    {
                        break;
                    }
                }

                // Drawn inside the container so the box takes the same rotation as the shape.
                DrawBoundingBox(g);

                // Restores the state saved by BeginContainer, including the transform changed for
                // the rotation.
                g.EndContainer(graphicsContainer);
            }
            catch (Exception e)
            {
                LoggingError("GraphicPath:Draw - " + e.ToString());
            }
        }

        /// <summary>
        /// Builds a new object with the default constructor and copies settings, lists and path
        /// arrays into it, so the copy can be transformed on its own.
        /// </summary>
        public override object Clone()
        {
            try
            {
                GraphicPath gPath;

                gPath = new GraphicPath();    

			    gPath.AutoSize = this.AutoSize;
			    gPath.BoundingBoxColor = this.BoundingBoxColor;
			    gPath.BoundingBoxDashStyle = this.BoundingBoxDashStyle;
			    gPath.BoundingBoxLineWidth = this.BoundingBoxLineWidth;
			    gPath.IsActive = this.IsActive;
			    gPath.IsDirty = this.IsDirty;
			    gPath.IsVisible = this.IsVisible;
			    gPath.LineWidth = this.LineWidth;
			    // This copied Position is replaced at the rebuild below whenever the copy has
			    // points.
			    gPath.Position = this.Position;
			    gPath.Rotation = this.Rotation;

                gPath.m_LineColor = m_LineColor;
                gPath.m_LineFillStyle = m_LineFillStyle;
                gPath.m_LineStyle = m_LineStyle;
                gPath.m_LineHatchStyle = m_LineHatchStyle;
                gPath.m_DashStyle = m_DashStyle;
                gPath.m_StartCap = m_StartCap;
                gPath.m_EndCap = m_EndCap;
                gPath.m_LineJoin = m_LineJoin;
                gPath.m_UseLineBrushAngle = m_UseLineBrushAngle;
                gPath.m_LineBrushAngle = m_LineBrushAngle;
                gPath.m_UseLineInterpolation = m_UseLineInterpolation;
                gPath.m_LineLinearGradientMode = m_LineLinearGradientMode;
                gPath.m_FillColor = m_FillColor;
                gPath.m_FillStyle = m_FillStyle;
                gPath.m_FillHatchStyle = m_FillHatchStyle;
                gPath.m_FillGradientRepeats = m_FillGradientRepeats;
                gPath.m_useFillInterpolation = m_useFillInterpolation;
                gPath.m_useFillBrushAngle = m_useFillBrushAngle;
                gPath.m_FillBrushAngle = m_FillBrushAngle;
                gPath.m_FillPathGradientMode = m_FillPathGradientMode;
                gPath.m_UseLineGradient = m_UseLineGradient;

                // A texture is cloned only when the matching style uses it. Otherwise the copy
                // keeps whatever texture the default constructor gives it.
                if (this.LineStyle == BrileTor.GraphicObjects.LineStyle.TextureLine) 
                {
                    gPath.LineTexture = (Bitmap)this.LineTexture.Clone();
                }
                
                if (this.FillStyle == BrileTor.GraphicObjects.FillStyle.TextureFill) 
                {
                    gPath.FillTexture = (Bitmap)this.FillTexture.Clone();
                }

                // The copy gets new lists holding the same entries. Gradient entries are boxed
                // structs that the transforms replace instead of changing, so the copy's lists
                // move independently of the original's.
                gPath.PointList = new ArrayList();

                for (int i=0; i<this.PointList.Count; i++)
                {
                    gPath.PointList.Add(this.PointList[i]);
                }


                gPath.LineGradientColorList = new ArrayList();
                
                for (int i=0; i<this.LineGradientColorList.Count; i++)
                {
                    gPath.LineGradientColorList.Add(this.LineGradientColorList[i]);
                }

                gPath.LineGradientPointList = new ArrayList();
                
                for (int i=0; i<this.LineGradientPointList.Count; i++)
                {
                    gPath.LineGradientPointList.Add(this.LineGradientPointList[i]);
                }

                gPath.FillGradientColorList = new ArrayList();
                
                for (int i=0; i<this.FillGradientColorList.Count; i++)
                {
                    gPath.FillGradientColorList.Add(this.FillGradientColorList[i]);
                }

                gPath.FillGradientPointList = new ArrayList();
                
                for (int i=0; i<this.FillGradientPointList.Count; i++)
                {
                    gPath.FillGradientPointList.Add(this.FillGradientPointList[i]);
                }

                // The arrays are cloned so that transforming the copy does not also change the
                // original. A shape with no points keeps null arrays.
                if (this.pathPoints != null)
                {
                    gPath.pathPoints = (PointF[])this.pathPoints.Clone();
                    gPath.pathTypes = (byte[])this.pathTypes.Clone();
                }
                gPath.pathPointsCount = this.pathPointsCount;
                // Builds the copy's own native path and sets its Position from the copied points.
                gPath.CreateGraphicsPath();

                return gPath;
            }
            catch (Exception ex)
            {
                LoggingError("GraphicPath:Clone - " + ex.ToString());
                // Callers receive null when copying fails and must check for it.
                return null;
            }

        }

        /// <summary>
        /// Releases the cached path before the base class cleans up.
        /// </summary>
        public override void Dispose()  
        {
            // Suppresses finalization before the cleanup below.
            System.GC.SuppressFinalize(this);

            if (m_Path != null) 
            {
                // The reference is not cleared, so m_Path must not be used after Dispose.
                m_Path.Dispose();
            }
            base.Dispose();
        }

        public override string ToString()
        {
            return "GraphicPath";
        }

        #region Serialization Methods

        /// <summary>
        /// Reads the count first, then one key per index; the key names must match GetObjectData.
        /// m_Path is not serialized and is rebuilt at the end.
        /// </summary>
        public GraphicPath(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext ctxt) 
            : base(info,ctxt)
        {
            // The count is read first because it sizes both arrays before the per-index keys are
            // read.
            pathPointsCount = (int) info.GetValue("pathPointsCount",typeof(int));
            pathPoints = new PointF[pathPointsCount];
            pathTypes = new byte[pathPointsCount];
            for (int i=0; i<pathPointsCount; i++) 
            {
                // Reads one point and one type byte per index. For example, a count of 2 reads
                // pathPoints0, pathTypes0, pathPoints1 and pathTypes1.
                pathPoints[i] = (PointF) info.GetValue("pathPoints"+i,typeof(PointF));
                pathTypes[i] = (byte) info.GetValue("pathTypes"+i,typeof(byte));
            }
            // Rebuilds the non-serialized path and sets Position from the restored points.
            CreateGraphicsPath();
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext ctxt) 
        {
            // The base class stores its own state first. The keys written below must not clash
            // with its keys.
            base.GetObjectData(info,ctxt);

            // The count is written before the points because the reader allocates its arrays from
            // it. Keys are numbered per point, e.g. 3 points give pathPoints0..pathPoints2 and
            // pathTypes0..pathTypes2.
            info.AddValue("pathPointsCount",pathPointsCount);

            for (int i=0; i<pathPointsCount; i++) 
            {
                // Each PointF and type byte is stored as a separate entry under a key that
                // includes its index.
                info.AddValue("pathPoints"+i,pathPoints[i]);
                info.AddValue("pathTypes"+i,pathTypes[i]);
            }
        }
        #endregion
    }
}
