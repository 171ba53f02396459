/*
 * Holds separate last-in-first-out stacks of undo and redo entries of any type. It never moves
 * entries between the stacks, so callers push onto one stack what they pop from the other.
 */
using System.Collections.Generic;

namespace Utility
{
	public class UndoList<T>
	{
		private Stack<T> undoStack;
		private Stack<T> redoStack;

		public UndoList()
		{
			this.undoStack = new Stack<T>();
			this.redoStack = new Stack<T>();
		}

		public void PushUndo(T obj)
		{
			undoStack.Push(obj);
		}

		public void PushRedo(T obj)
		{
			redoStack.Push(obj);
		}

		/// <summary>
		/// Stack.Pop throws InvalidOperationException on an empty stack, so check CanUndo or
		/// CanRedo first.
		/// </summary>
		public T PopUndo()
		{
			return undoStack.Pop();
		}

		public T PopRedo()
		{
			return redoStack.Pop();
		}

		public void ClearRedo()
		{
			redoStack.Clear();
		}

		public void Clear()
		{
			undoStack.Clear();
			redoStack.Clear();
		}

		public int GetUndoSize()
		{
			return undoStack.Count;
		}

		public int GetRedoSize()
		{
			return redoStack.Count;
		}

		public bool CanUndo()
		{
			return (undoStack.Count > 0);
		}

		public bool CanRedo()
		{
			return (redoStack.Count > 0);
		}
	}
}
