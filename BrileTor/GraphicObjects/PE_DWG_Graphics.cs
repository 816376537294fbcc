/*
 * Declares the drawing model's option enums for insertion position, gradient shape, fill and line
 * style, stretching, layer kind and save target. Most enums list primary members, some tagged with
 * a Description of their own name, followed by aliases that reuse an existing value, so several
 * names compare equal. Converting such a shared value back to text may yield any of its names.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using BrileTor.GraphicObjects;

namespace BrileTor.GraphicObjects
{
	public enum InsertMode 
	{
		END,
		FIRST,
		BEFORE,
		AFTER,
		Add = END,
		End = END,
		Top = END,
		Start = FIRST,
		Bottom = FIRST,
		Before = BEFORE,
		BeforePage = BEFORE,
		After = AFTER,
		AfterPage = AFTER,
		/// <summary>
		/// AtPage counts on from the alias before it, so AtPage is 4, StartNew 5 and Overwrite 6.
		/// </summary>
		AtPage,
		StartNew,
		Overwrite,
	}

	public enum PathGradientMode
	{
		[Description("NORMAL")]NORMAL, 
		[Description("ELLIPTICAL")]ELLIPTICAL,

	}

	public enum FillStyle
	{

		[Description("TransparentFill")]TransparentFill,	
		[Description("SolidFill")]SolidFill,
		[Description("HatchFill")]HatchFill, 
		[Description("LinearGradientFill")]LinearGradientFill, 
		[Description("TextureFill")]TextureFill, 
		[Description("PathGradientFill")]PathGradientFill, 
		Solid = SolidFill,
		SolidColor = SolidFill,
		Hatch = HatchFill,
		LinearGradient = LinearGradientFill,
		RadialGradient = PathGradientFill,
		Texture = TextureFill,
		None = TransparentFill,
		Hollow = TransparentFill,
		Transparent = TransparentFill,
		NotFilled = TransparentFill,
	}

	public enum LineStyle
	{
		[Description("NullLine")]NullLine, 
		[Description("SolidLine")]SolidLine, 
		[Description("HatchLine")]HatchLine, 
		[Description("LinearGradientLine")]LinearGradientLine, 
		[Description("TextureLine")]TextureLine, 
		[Description("PathGradientLine")]PathGradientLine, 
		Solid = SolidLine,
		Hatch = HatchLine,
		Hatched = HatchLine,
		LinearGradient = LinearGradientLine,
		Gradient = LinearGradientLine,
		PathGradient = PathGradientLine,
		/// <summary>
		/// RadialGradient is the literal 6, one past PathGradientLine (5), so it is a new value
		/// rather than an alias.
		/// </summary>
		RadialGradient = 6,
		Texture = TextureLine,
	}

	public enum StretchMode
	{
		[Description("STRETCH")] STRETCH,
		[Description("ACTUAL")] ACTUAL,
		Stretched = STRETCH,
		/// <summary>
		/// Fit is the new value 2, not an alias.
		/// </summary>
		Fit = 2
	}

	public enum LayerMode
	{
		[Description("RASTER")] RASTER,
		[Description("VECTOR")] VECTOR,
		[Description("FRAME")] FRAME,
		[Description("MASK")] MASK,
		[Description("FILL")] FILL,
		[Description("MARKUP")] MARKUP,
		Normal = RASTER,
		Image = RASTER,
		Picture = RASTER,
		Vector = VECTOR,
		Frame = FRAME,
		Mask = MASK,
		Fill = FILL,
		Solid = FILL,
		Markup = MARKUP,
		/// <summary>
		/// SelectionMask follows Markup (5) and so is 6; Soft is 7.
		/// </summary>
		SelectionMask,
		Soft
	}

	public enum SaveMode
	{
		SaveNone,
		SaveImage,
		SaveImageRasterize,
		SaveTiff,
		SaveTiffRasterize,
		SaveAlbum,
		Failed = SaveNone,
		Picture = SaveImage,
		AlbumAsPicture = SaveImageRasterize,
		AlbumSquare = SaveAlbum,
		/// <summary>
		/// AlbumNoneSquare follows AlbumSquare (SaveAlbum, 5), giving 6, then ImageSequence 7 and
		/// FrameSequence 8.
		/// </summary>
		AlbumNoneSquare,
		ImageSequence,
		FrameSequence
	}
}
