namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Implemented by objects whose changes can be undone and redone
	/// </summary>
	public interface IUndoRedo
	{
		void Undo(object argument);
		void Redo(object argument);
	}
}
