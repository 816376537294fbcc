using System;
using System.Collections;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Runs commands and keeps the undo and redo stacks. A new command empties the redo stack;
	/// commands that cannot be undone are run and dropped.
	/// </summary>
	public class CommandManager : IDisposable
	{
		private Stack m_undo = new Stack();
		private Stack m_redo = new Stack();

		public bool Undoable
		{
			get { return m_undo.Count > 0; }
		}

		public bool Redoable
		{
			get { return m_redo.Count > 0; }
		}

		public void ExecuteCommand(Command command)
		{
			command.Execute();
			if (command is UndoableCommand)
			{
				Empty(m_redo);
				m_undo.Push(command);
			}
		}

		/// <summary>
		/// Undoes the last command and returns it, or returns null when there is none.
		/// </summary>
		public Command Undo()
		{
			if (m_undo.Count == 0)
				return null;
			UndoableCommand command = (UndoableCommand)m_undo.Pop();
			command.Undo();
			m_redo.Push(command);
			return command;
		}

		/// <summary>
		/// Redoes the last undone command and returns it, or returns null when there is none.
		/// </summary>
		public Command Redo()
		{
			if (m_redo.Count == 0)
				return null;
			UndoableCommand command = (UndoableCommand)m_redo.Pop();
			command.Redo();
			m_undo.Push(command);
			return command;
		}

		public void Clear()
		{
			Empty(m_undo);
			Empty(m_redo);
		}

		public void Dispose()
		{
			Clear();
		}

		private static void Empty(Stack stack)
		{
			while (stack.Count > 0)
				((Command)stack.Pop()).Dispose();
		}
	}
}
