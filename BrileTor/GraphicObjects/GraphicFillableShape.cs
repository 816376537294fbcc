/*
 * Holds the fill settings shared by shapes whose interior can be painted, on top of the line
 * settings from GraphicShape. Each setting is exposed as a property with Category and Description
 * attributes for property grids, and most of these properties lock on the instance. The
 * serialization pair writes and reads the settings under fixed keys. The two gradient lists are
 * flattened into a count plus indexed entries. Older streams that lack the later keys are
 * tolerated.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Summary description for GraphicFillableShape.
	/// </summary>
	[CLSCompliant(true),Serializable]
	public abstract class GraphicFillableShape :	GraphicShape
	{
		#region 公共属性
		//fill attributes
		protected Color m_FillColor=Color.White;
		/// <summary>
		/// Angles, interpolation, blend positions, path and linear modes, texture and wrap mode
		/// keep these defaults when read from a file saved before they were written.
		/// </summary>
		protected FillStyle m_FillStyle=FillStyle.SolidFill;
		protected HatchStyle m_FillHatchStyle=HatchStyle.BackwardDiagonal;
		/// <summary>
		/// Colors for gradient fills. They are saved as one key per entry, so every entry must be a
		/// Color when the shape is saved.
		/// </summary>
		protected ArrayList m_FillGradientColorList = new ArrayList();
		/// <summary>
		/// Gradient points. Like the colors, every entry must be a PointF when the shape is saved.
		/// </summary>
		protected ArrayList m_FillGradientPointList = new ArrayList();
		/// <summary>
		/// Saved as one ArrayList value, unlike the two lists above, which are split into indexed
		/// keys.
		/// </summary>
		protected ArrayList m_FillBlendPositions = new ArrayList();
		//填充画刷颜色渐变重复次数，
		protected int m_FillGradientRepeats = 0;
		//使用颜色插补?
		protected bool m_useFillInterpolation=false;
		//使用画刷角度?
		protected bool m_useFillBrushAngle=false;
		//画刷角度
		protected float m_FillBrushAngle=0;
		protected PathGradientMode m_FillPathGradientMode = PathGradientMode.NORMAL;
		//使用画刷渐变色?
		protected bool m_UseLineGradient = false;
		/// <summary>
		/// Private, like the texture and wrap mode below, so subclasses reach these three only
		/// through their properties.
		/// </summary>
		private LinearGradientMode	m_FillLinearGradientMode = LinearGradientMode.Horizontal;
		//画刷颜色
		protected Color m_FillHatchForegroundColor = Color.Black;
		//画刷背景颜色
		protected Color m_FillHatchBackgroundColor = Color.White;
		//画布位图
		private Bitmap	m_FillTexture = null;
		//填充包裹
		private WrapMode m_WrapMode = WrapMode.Tile;
		#endregion

		public GraphicFillableShape()
		{
		}

		public override void Dispose()
		{
			GC.SuppressFinalize(this);
			base.Dispose ();
		}

		#region Fill Property
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Linear Gradient Fill Colors")]
		public ArrayList FillGradientColorList
		{
			// Returns the live list, not a copy, so callers that add entries change this shape's
			// gradient directly. The lock only covers reading the reference.
			get
			{
				//lock this instance
				lock(this)
				{
					return m_FillGradientColorList;
				}

			}
			// Replaces the reference. GetObjectData reads Count on this list, so it must not be
			// null when the shape is saved.
			set
			{
				//lock this instance
				lock(this)
				{
					m_FillGradientColorList = value;
				}
			}
		}

		/// <summary>
		/// A live list like FillGradientColorList. Its entries must be PointF for saving to
		/// succeed.
		/// </summary>
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Linear Gradient Points")]
		public ArrayList FillGradientPointList
		{
			get
			{

				lock(this)
				{
					return m_FillGradientPointList;
				}
			}
			set
			{
				lock(this)
				{
					m_FillGradientPointList = value;
				}

			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Do we use Graphic Object Linear Gradient Interpolation Positions")]
		public bool UseFillInterpolation
		{
			get
			{

				lock(this)
				{
					return m_useFillInterpolation;
				}
			}
			set
			{
				lock(this)
				{
					m_useFillInterpolation = value;
				}
			}
		}
		/// <summary>
		/// Saved and loaded as a whole list. On load it is one of the optional keys, so older
		/// streams keep the empty default.
		/// </summary>
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Linear Gradient Interpolation Positions")]
		public ArrayList FillBlendPositions
		{
			get
			{

				lock(this)
				{
					return m_FillBlendPositions;
				}
			}
			set
			{
				lock(this)
				{
					m_FillBlendPositions = value;
				}

			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Linear Gradient Angle")]
		public float FillBrushAngle
		{
			get
			{

				lock(this)
				{
					return m_FillBrushAngle;
				}
			}
			set
			{
				//lock this instance
				lock(this)
				{
					m_FillBrushAngle = value;
				}

			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Use Graphic Object Linear Gradient Angle?")]
		public bool UseFillBrushAngle
		{
			get
			{

				lock(this)
				{
					return m_useFillBrushAngle;
				}
			}
			set
			{
				lock(this)
				{
					m_useFillBrushAngle = value;
				}
			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Fill Path Gradient Fill Mode: Elliptical or Normal")]
		public PathGradientMode FillPathGradientMode
		{
			get
			{

				lock(this)
				{
					return m_FillPathGradientMode;
				}
			}
			set
			{
				lock(this)
				{
					m_FillPathGradientMode = value;
				}
			}
		}
        //Linear 线性
        [CategoryAttribute("Fill Property"), DescriptionAttribute("Graphic Object Linear Gradient Fill Mode")]
        public LinearGradientMode FillLinearGradientMode
        {
            get
            {

                lock (this)
                {
                    return m_FillLinearGradientMode;
                }
            }
            set
            {
                lock (this)
                {
                    m_FillLinearGradientMode = value;
                }
            }
        }
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Linear Gradient Fill Repeats")]
		public int FillGradientRepeats
		{
			get
			{

				lock(this)
				{
					return m_FillGradientRepeats;
				}
			}
			// Zero is accepted. A negative value throws ArgumentOutOfRangeException and keeps the
			// old count. The serialization constructor writes the field directly, so this check
			// does not apply to loaded values.
			set
			{
				lock(this)
				{
					if(value >= 0)
					{
						m_FillGradientRepeats = value;
					}
					else
					{
						//throw exceptions
						throw new ArgumentOutOfRangeException();
					}
				}
			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Fill Style")]
		public FillStyle FillStyle
		{
			get
			{

				lock(this)
				{
					return m_FillStyle;
				}
			}
			set
			{
				lock(this)
				{
					m_FillStyle = value;
				}
			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Fill Color")]
		public Color FillColor
		{
			get
			{

				lock(this)
				{
					return m_FillColor;
				}
			}
			set
			{
				lock(this)
				{
					m_FillColor = value;
				}
			}
		}

		/// <summary>
		/// The hatch color, texture and wrap mode accessors do not take the instance lock that the
		/// other fill properties use.
		/// </summary>
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Fill Hatch Foreground Color")]
		public Color FillHatchForegroundColor
		{
			get
			{
				return m_FillHatchForegroundColor;
			}
			set
			{
				m_FillHatchForegroundColor = value;
			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Fill Hatch Background Color")]
		public Color FillHatchBackgroundColor
		{
			get
			{
				return m_FillHatchBackgroundColor;
			}
			set
			{
				m_FillHatchBackgroundColor = value;
			}
		}

		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Fill Hatch Style")]
		//填充画刷的样式
		public HatchStyle FillHatchStyle 
		{
			get
			{

				lock(this)
				{
					return m_FillHatchStyle;
				}
			}
			set
			{
				lock(this)
				{
					m_FillHatchStyle = value;
				}
			}
		}

		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Fill Texture")]
		public Bitmap FillTexture
		{
			get
			{
				return m_FillTexture;
			}
			// Stores the caller's bitmap reference without copying it. The same bitmap is later
			// written out by GetObjectData.
			set
			{
				m_FillTexture = value;
			}
		}
		[CategoryAttribute("Fill Property"),DescriptionAttribute("Graphic Object Texture Fill WrapMode")]
		public WrapMode WrapMode
		{
			get
			{
				return m_WrapMode;
			}
			set
			{
				m_WrapMode = value;
			}
		}

		#endregion

		#region Overidden Methods
		/// <summary> 
		/// The constructor for custom serialization. 
		/// </summary> 
		/// <param name="info">serialization information</param> 
		/// <param name="ctxt">streaming context</param> 
		public GraphicFillableShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) 
		{ 
			//fill property
			m_FillColor = (Color)info.GetValue("FillColor",typeof(Color));
			// Keys read before the try block are required. A missing one makes GetValue throw
			// SerializationException out of this constructor.
			m_FillStyle = (FillStyle)info.GetValue("FillStyle",typeof(FillStyle));
			m_FillHatchStyle = (HatchStyle)info.GetValue("FillHatchStyle",typeof(HatchStyle));
			m_FillGradientRepeats = (int)info.GetValue("FillGradientRepeats",typeof(int));
			m_FillHatchBackgroundColor = (Color)info.GetValue("FillHatchBackgroundColor",typeof(Color));
			m_FillHatchForegroundColor = (Color)info.GetValue("FillHatchForegroundColor",typeof(Color));

			int i;
			// Each list is rebuilt from a count followed by keys with the index appended. For
			// example, a count of 2 reads FillGradientColorList0 and FillGradientColorList1.
			int n = (int)info.GetValue("FillGradientColorCount",typeof(int));
			m_FillGradientColorList = new ArrayList();
			for(i = 0;i < n;i ++)
			{
				Color color = (Color)info.GetValue("FillGradientColorList"+i,typeof(Color));
				m_FillGradientColorList.Add(color);
			}
			
			n = (int)info.GetValue("FillGradientPointCount",typeof(int));
			m_FillGradientPointList = new ArrayList();
			for(i = 0;i < n;i ++)
			{
				PointF point = (PointF)info.GetValue("FillGradientPointList"+i,typeof(PointF));
				m_FillGradientPointList.Add(point);
			}

			// Reading stops at the first missing key in this block, and its SerializationException
			// is swallowed. Fields read before that key keep their loaded values, and all fields
			// after it keep their field defaults.
			try
			{
				m_FillBlendPositions = (ArrayList)info.GetValue("FillBlendPositions",typeof(ArrayList));
				m_useFillInterpolation = info.GetBoolean("UseFillInterpolation");
				m_useFillBrushAngle = info.GetBoolean("UseFillBrushAngle");
				m_FillBrushAngle = info.GetSingle("FillBrushAngle");
				m_FillPathGradientMode = (PathGradientMode)info.GetValue("FillPathGradientMode",typeof(PathGradientMode));
				m_FillLinearGradientMode = (LinearGradientMode)info.GetValue("FillLinearGradientMode",typeof(LinearGradientMode));
				// A shape saved without a texture reads back null here.
				m_FillTexture = (Bitmap)info.GetValue("FillTexture",typeof(Bitmap));
				m_WrapMode = (WrapMode)info.GetValue("WrapMode",typeof(WrapMode));
			}
			catch (SerializationException)
			{
			}
		} 

		/// <summary> 
		/// The custom serialization function. 
		/// </summary> 
		/// <param name="info">serialization information</param> 
		/// <param name="ctxt">streaming context</param> 
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) 
		{ 
			// Base data goes first, matching the constructor, which lets the base read its keys
			// before these.
			base.GetObjectData(info, ctxt); 
			//fill property
			info.AddValue("FillColor",m_FillColor);
			info.AddValue("FillStyle",m_FillStyle);
			info.AddValue("FillHatchStyle",m_FillHatchStyle);
			info.AddValue("FillGradientRepeats",m_FillGradientRepeats);
			info.AddValue("FillHatchBackgroundColor",m_FillHatchBackgroundColor);
			info.AddValue("FillHatchForegroundColor",m_FillHatchForegroundColor);

			int i;
			// Each list is written as its count followed by one key per entry. The casts throw
			// InvalidCastException if an entry has another type, such as a boxed Point in the
			// point list.
			info.AddValue("FillGradientColorCount",m_FillGradientColorList.Count);
			for(i = 0;i < m_FillGradientColorList.Count;i ++)
			{
				Color color = (Color)m_FillGradientColorList[i];
				info.AddValue("FillGradientColorList"+i,color);
			}
			
			info.AddValue("FillGradientPointCount",m_FillGradientPointList.Count);
			for(i = 0;i < m_FillGradientPointList.Count;i ++)
			{
				PointF point = (PointF)m_FillGradientPointList[i];
				info.AddValue("FillGradientPointList"+i,point);
			}

			// These eight keys are the optional ones the constructor reads inside its try block.
			// The reader looks them up by name, so their order here does not matter, but the names
			// must match.
			info.AddValue("FillBlendPositions",m_FillBlendPositions);
			info.AddValue("UseFillInterpolation",m_useFillInterpolation);
			info.AddValue("UseFillBrushAngle",m_useFillBrushAngle);
			info.AddValue("FillBrushAngle",m_FillBrushAngle);
			info.AddValue("FillPathGradientMode",m_FillPathGradientMode);
			info.AddValue("FillLinearGradientMode",m_FillLinearGradientMode);
			// The bitmap is written as a value in the stream, so its image travels with the shape.
			// A null texture is written as null.
			info.AddValue("FillTexture",m_FillTexture);
			info.AddValue("WrapMode",m_WrapMode);
		} 
		#endregion
	}
}
