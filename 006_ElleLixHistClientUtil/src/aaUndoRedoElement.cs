namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// This wraps the content of one undo/redo for event handling
	/// </summary>
	internal class aaUndoRedoElement
	{
		private object m_undoArgument;
		private object m_redoArgument;
		private IUndoRedo m_undoRedo;

		public aaUndoRedoElement(IUndoRedo undoRedo, object undoArgument, object redoArgument)
		{
            m_undoRedo     = undoRedo;
			m_undoArgument = undoArgument;
			m_redoArgument = redoArgument;
		}

		public void Undo()
		{
			m_undoRedo.Undo(m_undoArgument);
		}

		public void Redo()
		{
			m_undoRedo.Redo(m_redoArgument);
		}
	}
}
