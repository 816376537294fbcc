/*
 * Defines one undoable command for each of several image-enhancement operations, all following the
 * same snapshot scheme. Each command is constructed from the page before and the page after the
 * operation and keeps what Clone returns for both; it never touches pixels itself. Execute and
 * Redo make Page return the after snapshot and Undo makes it return the before snapshot, so Page
 * is null until one of them has run. Dispose calls Dispose on each snapshot field that is not
 * null.
 */
using System;
using System.Drawing;
using Graph = System.Drawing.Graphics;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// CropCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class CropCommand : UndoableCommand
	{
		/// <summary>
		/// Snapshot exposed by Undo.
		/// </summary>
		GraphicPage _previouse;
		/// <summary>
		/// Snapshot exposed by Execute and Redo.
		/// </summary>
		GraphicPage _after; 
		/// <summary>
		/// Once a command method has run, this refers to one of the two snapshots above rather than
		/// to a third page.
		/// </summary>
		GraphicPage _result;

		/// <summary>
		/// The command holds the results of Clone, not the caller's references, so later changes
		/// made through those references are not seen through Page; a null argument throws
		/// NullReferenceException at the Clone call.
		/// </summary>
		public CropCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		/// <summary>
		/// Each field is checked because _result stays null if Execute, Undo and Redo were never
		/// called.
		/// </summary>
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		
		/// <summary>
		/// Redo performs the same assignment, so calling Execute and then Redo leaves Page
		/// unchanged.
		/// </summary>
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
	/// DespeckleCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class DespeckleCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Stored only so callers can read it back through DespeckleParms; Execute, Undo and Redo
		/// never use it.
		/// </summary>
		DespeckleParms _despeckleParms;
		/// <summary>
		/// Unlike the crop form, this constructor also records the despeckle settings; the
		/// parameters are stored without a Clone call.
		/// </summary>
		public DespeckleCommand( GraphicPage prevpage, GraphicPage aftpage, DespeckleParms parms)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
			_despeckleParms = parms;
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		public DespeckleParms DespeckleParms
		{
			get{ return _despeckleParms;}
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
	/// AutoContrastCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class AutoContrastCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Same snapshot scheme as CropCommand; no settings are recorded, so only the two pages
		/// describe the edit.
		/// </summary>
		public AutoContrastCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		
		public override void Execute()
		{
			// Example sequence: Execute exposes the after page, Undo the before page, and Redo the
			// after page again. Calling Undo twice in a row still exposes the before page, because
			// each call only assigns.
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
	/// ColorEnhanceCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class ColorEnhanceCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// The two arguments may be the same page object; each still gets its own Clone call, and
		/// each field keeps one of the results.
		/// </summary>
		public ColorEnhanceCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		
		/// <summary>
		/// Must run before Page is read, since Page returns null until a command method has
		/// assigned _result.
		/// </summary>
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
	/// normalizeCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class NormalizeCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Same two-snapshot constructor as the other parameterless commands in this file.
		/// </summary>
		public NormalizeCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		
		public override void Execute()
		{
			_result = _after;					
		}
		public override void Undo()
		{
			// Only swaps which snapshot is exposed; the after snapshot stays held, so a later Redo
			// can return to it.
			_result = _previouse;
		}
		public override void Redo()
		{
			_result = _after;
		}
	}
	/// <summary>
	/// LevelCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class LevelCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// No level settings are stored; the two pages alone describe the edit.
		/// </summary>
		public LevelCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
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
	/// SepiaCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class SepiaCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Takes the page before and the page after the sepia step; the command never derives one
		/// from the other.
		/// </summary>
		public SepiaCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		
		public override void Execute()
		{
			// Execute has no effect beyond this assignment, so calling it repeatedly is harmless
			// to the snapshots.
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
	/// grayscaleCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class GrayScaleCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Same scheme: the before snapshot backs Undo and the after snapshot backs Execute and
		/// Redo.
		/// </summary>
		public GrayScaleCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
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
	/// HSVStretchCommand and HSVCommand。
	/// </summary>
	[CLSCompliant(true)]



	public class HSVStretchCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// No stretch settings are stored, unlike HSVCommand below, which records an HSLParam.
		/// </summary>
		public HSVStretchCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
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
	/// Adds an HSLParam to the two-snapshot scheme, exposed read-only through the HSLParam
	/// property.
	/// </summary>
	[CLSCompliant(true)]
	public class HSVCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Settings kept for callers to read back; they take no part in Execute, Undo or Redo.
		/// </summary>
		HSLParam _param;
		/// <summary>
		/// The parameter is stored without a Clone call, while both pages are cloned.
		/// </summary>
		public HSVCommand( GraphicPage prevpage, GraphicPage aftpage, HSLParam parm)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
			_param = parm;
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		/// <summary>
		/// The property shares its type's name, so inside this class the name HSLParam refers to
		/// the property unless it is qualified.
		/// </summary>
		public HSLParam HSLParam
		{
			get{ return _param;}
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
	/// UnsharpMaskCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class UnsharpMaskCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Same two-page constructor; no sharpening settings are recorded.
		/// </summary>
		public UnsharpMaskCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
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
	/// SharpenCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class SharpenCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// Takes the page before and the page after sharpening and keeps the results of cloning
		/// both.
		/// </summary>
		public SharpenCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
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
	/// RedEyeRemovalCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class RedEyeRemovalCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// The regions that were corrected are not recorded; only the before and after pages are
		/// kept.
		/// </summary>
		public RedEyeRemovalCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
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
	/// CloneCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class CloneCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		/// <summary>
		/// The class name aside, this constructor makes exactly the same two Clone calls on the
		/// before and after pages as the other commands do.
		/// </summary>
		public CloneCommand( GraphicPage prevpage, GraphicPage aftpage)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
		}
		
		public override void Dispose()
		{
			if(_previouse!=null)
			{
				_previouse.Dispose();
			}
			if(_after!=null)
			{
				_after.Dispose();
			}
			if(_result!=null)
			{
				_result.Dispose();
			}
		}

		public override GraphicPage Page
		{
			get{ return _result;}
		}
		
		public override void Execute()
		{
			_result = _after;					
		}
		public override void Undo()
		{
			_result = _previouse;
		}
		/// <summary>
		/// Redo is a plain reassignment, so it works whether or not Undo was called first.
		/// </summary>
		public override void Redo()
		{
			_result = _after;
		}
	}

}
