using System;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// An action that CommandManager executes.
	/// </summary>
	public abstract class Command : IDisposable
	{
		public abstract void Execute();

		public virtual void Dispose()
		{
		}
	}

	/// <summary>
	/// A command that can be taken back and done again; Page is the page it leaves in place.
	/// </summary>
	public abstract class UndoableCommand : Command
	{
		public abstract GraphicPage Page
		{
			get;
		}

		public abstract void Undo();

		public abstract void Redo();
	}
}
