using System;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Keeps clones of the page before and after an adjustment; undo shows the first, execute and
	/// redo the second. The subclasses add the adjustment's parameters before and after.
	/// </summary>
	public abstract class PageSnapshotCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after;
		GraphicPage _result;

		protected PageSnapshotCommand(GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}

		public override void Dispose()
		{
			if (_previouse != null) _previouse.Dispose();
			if (_after != null) _after.Dispose();
		}

		public override GraphicPage Page
		{
			get { return _result; }
		}

		public override void Execute()
		{
			_result = _after;
		}

		public override void Undo()
		{
			_result = _previouse;
		}

		public override void Redo()
		{
			_result = _after;
		}
	}

	/// <summary>
	/// Brightness, contrast, sharpen and colour adjustments of the edit forms.
	/// </summary>
	public class ImageCommand : PageSnapshotCommand
	{
		ImageParms _previouseParms;
		ImageParms _currentParms;

		public ImageCommand(GraphicPage prevpage, GraphicPage aftpage, ImageParms prevParms, ImageParms parms)
			: base(prevpage, aftpage)
		{
			_previouseParms = prevParms;
			_currentParms = parms;
		}

		public ImageParms PreviousParms { get { return _previouseParms; } }
		public ImageParms CurrentParms { get { return _currentParms; } }
	}

	/// <summary>
	/// Monochrome conversions of the colour forms.
	/// </summary>
	public class MonochromeCommand : PageSnapshotCommand
	{
		MonochromeParam _previouseParms;
		MonochromeParam _currentParms;

		public MonochromeCommand(GraphicPage prevpage, GraphicPage aftpage, MonochromeParam prevParms, MonochromeParam parms)
			: base(prevpage, aftpage)
		{
			_previouseParms = prevParms;
			_currentParms = parms;
		}

		public MonochromeParam PreviousParms { get { return _previouseParms; } }
		public MonochromeParam CurrentParms { get { return _currentParms; } }
	}

	/// <summary>
	/// Hue, saturation and lightness adjustments.
	/// </summary>
	public class HSLCommand : PageSnapshotCommand
	{
		HSLParam _previouseParms;
		HSLParam _currentParms;

		public HSLCommand(GraphicPage prevpage, GraphicPage aftpage, HSLParam prevParms, HSLParam parms)
			: base(prevpage, aftpage)
		{
			_previouseParms = prevParms;
			_currentParms = parms;
		}

		public HSLParam PreviousParms { get { return _previouseParms; } }
		public HSLParam CurrentParms { get { return _currentParms; } }
	}
}
