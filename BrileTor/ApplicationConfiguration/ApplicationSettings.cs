/*
 * Holds the editor's user preferences as properties that a property grid can show, and stores them
 * in a per-user XML config file. The preferences cover the window, the MRU file list, grid and
 * ruler display, fill, line and text drawing, speech, printing and file-type flags. A private
 * dirty flag links the parts: some setters and AddFileToMRUList raise it, and SaveAppSettings
 * writes the file only while it is set. LoadAppSettings reads the file into a temporary instance
 * and copies the values into this one through the property setters, then puts the flag back.
 * LoadAppSettings also fills in a default directory when none was stored.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;
using System.Drawing.Text;

namespace BrileTor.ApplicationConfiguration 
{
	/// <summary>
	/// Preference bag shown in a property grid and stored with XmlSerializer, which writes and
	/// reads every public read/write property not marked XmlIgnore; [Serializable] plays no part
	/// in that XML path.
	/// </summary>
	[DefaultProperty("SaveOnClose"), Serializable(), CLSCompliant(true)]
	public class ApplicationSettings
	{
		/// <summary>
		/// Dirty flag read by SaveAppSettings. It is raised by the setters in the Global Settings
		/// and File Settings regions, except AppVersion, SettingsChanged and MRUList. The drawing,
		/// speech, print and file-type setters never touch it, so changing only those does not make
		/// a save write anything.
		/// </summary>
		private bool m_AppSettingsChanged;
		/// <summary>
		/// Null until it is set or loaded; LoadAppSettings replaces a null with the user's
		/// Documents folder.
		/// </summary>
		private string m_DefaultDirectory;
		/// <summary>
		/// Starts empty; LoadAppSettings or the MRUList setter may replace it.
		/// </summary>
		private ArrayList m_MRUList = new ArrayList();
		private bool m_SaveOnClose;
		/// <summary>
		/// Starts at 0, not the 8 that DefaultValue shows in the grid, because that attribute
		/// assigns nothing. While it is 0, AddFileToMRUList inserts a name and then removes that
		/// same name, so the list stays empty.
		/// </summary>
		private int m_ItemsInMRU;
        private string m_AppVersion;
		private string m_GreetingText;
		private Color m_BackColor;
		private Point m_WindowLocation;
		private Size m_WindowSize;
		private Font m_WindowFont;
		private Color m_ToolbarColor;

		// Add-on: Grid settings
		private bool m_ShowGridLines;
		private Color m_GridLineColor;
		private float m_GridSize = 1;	// one grid unit; GridSize rejects 0, so a saved 0 could not be read back
		private Unit m_GridUnit;

		// Add-on: Ruler settings
		private bool m_ShowRulers;
		private Color m_RulerBackColor;
		private Unit m_RulerUnit;
		
		// Add-on: Graphic object general settings
		private FillStyle m_FillStyle;
		private Color m_FillColor;

		// Add-on: Fill settings
		private HatchStyle m_FillHatchStyle;
		private Color m_FillForegroundColor;
		private Color m_FillBackgroundColor;
		private LinearGradientMode m_FillLinearGradientMode;
		/// <summary>
		/// Like m_FillBlendPositions and the two matching line lists, this is null until it is
		/// assigned or loaded; nothing in this class creates these lists, so readers must allow for
		/// null.
		/// </summary>
		private ArrayList m_FillGradientColorList;
		private bool m_UseFillBrushAngle;
		private float m_FillBrushAngle;
		private ArrayList m_FillBlendPositions;
		private bool m_UseFillInterpolation;
		private int m_FillGradientRepeats;
		private PathGradientMode m_FillPathGradientMode;
		private Color m_FillCenterColor;
		private Color m_FillSurroundColor;
		private Bitmap m_FillTexture;
		private WrapMode m_WrapMode;

		// Add-on: Line settings
		private LineStyle m_LineStyle;
		private DashStyle m_DashStyle;
		private HatchStyle m_LineHatchStyle;
		private Color m_LineForegroundColor;
		private Color m_LineBackgroundColor;
		private LinearGradientMode m_LineLinearGradientMode;
		private ArrayList m_LineGradientColorList;
		private bool m_UseLineBrushAngle;
		private float m_LineBrushAngle;
		private ArrayList m_LineBlendPositions;
		private bool m_UseLineInterpolation;
		private int m_LineGradientRepeats;
		private PathGradientMode m_LinePathGradientMode;
		private Color m_LineCenterColor;
		private Color m_LineSurroundColor;

		private float m_LineWidth = 1;	// LineWidth rejects 0 too
		private Color m_LineColor;
		private LineCap m_StartCap;
		private LineCap m_EndCap;
		private LineJoin m_LineJoin;
		private PenAlignment m_PenAlignment;
		private Bitmap m_LineTexture;

		private LineStyle m_TextStyle;
		private Font m_Font;
		private HatchStyle m_TextHatchStyle;
		private Color m_TextForegroundColor;
		private Color m_TextBackgroundColor;
		private LinearGradientMode m_TextLinearGradientMode;
		private Color m_TextStartColor;
		private Color m_TextEndColor;
		private PathGradientMode m_TextPathGradientMode;
		private Color m_TextCenterColor;
		private Color m_TextSurroundColor;
		private int m_TextGradientRepeats;
		private Color m_TextColor;
		
		private TextRenderingHint m_TextRenderingHint;
		private bool m_VerticalText;
		private Bitmap m_TextTexture;

		// Speech Synthesis, Speech Recognition
		private string m_CharacterName;
		private bool m_ShowCharacter;
		private bool m_AudioEnable;
		private bool m_MicrophoneEnable;
		private int m_AccuracyLimit;

		// Print Settings
		private bool m_BestFit;
		private bool m_FitToPaper;
		private bool m_Landscape;
		private Margin m_Margin = new Margin(100, 100, 100, 100);	// an inch each, as PageSettings starts; Page Setup reads it

		// File Type Settings
		private bool bBmp;
		private bool bJPEG;
		private bool bPNG;
		private bool bGIF;
		private bool bTIFF;
		private bool bEXIF;
		private bool bALBUM;
		private bool bWMF;
		private bool bICO;
		private bool bPCD;
		private bool bPSD;
		private bool bCUT;
		private bool bLBM;
		private bool bKOA;
		private bool bMNG;
		private bool bPBM;
		private bool bPCX;
		private bool bPGM;
		private bool bRAS;
		private bool bTGA;
		private bool bWBMP;
		private bool bXBM;
		private bool bXPM;
		
		#region Global Settings

		/// <summary>
		/// Raises the dirty flag on every assignment, even an unchanged value; only WindowLocation,
		/// BackColor and DefaultDirectory compare with the old value first.
		/// </summary>
		[
		Category("Document Settings"),
		DefaultValue(true),
		Description("Save settings on close?"),
		]
		public bool SaveOnClose
		{
			get
			{
				return m_SaveOnClose;
			}
			set
			{
				m_SaveOnClose = value;
				m_AppSettingsChanged = true;
			}
		}

		/// <summary>
		/// Compares before storing, so assigning the current point leaves the dirty flag as it was.
		/// </summary>
		[
		Category("Document Settings"),
		Description("Windows location"),
		]
		public Point WindowLocation
		{
			get
			{
				return m_WindowLocation;
			}
			set
			{
				if(value != m_WindowLocation)
				{
					m_WindowLocation = value;
					m_AppSettingsChanged = true;
				}
			}
		}

		[
		Category("Document Settings"),
		Description("Windows size"),
		]
		public Size WindowSize
		{
			get
			{
				return m_WindowSize;
			}
			set
			{
				m_WindowSize = value;
				m_AppSettingsChanged = true;
			}
		}

		/// <summary>
		/// Font has no parameterless constructor, so XmlSerializer could not rebuild it. XmlIgnore
		/// keeps it out of the file and out of the copy loop in LoadAppSettings, so with this class
		/// the font is not carried across a save and load.
		/// </summary>
		[XmlIgnore]
		[
		Category("Document Settings"),
		Description("Windows default font"),
		]
		public Font WindowFont
		{
			get{ return m_WindowFont; }
			set
			{
				m_WindowFont = value;
				m_AppSettingsChanged = true;
			}
		}

		[
		Category("Global Settings"),
		Description("Windows tool bar background color"),
		]
		public Color ToolbarColor
		{
			get
			{
				return m_ToolbarColor;
			}
			set
			{
					m_ToolbarColor = value;
					m_AppSettingsChanged = true;
			}
		}

		[
		Category("Global Settings"),
		Description("Windows background color"),
		]
		public Color BackColor
		{
			get
			{
				return m_BackColor;
			}
			set
			{
				if(value != m_BackColor)
				{
					m_BackColor = value;
					m_AppSettingsChanged = true;
				}
			}
		}

		/// <summary>
		/// ReadOnly(true) only stops editing in the property grid. Code and XmlSerializer still go
		/// through this public setter, and it raises the dirty flag.
		/// </summary>
		[
			Category("Global Settings"),
			ReadOnly(true),
			DefaultValue("Welcome to BrileTor!")
		]
		public string GreetingText
		{
			get
			{
				return m_GreetingText;
			}
			set
			{
				m_GreetingText = value;
				m_AppSettingsChanged = true;
			}
		}

		/// <summary>
		/// Hidden from the grid. SaveAppSettings never clears the flag, so this setter is the only
		/// way to lower it, for example after a save. LoadAppSettings copies this property from the
		/// file like any other and then restores the previous value.
		/// </summary>
		[
		DefaultValue(false),
			Browsable(false)
		]
		public bool SettingsChanged
		{
			get{ return m_AppSettingsChanged; }
			set{ m_AppSettingsChanged = value; }
		}

		/// <summary>
		/// The setter does not raise the dirty flag, so assigning a new version string alone does
		/// not cause a save.
		/// </summary>
		[
		DefaultValue("1.0"),
		Category("Version"),
		ReadOnly(true)
		]
		public string AppVersion
		{
			get{ return m_AppVersion; }
			set{ m_AppVersion = value; }
		}

		#endregion

		#region File Settings
		[
		Category("File Settings"),
		Description("Maximum number of recently used file names will be saved"),
		DefaultValue(8)
		]
		public int ItemsInMRUList
		{
			get{ return m_ItemsInMRU; }
			set
			{
				m_ItemsInMRU = value;
				m_AppSettingsChanged = true;
			}
		}

		[
		Category("File Settings"),
		]
		public string DefaultDirectory
		{
			get
			{
				return m_DefaultDirectory;
			}
			set
			{
				if(value != m_DefaultDirectory)
				{
					m_DefaultDirectory = value;
					m_AppSettingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Stores the given reference as it is, null included, and raises no flag; LoadAppSettings
		/// uses this setter to take over the list read from the file. GetFileNameAt casts each
		/// element to string, so elements must be strings.
		/// </summary>
		[
		Category("File Settings"),
		Description("Save settings on close?"),
		]
		public ArrayList MRUList
		{
			get
			{
				return m_MRUList;
			}
			set
			{
				m_MRUList = value;
			}
		}
		#endregion

		#region Add-on sections
		#region Grid settings
		/// <summary>
		/// None of the setters from here to the end of the property list touch the dirty flag.
		/// </summary>
		[
		Category("GridLine"),
		Description("Do you want to show grid lines?"),
		]
		public bool ShowGridLines
		{
			get{ return m_ShowGridLines; }
			set{ m_ShowGridLines = value; }
		}

		[
		Category("GridLine"),
		Description("Grid line color"),
		]
		public Color GridLineColor
		{
			get{ return m_GridLineColor; }
			set{ m_GridLineColor = value; }
		}

		/// <summary>
		/// Accepts only values above 0. Zero, negatives and NaN (for which value &gt; 0 is false)
		/// throw an ArgumentException with no message and keep the old size. A stored value of that
		/// kind makes Deserialize fail in LoadAppSettings, so nothing from the file is copied.
		/// </summary>
		[
		Category("GridLine"),
		Description("Grid line size"),
		]
		public float GridSize
		{
			get{ return m_GridSize; }
			set
			{
				if(value > 0)
					m_GridSize = value;
				else
					throw new ArgumentException();
			}
		}

		[
		Category("GridLine"),
		Description("Grid line size unit"),
		]
		public Unit GridSizeUnit
		{
			get
			{
				return m_GridUnit;
			}
			set
			{
				m_GridUnit = value;
			}
		}
		#endregion

		#region Ruler settings
		[
		Category("Rulers"),
		Description("Do you want to show rulers"),
		]
		public bool ShowRulers
		{
			get{ return m_ShowRulers; }
			set{ m_ShowRulers = value; }
		}

		[
		Category("Rulers"),
		Description("Ruler background color"),
		]
		public Color RulerBackColor
		{
			get{ return m_RulerBackColor; }
			set{ m_RulerBackColor = value; }
		}

		[
		Category("Rulers"),
		Description("Ruler unit"),
		]
		public Unit RulerUnit
		{
			get
			{
				return m_RulerUnit;
			}
			set
			{
				m_RulerUnit = value;
			}
		}
		#endregion
		#endregion

		#region Fill graphic object configuration
		[
		DefaultValue(FillStyle.SolidFill),
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Style")
		]
		public FillStyle FillStyle
		{
			get{ return m_FillStyle; }
			set{ m_FillStyle = value; }
		}

		[
		Category("Drawing Settings"),
		Description("Drawing Settings - Fill Color")
		]
		public Color FillColor
		{
			get{ return m_FillColor; }
			set{ m_FillColor = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Hatch Style"),
		DefaultValue(HatchStyle.BackwardDiagonal)
		]
		public HatchStyle FillHatchStyle
		{
			get{ return m_FillHatchStyle; }
			set{ m_FillHatchStyle = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Hatch Foreground Color")
		]
		public Color FillForegroundColor
		{
			get{ return m_FillForegroundColor; }
			set{ m_FillForegroundColor = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Hatch Background Color")
		]
		public Color FillBackgroundColor
		{
			get{ return m_FillBackgroundColor; }
			set{ m_FillBackgroundColor = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Linear Gradient Mode"),
		DefaultValue(LinearGradientMode.Horizontal)
		]
		public LinearGradientMode FillLinearGradientMode
		{
			get{ return m_FillLinearGradientMode; }
			set{ m_FillLinearGradientMode = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Linear Gradient Color List")
		]
		public ArrayList FillGradientColorList
		{
			get{ return m_FillGradientColorList; }
			set{ m_FillGradientColorList = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Linear Gradient Use Brush Angle")
		]
		public bool UseFillBrushAngle
		{
			get{ return m_UseFillBrushAngle; }
			set{ m_UseFillBrushAngle = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Linear Gradient Brush Angle")
		]
		public float FillBrushAngle
		{
			get{ return m_FillBrushAngle; }
			set{ m_FillBrushAngle = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Linear Gradient Blend Positions")
		]
		public ArrayList FillBlendPositions
		{
			get{ return m_FillBlendPositions; }
			set{ m_FillBlendPositions = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Linear Gradient Use Interpolation")
		]
		public bool UseFillInterpolation
		{
			get{ return m_UseFillInterpolation; }
			set{ m_UseFillInterpolation = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Gradient Repeats"),
		DefaultValue(0)
		]
		public int FillGradientRepeats
		{
			get{ return m_FillGradientRepeats; }
			set{ m_FillGradientRepeats = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Path Gradient Mode")
		]
		public PathGradientMode FillPathGradientMode
		{
			get{ return m_FillPathGradientMode; }
			set{ m_FillPathGradientMode = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Path Gradient Center Color")
		]
		public Color FillCenterColor
		{
			get{ return m_FillCenterColor; }
			set{ m_FillCenterColor = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Path Gradient Surround Color")
		]
		public Color FillSurroundColor
		{
			get{ return m_FillSurroundColor; }
			set{ m_FillSurroundColor = value; }
		}

		/// <summary>
		/// Like the fonts, a Bitmap is kept out of XML by XmlIgnore, so it is never saved or
		/// reloaded. The setter keeps the caller's reference.
		/// </summary>
		[XmlIgnore]
		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Texture"),
		DefaultValue(false)
		]
		public Bitmap FillTexture
		{
			get{ return m_FillTexture; }
			set{ m_FillTexture = value; }
		}

		[
		Category("Fill Settings"),
		Description("Drawing Settings - Fill Texture Wrap Mode")
		]
		public WrapMode WrapMode
		{
			get{ return m_WrapMode; }
			set{ m_WrapMode = value; }
		}
		#endregion

		#region Line graphic object configuration
		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Style"),
		DefaultValue(LineStyle.SolidLine)
		]
		public LineStyle LineStyle
		{
			get{ return m_LineStyle; }
			set{ m_LineStyle = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Dash Style"),
		DefaultValue(DashStyle.Solid)
		]
		public DashStyle DashStyle
		{
			get{ return m_DashStyle; }
			set{ m_DashStyle = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Hatch Style"),
		DefaultValue(HatchStyle.BackwardDiagonal)
		]
		public HatchStyle LineHatchStyle
		{
			get{ return m_LineHatchStyle; }
			set{ m_LineHatchStyle = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Foreground Color")
		]
		public Color LineForegroundColor
		{
			get{ return m_LineForegroundColor; }
			set{ m_LineForegroundColor = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Background Color")
		]
		public Color LineBackgroundColor
		{
			get{ return m_LineBackgroundColor; }
			set{ m_LineBackgroundColor = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Linear Gradient Mode"),
		DefaultValue(LinearGradientMode.Horizontal)
		]
		public LinearGradientMode LineLinearGradientMode
		{
			get{ return m_LineLinearGradientMode; }
			set{ m_LineLinearGradientMode = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Linear Gradient Color List")
		]
		public ArrayList LineGradientColorList
		{
			get{ return m_LineGradientColorList; }
			set{ m_LineGradientColorList = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Linear Gradient Use Brush Angle")
		]
		public bool UseLineBrushAngle
		{
			get{ return m_UseLineBrushAngle; }
			set{ m_UseLineBrushAngle = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Linear Gradient Brush Angle")
		]
		public float LineBrushAngle
		{
			get{ return m_LineBrushAngle; }
			set{ m_LineBrushAngle = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Linear Gradient Blend Positions")
		]
		public ArrayList LineBlendPositions
		{
			get{ return m_LineBlendPositions; }
			set{ m_LineBlendPositions = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Linear Gradient Use Interpolation")
		]
		public bool UseLineInterpolation
		{
			get{ return m_UseLineInterpolation; }
			set{ m_UseLineInterpolation = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Gradient Repeats"),
		DefaultValue(0)
		]
		public int LineGradientRepeats
		{
			get{ return m_LineGradientRepeats; }
			set{ m_LineGradientRepeats = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Path Gradient Mode")
		]
		public PathGradientMode LinePathGradientMode
		{
			get{ return m_LinePathGradientMode; }
			set{ m_LinePathGradientMode = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Path Gradient Center Color")
		]
		public Color LineCenterColor
		{
			get{ return m_LineCenterColor; }
			set{ m_LineCenterColor = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Path Gradient Surround Color")
		]
		public Color LineSurroundColor
		{
			get{ return m_LineSurroundColor; }
			set{ m_LineSurroundColor = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Width")
		]
		public float LineWidth
		{
			// Same rule as GridSize, but this one throws ArgumentOutOfRangeException; its first
			// argument is the parameter name and its second is the message. For example, 0.5 is
			// stored, while 0 throws and m_LineWidth keeps its value.
			get{ return m_LineWidth; }
			set
			{
				if(value > 0)
				{
					m_LineWidth = value;
				}
				else
				{
					ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException("ApplicationSettings exception", "Line Width in ApplicationSettings is invalid");
					throw ex;
				}
			}
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Color")
		]
		public Color LineColor
		{
			get{ return m_LineColor; }
			set{ m_LineColor = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Start Cap")
		]
		public LineCap StartCap
		{
			get{ return m_StartCap; }
			set{ m_StartCap = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line End Cap")
		]
		public LineCap EndCap
		{
			get{ return m_EndCap; }
			set{ m_EndCap = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Join")
		]
		public LineJoin LineJoin
		{
			get{ return m_LineJoin; }
			set{ m_LineJoin = value; }
		}

		[
		Category("Line Settings"),
		Description("Drawing Settings - Line PenAlignment")
		]
		public PenAlignment PenAlignment
		{
			get{ return m_PenAlignment; }
			set{ m_PenAlignment = value; }
		}

		/// <summary>
		/// Handled like FillTexture: excluded from XML, stored by reference.
		/// </summary>
		[XmlIgnore]
		[
		Category("Line Settings"),
		Description("Drawing Settings - Line Texture"),
		DefaultValue(false)
		]
		public Bitmap LineTexture
		{
			get{ return m_LineTexture; }
			set{ m_LineTexture = value; }
		}
		#endregion

		#region Text graphic object configuration
		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Style")
		]
		public LineStyle TextStyle
		{
			get{ return m_TextStyle; }
			set{ m_TextStyle = value; }
		}

		/// <summary>
		/// The drawing font is excluded from XML and from the load copy, the same as WindowFont.
		/// </summary>
		[XmlIgnore]
		[
		Category("Text Settings"),
		Description("Drawing Settings - Font")
		]
		public Font Font
		{
			get{ return m_Font; }
			set{ m_Font = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Hatch Style"),
		DefaultValue(HatchStyle.BackwardDiagonal)
		]
		public HatchStyle TextHatchStyle
		{
			get{ return m_TextHatchStyle; }
			set{ m_TextHatchStyle = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Foreground Color")
		]
		public Color TextForegroundColor
		{
			get{ return m_TextForegroundColor; }
			set{ m_TextForegroundColor = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Background Color")
		]
		public Color TextBackgroundColor
		{
			get{ return m_TextBackgroundColor; }
			set{ m_TextBackgroundColor = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Linear Gradient Mode"),
		DefaultValue(LinearGradientMode.Horizontal)
		]
		public LinearGradientMode TextLinearGradientMode
		{
			get{ return m_TextLinearGradientMode; }
			set{ m_TextLinearGradientMode = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Linear Gradient Start Color")
		]
		public Color TextStartColor
		{
			get{ return m_TextStartColor; }
			set{ m_TextStartColor = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Linear Gradient End Color")
		]
		public Color TextEndColor
		{
			get{ return m_TextEndColor; }
			set{ m_TextEndColor = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Path Gradient Mode")
		]
		public PathGradientMode TextPathGradientMode
		{
			get{ return m_TextPathGradientMode; }
			set{ m_TextPathGradientMode = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Path Gradient Center Color")
		]
		public Color TextCenterColor
		{
			get{ return m_TextCenterColor; }
			set{ m_TextCenterColor = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Path Gradient Surround Color")
		]
		public Color TextSurroundColor
		{
			get{ return m_TextSurroundColor; }
			set{ m_TextSurroundColor = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Gradient Repeats"),
		DefaultValue(0)
		]
		public int TextGradientRepeats
		{
			get{ return m_TextGradientRepeats; }
			set{ m_TextGradientRepeats = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Color")
		]
		public Color TextColor
		{
			get{ return m_TextColor; }
			set{ m_TextColor = value; }
		}
		
		[
		Category("Text Settings"),
		Description("Drawing Settings - TextRenderingHint"),
		DefaultValue(TextRenderingHint.AntiAlias)
		]
		public TextRenderingHint TextRenderingHint
		{
			get{ return m_TextRenderingHint; }
			set{ m_TextRenderingHint = value; }
		}

		[
		Category("Text Settings"),
		Description("Drawing Settings - Vertical Text"),
		DefaultValue(false)
		]
		public bool VerticalText
		{
			get{ return m_VerticalText; }
			set{ m_VerticalText = value; }
		}

		[XmlIgnore]
		[
		Category("Text Settings"),
		Description("Drawing Settings - Text Texture"),
		DefaultValue(false)
		]
		public Bitmap TextTexture
		{
			get{ return m_TextTexture; }
			set{ m_TextTexture = value; }
		}
		#endregion

		#region Speech Synthesis, Speech Recognition
		[
		Category("Speech Settings"),
		Description("Speech Settings - Character name")
		]
		public string CharacterName
		{
			get{ return m_CharacterName; }
			set{ m_CharacterName = value; }
		}

		[
		Category("Speech Settings"),
		DefaultValue(true),
		Description("Speech Settings - Show Speech Character")
		]
		public bool ShowCharacter
		{
			get{ return m_ShowCharacter; }
			set{ m_ShowCharacter = value; }
		}

		[
		Category("Speech Settings"),
		DefaultValue(true),
		Description("Speech Settings - Enable Audio Output")
		]
		public bool AudioEnable
		{
			get{ return m_AudioEnable; }
			set{ m_AudioEnable = value; }
		}

		[
		Category("Speech Settings"),
		DefaultValue(true),
		Description("Speech Settings - Enable Microphone Input")
		]
		public bool MicrophoneEnable
		{
			get{ return m_MicrophoneEnable; }
			set{ m_MicrophoneEnable = value; }
		}

		/// <summary>
		/// No range check: any int, negatives included, is stored. The field starts at 0, not at
		/// the 30 shown as its default.
		/// </summary>
		[
		Category("Speech Settings"),
		DefaultValue(30),
		Description("Speech Settings - AccuracyLimit")
		]
		public int AccuracyLimit
		{
			get{ return m_AccuracyLimit; }
			set{ m_AccuracyLimit = value; }
		}
		#endregion

		#region Print Settings
		/// <summary>
		/// BestFit and FitToPaper start false despite DefaultValue(true); this class only stores
		/// them and applies neither.
		/// </summary>
		[
		Category("Print Settings"),
		DefaultValue(true),
		Description("Print Settings - Fit the photo to paper according to its aspect ratio.")
		]
		public bool BestFit
		{
			get{ return m_BestFit; }
			set{ m_BestFit = value; }
		}

		[
		Category("Print Settings"),
		DefaultValue(true),
		Description("Print Settings - Fit to paper size. If image should be fit to paper size, we have to draw the image upto paper edge, and if one size is scaled to be greater than the paper, part of the image will be clipped off.")
		]
		public bool FitToPaper
		{
			get{ return m_FitToPaper; }
			set{ m_FitToPaper = value; }
		}

		[
		Category("Print Settings"),
		DefaultValue(false),
		Description("Print Settings - Paper orientation - Lanscape")
		]
		public bool Landscape
		{
			get{ return m_Landscape; }
			set{ m_Landscape = value; }
		}

		/// <summary>
		/// Any Margin, null included, is stored without a check.
		/// </summary>
		[
		Category("Print Settings"),
		Description("Print Settings - Margin settings"),
		]
		public Margin Margin
		{
			get{ return m_Margin; }
			set{ m_Margin = value; }
		}
		#endregion

		#region File Type Settings
		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool BMP
		{
			get{ return bBmp; }
			set{ bBmp = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool JPEG
		{
			get{ return bJPEG; }
			set{ bJPEG = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool PNG
		{
			get{ return bPNG; }
			set{ bPNG = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool GIF
		{
			get{ return bGIF; }
			set{ bGIF = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool TIFF
		{
			get{ return bTIFF; }
			set{ bTIFF = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool EXIF
		{
			get{ return bEXIF; }
			set{ bEXIF = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool ALBUM
		{
			get{ return bALBUM; }
			set{ bALBUM = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool WMF
		{
			get{ return bWMF; }
			set{ bWMF = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool ICO
		{
			get{ return bICO; }
			set{ bICO = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool PCD
		{
			get{ return bPCD; }
			set{ bPCD = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool PSD
		{
			get{ return bPSD; }
			set{ bPSD = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool CUT
		{
			get{ return bCUT; }
			set{ bCUT = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool LBM
		{
			get{ return bLBM; }
			set{ bLBM = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool KOA
		{
			get{ return bKOA; }
			set{ bKOA = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool MNG
		{
			get{ return bMNG; }
			set{ bMNG = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool PBM
		{
			get{ return bPBM; }
			set{ bPBM = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool PCX
		{
			get{ return bPCX; }
			set{ bPCX = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool PGM
		{
			get{ return bPGM; }
			set{ bPGM = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool RAS
		{
			get{ return bRAS; }
			set{ bRAS = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool TGA
		{
			get{ return bTGA; }
			set{ bTGA = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool WBMP
		{
			get{ return bWBMP; }
			set{ bWBMP = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool XBM
		{
			get{ return bXBM; }
			set{ bXBM = value; }
		}

		[
		Browsable(false),
		DefaultValue(true)
		]
		public bool XPM
		{
			get{ return bXPM; }
			set{ bXPM = value; }
		}
		#endregion

		#region methods
		/// <summary>
		/// Moves or adds a name to the front and trims the list to ItemsInMRUList. With a limit of
		/// 8 and 8 names, adding a new one gives 9 after the insert, and the last is dropped,
		/// leaving 8. Re-adding the name at index 3 removes it there and inserts it at 0, so the
		/// count does not change. At most one entry is removed per call, so a list already longer
		/// than the limit shrinks by only one.
		/// </summary>
		public void AddFileToMRUList(string strFileName)
		{
			// Throws NullReferenceException if the list has been set to null.
			int index = m_MRUList.IndexOf(strFileName);
			// IndexOf uses string equality, which is case-sensitive, so the same path written in a
			// different case becomes a second entry.
			if(index >= 0)
			{
				// Remove the file that will be put on the top shortly
				m_MRUList.RemoveAt(index);
			}

			// Insert the file name to the top of the MRU list
			m_MRUList.Insert(0, strFileName);

			// Keep the list within the configured maximum
			if(m_MRUList.Count > m_ItemsInMRU)
			{
				// Remove the last item in the list
				m_MRUList.RemoveAt(m_MRUList.Count - 1);
			}
			// Raised even when the name was already first and the list did not change.
			m_AppSettingsChanged = true;
		}

		/// <summary>
		/// Returns the MRU entry at a zero-based position, or null when there is none.
		/// </summary>
		public string GetFileNameAt(int index)
		{
			string rValue = null;
			int i = 0;
			try
			{
				foreach(string strFileName in MRUList)
				{
					// The post-increment compares i before adding one. With ["a","b"] and index 1,
					// the first pass tests 0 and the second tests 1, returning "b". A negative or
					// too-large index never matches, so rValue stays null.
					if(i++ == index)
					{
						rValue = strFileName;
						break;
					}
				}
			}
			catch(Exception ex)
			{
				// A null list (NullReferenceException) or a non-string element
				// (InvalidCastException from the foreach cast) ends up here. The error is shown
				// and null is returned.
				MessageBox.Show(ex.ToString());
			}

			return rValue;
		}

		/// <summary>
		/// Writes the whole object to the config file only while the dirty flag is set. It returns
		/// that flag, so true means a write was attempted, whether it succeeded or was reported in
		/// a message box. The flag is not cleared here.
		/// </summary>
		public bool SaveAppSettings()
		{
			if(m_AppSettingsChanged)
			{
				StreamWriter sw = null;
				XmlSerializer xs = null;
				
				try
				{
					xs = new XmlSerializer(typeof(ApplicationSettings));
					// Passing false for append replaces any existing file. LocalUserAppDataPath is
					// a per-user folder under local application data and is created when it does
					// not exist yet.
					sw = new StreamWriter(Application.LocalUserAppDataPath + @"\BrileTor.config", false);
					xs.Serialize(sw, this);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					// Closing flushes the writer's buffer into the file and releases the handle,
					// also when Serialize threw.
					if(sw != null)
						sw.Close();
				}
			}

			return m_AppSettingsChanged;
		}

		/// <summary>
		/// Reads the config file into a temporary instance and copies every stored value into this one.
		/// Returns true only when the file existed and parsed. A missing file is silent and returns
		/// false; any read error is shown in a message box and also returns false.
		/// </summary>
		public bool LoadAppSettings()
		{
			XmlSerializer xs = null;
			FileStream fs = null;
			bool bLoaded = false;

			try
			{
				// Built before the file check, so a problem in building the serializer is reported
				// even when no config file exists.
				xs = new XmlSerializer(typeof(ApplicationSettings));
				FileInfo fi = new FileInfo(Application.LocalUserAppDataPath + @"\BrileTor.config");
				if(fi.Exists)
				{
					fs = fi.OpenRead();
					XmlReaderSettings readerSettings = new XmlReaderSettings();
					// Prohibit makes a DOCTYPE in the file raise an XmlException, which the catch
					// below reports. The null XmlResolver keeps the reader from loading any
					// external resource.
					readerSettings.DtdProcessing = DtdProcessing.Prohibit;
					readerSettings.XmlResolver = null;
					// Deserialize builds a separate instance, and its field initializers run
					// first. Elements missing from the file therefore keep initial values, such as
					// grid size 1, line width 1 and the 100 margins, rather than this instance's
					// current ones, and those initial values are what get copied.
					ApplicationSettings appsettings = (ApplicationSettings) xs.Deserialize(XmlReader.Create(fs, readerSettings));

					// Every property the file stores is copied through its setter; the temporary
					// instance's dirty flag is not, so the flag the setters raise is put back.
					bool bChanged = m_AppSettingsChanged;
					// The filter takes the properties that XmlSerializer handles: a public setter,
					// no index parameters and no XmlIgnore. Fonts and textures therefore keep
					// their current values. Values pass through the setters, so the GridSize and
					// LineWidth checks run again. List references such as MRUList are taken over
					// from the temporary instance.
					foreach(System.Reflection.PropertyInfo pi in typeof(ApplicationSettings).GetProperties())
						if(pi.GetSetMethod() != null && pi.GetIndexParameters().Length == 0 && !pi.IsDefined(typeof(XmlIgnoreAttribute), false))
							pi.SetValue(this, pi.GetValue(appsettings, null), null);
					// During the copy, setters like SaveOnClose raise the flag and SettingsChanged
					// overwrites it. Restoring it here keeps a load from counting as a change.
					m_AppSettingsChanged = bChanged;
					// Reached only after every property has been copied.
					bLoaded = true;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if(fs != null)
					fs.Close();
			}

			// Runs after every outcome: a missing file, a failed read, or a file with no stored
			// directory. It raises the flag so the next SaveAppSettings writes the chosen folder.
			if(m_DefaultDirectory == null)
			{
				m_DefaultDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
				m_AppSettingsChanged = true;
			}

			return bLoaded;
		}
		#endregion
	}
}
