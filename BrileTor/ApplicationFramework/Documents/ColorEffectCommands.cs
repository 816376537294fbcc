/*
 * Holds before and after snapshots of a page for a color-balance or shadow edit, so the edit can
 * be undone and redone by switching which snapshot is exposed. Each constructor stores the results
 * of cloning the given pages, plus the effect parameters. Execute and Redo point the exposed page
 * at the after snapshot, Undo points it at the before snapshot, and Page returns whichever was
 * chosen last. No pixels are recomputed here, because the caller supplies both states.
 */
using System;
using BrileTor.GraphicObjects;
using BrileTor.SystemFramework;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// ColorBalanceCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class ColorBalanceCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after; 
		GraphicPage _result;
		ColorBalanceParam _previouseParms;
		ColorBalanceParam _currentParms;
		
		/// <summary>
		/// Both snapshots come from two Clone calls on the same page, so Undo and Redo expose pages
		/// cloned from one source, and only the parameter pair tells them apart.
		/// </summary>
		public ColorBalanceCommand(GraphicPage page,ColorBalanceParam prevParms, ColorBalanceParam parms)
		{
			_previouse = (GraphicPage)page.Clone();
			_after = (GraphicPage)page.Clone();
			_previouseParms = prevParms;
			_currentParms = parms;
		}
		public ColorBalanceCommand( GraphicPage prepage, GraphicPage nextpage, ColorBalanceParam prevParms, ColorBalanceParam parms)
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

		/// <summary>
		/// Null until Execute, Undo or Redo has run once.
		/// </summary>
		public override GraphicPage Page
		{
			get{ return _result;}
		}
		public ColorBalanceParam PreviousParms
		{
			get{ return _previouseParms;}
		}
		public ColorBalanceParam CurrentParms
		{
			get{ return _currentParms;}
		}
		/// <summary>
		/// Red, Green and Blue all read from the parameters given as prevParms, not from
		/// CurrentParms.
		/// </summary>
		public int Red
		{
			get{return PreviousParms.Red;}
		}
		public int Green
		{
			get{return PreviousParms.Green;}
		}
		public int Blue
		{
			get{return PreviousParms.Blue;}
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
	/// ShadowCommand 的摘要说明。
	/// </summary>
	[CLSCompliant(true)]
	public class ShadowCommand : UndoableCommand
	{
		GraphicPage _previouse;
		GraphicPage _after;
		GraphicPage _result;
		ShadowParms _shadowParms;
		public ShadowCommand( GraphicPage prevpage, GraphicPage aftpage, ShadowParms parms)
		{
			_previouse = (GraphicPage)prevpage.Clone();
			_after = (GraphicPage)aftpage.Clone();
			_shadowParms = parms;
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
		public ShadowParms ShadowParms
		{
			get{ return _shadowParms;}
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
}
