/*
 * Keeps a bounded undo/redo history as a list with a cursor. Entries before _undos can be undone,
 * and entries from _undos onward can be redone.
 */
using System;
using System.Collections;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	// Undo/Redo manager.
	/// </summary>
	public class aaUndoRedoManager
	{
		int _maximumElements;
		int _undos;
		ArrayList _elements;

		public aaUndoRedoManager(int maximumElements)
		{
            _maximumElements = maximumElements;
            _elements = new ArrayList();
            _undos = 0;
		}
		
		public bool CanUndo
		{
            get { return ( _undos > 0 ); }
		}
		
		public void Undo()
		{
			if( CanUndo )
				((aaUndoRedoElement)_elements[--_undos]).Undo();
		}
		
		public bool CanRedo
		{
            get { return ( ( _elements.Count - _undos ) > 0 ); }
		}
		
		public void Redo()
		{
			if( CanRedo )
				((aaUndoRedoElement)_elements[_undos++]).Redo();
		}
		
		public void Add( IUndoRedo undoRedo, object undoArgument,object redoArgument )
		{
			// Adding a new action drops every entry that could still be redone.
			if( _undos < _elements.Count )
				_elements.RemoveRange( _undos, _elements.Count - _undos );

			_elements.Add( new aaUndoRedoElement( undoRedo,undoArgument,redoArgument ) );
			++_undos;

			// Over the limit, the oldest entry is removed. Example: with a limit of 2, three adds
			// keep the last two entries and leave _undos at 2.
			if( _elements.Count > _maximumElements)
			{
				_elements.RemoveAt( 0 );
				_undos = _elements.Count;
			}
		}
	}
}
