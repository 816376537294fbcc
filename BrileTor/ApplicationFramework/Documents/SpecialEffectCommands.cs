/*
 * Keeps before and after page snapshots for canvas, oil-painting and glow effects, so each effect
 * can be undone and redone, along with the effect settings in force before and after. Constructors
 * store the results of cloning the given page or pages and keep both parameter sets. Execute and
 * Redo make Page return the after snapshot, and Undo makes it return the before snapshot. The
 * parameter pairs are only exposed through PreviousParms and CurrentParms for callers to read; the
 * commands themselves never use them or recompute pixels.
 */
using System;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// CanvasEffectCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class CanvasEffectCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		/// <summary>
		/// Null until the first Execute, Undo or Redo; after that it refers to one of the two
		/// snapshots.
		/// </summary>
		GraphicPage _result;
		CanvasParams _previouseParms;
		CanvasParams _currentParms;
		
		/// <summary>
		/// One-page form: both snapshots come from separate Clone calls on the same page, so Undo
		/// and Redo expose pages cloned from one source, and only the parameter pair differs.
		/// </summary>
		public CanvasEffectCommand(GraphicPage page,CanvasParams prevParms, CanvasParams parms)
		{
			_previouse = (GraphicPage)page.Clone();
			_after = (GraphicPage)page.Clone();
			_previouseParms = prevParms;
			_currentParms = parms;
		}
		/// <summary>
		/// Two-page form: prepage backs Undo, and nextpage backs Execute and Redo.
		/// </summary>
		public CanvasEffectCommand( GraphicPage prepage, GraphicPage nextpage, CanvasParams prevParms, CanvasParams parms)
		{
			_previouse = (GraphicPage)prepage.Clone();
			_after = (GraphicPage)nextpage.Clone();
			_previouseParms = prevParms;
			_currentParms = parms;
		}
		
		/// <summary>
		/// _result is null before the first command method runs, which is why it has its own null
		/// check.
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
		public CanvasParams PreviousParms
		{
			get{ return _previouseParms;}
		}
		public CanvasParams CurrentParms
		{
			get{ return _currentParms;}
		}
		
		/// <summary>
		/// Page stays null until this, Undo or Redo has been called.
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
	/// OilPaintingEffectCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class OilPaintingEffectCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		OilPaintingParams _previouseParms;
		OilPaintingParams _currentParms;
		
		/// <summary>
		/// Same one-page scheme as CanvasEffectCommand, with the oil-painting settings stored as
		/// given.
		/// </summary>
		public OilPaintingEffectCommand(GraphicPage page,OilPaintingParams prevParms, OilPaintingParams parms)
		{
			_previouse = (GraphicPage)page.Clone();
			_after = (GraphicPage)page.Clone();
			_previouseParms = prevParms;
			_currentParms = parms;
		}
		/// <summary>
		/// Both pages are cloned here, but the two parameter objects are stored without a Clone
		/// call.
		/// </summary>
		public OilPaintingEffectCommand( GraphicPage prepage, GraphicPage nextpage, OilPaintingParams prevParms, OilPaintingParams parms)
		{
			_previouse = (GraphicPage)prepage.Clone();
			_after = (GraphicPage)nextpage.Clone();
			_previouseParms = prevParms;
			_currentParms = parms;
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
		/// Returns the settings given as prevParms; CurrentParms returns those given as parms.
		/// </summary>
		public OilPaintingParams PreviousParms
		{
			get{ return _previouseParms;}
		}
		public OilPaintingParams CurrentParms
		{
			get{ return _currentParms;}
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
	/// GlowEffectCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class GlowEffectCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		GlowParams _previouseParms;
		GlowParams _currentParms;
		
		/// <summary>
		/// Both snapshots are cloned from one page, as in the one-page forms above.
		/// </summary>
		public GlowEffectCommand(GraphicPage page,GlowParams prevParms, GlowParams parms)
		{
			_previouse = (GraphicPage)page.Clone();
			_after = (GraphicPage)page.Clone();
			_previouseParms = prevParms;
			_currentParms = parms;
		}
		/// <summary>
		/// Two-page form, with prepage backing Undo and nextpage backing Execute and Redo.
		/// </summary>
		public GlowEffectCommand( GraphicPage prepage, GraphicPage nextpage, GlowParams prevParms, GlowParams parms)
		{
			_previouse = (GraphicPage)prepage.Clone();
			_after = (GraphicPage)nextpage.Clone();
			_previouseParms = prevParms;
			_currentParms = parms;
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
		public GlowParams PreviousParms
		{
			get{ return _previouseParms;}
		}
		public GlowParams CurrentParms
		{
			get{ return _currentParms;}
		}
		
		public override void Execute()
		{
			_result = _after;					
		}
		public override void Undo()
		{
			// Example sequence: Execute, Undo, Redo exposes the after page, then the before page,
			// then the after page again.
			_result = _previouse;
		}
		public override void Redo()
		{
			_result = _after;
		}
	}
}
