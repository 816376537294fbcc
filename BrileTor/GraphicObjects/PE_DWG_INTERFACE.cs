/*
 * Declares the integer codes shared by the editor: resize handles, mouse modes, layer slots, blend
 * operations, shapes, object icon kinds and media types. RESIZE_BORDER values are what
 * CRectTracker.CursorCheck writes into its int result, and MOUSE_MODE picks what CRectTracker
 * draws and hit-tests. Most members carry explicit numbers, so casts to and from int are fixed by
 * these declarations.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using BrileTor.GraphicObjects;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Zero means no handle; 1 to 4 are edge midpoints and 5 to 8 are corners, in the same order
	/// CursorCheck tests them.
	/// </summary>
	public enum RESIZE_BORDER
	{
		RB_NONE	= 0,
		RB_TOPCENTER	= 1, 
		RB_RIGHTCENTER	= 2, 
		RB_BOTTOMCENTER	= 3,
		RB_LEFTCENTER	= 4, 
		RB_TOPLEFT		= 5, 
		RB_TOPRIGHT		= 6, 
		RB_BOTTOMLEFT	= 7, 
		RB_BOTTOMRIGHT	= 8
	}

	public enum MOUSE_MODE
	{
		MM_NONE	= 0,			//	오브젝트가 선택되지 않은 상태(드로잉 아님)
		MM_DRAWING	= 1,		//	도형 그리는 중
		MM_OBJ_SELECTED	= 2,	//	객체(하나나 그이상) 선택된 상태
		MM_OBJ_MOVE	= 3,		//	객체이동
		MM_OBJ_ROTATE	= 4,	//	로테이트
		MM_OBJ_CROP	= 5,		//	자르기
		MM_OBJ_ZOOM	= 6,		//	확대
		MM_OBJ_CLONE = 7,
		MM_PAN = 8,
		None = MM_NONE, NONE = MM_NONE, Normal = MM_NONE, NORMAL = MM_NONE, Default = MM_NONE,
		DEFAULT = MM_NONE, POINTER = MM_NONE, PREVIEW_MODE = MM_NONE, STATIC_MOUSE_MODE = MM_NONE,
		InteractMode = MM_NONE, MouseNone = MM_NONE, MOUSE_NONE = MM_NONE, NULL_MODE = MM_NONE,
		DO_NOTHING = MM_NONE, MOUSE_MODE_UP = MM_NONE,
		DRAW = MM_DRAWING, MOUSE_DRAWING = MM_DRAWING,
		/// <summary>
		/// Select and the other selection aliases equal MM_OBJ_MOVE (3), not MM_OBJ_SELECTED (2),
		/// so CursorCheck gives them handles and resize cursors.
		/// </summary>
		Select = MM_OBJ_MOVE, SELECT = MM_OBJ_MOVE, SelectMode = MM_OBJ_MOVE, Selection = MM_OBJ_MOVE,
		SELECTION_MOUSE_MODE = MM_OBJ_MOVE, MOUSE_SELECTION = MM_OBJ_MOVE, rubber_band_select = MM_OBJ_MOVE,
		MM_OBJECT = MM_OBJ_MOVE, OBJECT = MM_OBJ_MOVE, MOVE = MM_OBJ_MOVE, MOVEOBJECT = MM_OBJ_MOVE,
		MOVE_RESIZE = MM_OBJ_MOVE, Sizing = MM_OBJ_MOVE, TRANSFORM = MM_OBJ_MOVE,
		MOUSE_MODIFY_OBJECT = MM_OBJ_MOVE, EDIT_MODE = MM_OBJ_MOVE, ArrowSingle = MM_OBJ_MOVE,
		/// <summary>
		/// MOUSE_MODE_DOWN equals MM_OBJ_CLONE (7), while MOUSE_MODE_UP above equals MM_NONE.
		/// </summary>
		CROP = MM_OBJ_CROP, MOUSE_MODE_DOWN = MM_OBJ_CLONE,
		/// <summary>
		/// This Hand alias is pan mode 8, unrelated to the Hand cursor that CursorCheck returns in
		/// rotate mode.
		/// </summary>
		Hand = MM_PAN, SCROLL = MM_PAN,
	}

	public enum LayerIndex
	{
		BackgroundLayer = 0,
		BaseLayer = 1,
		RasterLayer = 2,
		FrameLayer = 3
	}

	public enum RasterOperations
	{
		/// <summary>
		/// Values count from 0 in declaration order, so Luminosity is 16.
		/// </summary>
		Normal,
		Darken,
		Multiply,
		ColorBurn,
		Lighten,
		Screen,
		ColorDodge,
		Overlay,
		SoftLight,
		HardLight,
		PinLight,
		Difference,
		Exclusion,
		Hue,
		Saturation,
		Color,
		Luminosity
	}

	public enum ShapeMode
	{
		Custom,
		Rectangle,
		Circle,
		Ellipse,
		Heart,
		Star,
	}

	public enum IMAGE_INDEX
	{
		II_LINE				= 0,
		II_RECTANGLE		= 1,
		II_POLYLINE			= 2,
		II_POLYGON			= 3,
		II_ELLIPSE			= 4,
		II_CIRCLE			= 5,
		II_IMAGE			= 6,
		II_TEXT				= 7,
		II_PATH				= 8,
		II_ARC				= 9,
		II_REGION			= 10,
		II_GROUP			= 11
	}

	public enum MimeType
	{
		BMP = 0,
		JPG_JPEG = 1,
		PNG = 2,
		GIF = 3,
		TIF_TIFF = 4,
		EXIF = 5,
		ALBUM = 6,
		EMF_WMF = 7,
		ICO = 8,
		PCD = 9,
		PSD = 10,
		CUT = 11,
		IFF_LBM = 12,
		KOA = 13,
		MNG = 14,
		PBM = 15,
		PCX = 16,
		PGM = 17,
		RAS = 18,
		TGA = 19,
		WBMP = 20,
		XBM = 21,
		XPM = 22,
		MOVIE = 23,
		AUDIO = 24,
		MIDI = 25,
		/// <summary>
		/// Each alias shares the code of the type it names, so Jpeg is 1 and Midi is 25.
		/// </summary>
		Bmp = BMP, Jpeg = JPG_JPEG, Png = PNG, Gif = GIF, Tiff = TIF_TIFF, Exif = EXIF, Album = ALBUM,
		Wmf = EMF_WMF, Lco = ICO, Pcd = PCD, Psd = PSD, Cut = CUT, Iff = IFF_LBM, Koa = KOA, Mng = MNG,
		Pbm = PBM, Pcx = PCX, Pgm = PGM, Ras = RAS, Tga = TGA, WBmp = WBMP, XBmp = XBM, XPmp = XPM,
		Video = MOVIE, Audio = AUDIO, Midi = MIDI
	}	
}
