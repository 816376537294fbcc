namespace BrileTor.SystemFramework
{
	/// <summary>
	/// How a photo viewer shows its page. Callers spell the four modes in many ways; each
	/// spelling equals the mode it stands for in the forms that use it.
	/// </summary>
	public enum DisplayMode
	{
		/// <summary>One image pixel per screen pixel.</summary>
		ActualSize = 0,
		/// <summary>Scaled by the viewer's zoom factor.</summary>
		Zoom = 1,
		/// <summary>The whole image fitted in the view, keeping its proportions.</summary>
		ZoomFit = 2,
		/// <summary>The image stretched over the whole view.</summary>
		Stretch = 3,
		/// <summary>The pages laid out side by side.</summary>
		Matrix = 4,

		Actual = ActualSize, ACTUAL = ActualSize, Actual_Size = ActualSize, DISPLAY_ACTUAL_SIZE = ActualSize,
		Original = ActualSize, Normal = ActualSize, FIXED = ActualSize, DirectZoom = ActualSize,

		ZOOM = Zoom, DISPLAY_ZOOM = Zoom, ZoomBy = Zoom, ZoomFactor = Zoom, SpecifiedZoom = Zoom,
		NoFit = Zoom, Fixed_Size = Zoom, NORMAL = Zoom,

		Fit = ZoomFit, FitToSize = ZoomFit, FitToWindow = ZoomFit, Fit_To_Page = ZoomFit, DISPLAY_FIT = ZoomFit,
		ZoomToFit = ZoomFit, Relative = ZoomFit, AdjustToRect = ZoomFit, STRETCH = ZoomFit, Maximize = ZoomFit,

		DISPLAY_STRETCH = Stretch, Stretch_To_Fit = Stretch, DirectStretch = Stretch, FILL = Stretch,
		Fullscreen = Stretch, Preview = Stretch, None = Stretch, NONE = Stretch
	}

	/// <summary>
	/// Length units for Utils.ConvertToPixels.
	/// </summary>
	public enum Unit
	{
		Inch = 0,
		Centermeter = 1,
		Millimeter = 2,
		Inches = Inch, Inche = Inch,
		mm = Millimeter
	}

	/// <summary>
	/// Kind of a media file, from its extension (Utils.GetMediaType).
	/// </summary>
	public enum MediaType
	{
		Photo = 0,
		Video = 1,
		Audio = 2,
		Unknown = 3,
		Image = Photo, IMAGE = Photo,
		VIDEO = Video, Movie = Video,
		SONG = Audio
	}

	/// <summary>
	/// The colour range an HSL change applies to.
	/// </summary>
	public enum HueRange
	{
		All, Red, Yellow, Green, Cyan, Blue, Magenta
	}

	/// <summary>
	/// Direction of a canvas texture or effect.
	/// </summary>
	public enum Directions
	{
		Up, Down, Left, Right,
		TopLeftToBottomRight, TopRightToBottomLeft, BottomLeftToTopRight, BottomRightToTopLeft,
		Top = Up, Bottom = Down
	}

	/// <summary>
	/// The tones a colour-balance change applies to.
	/// </summary>
	public enum TransferMode
	{
		Shadows, Midtones, Highlights,
		Shadow = Shadows
	}
}
