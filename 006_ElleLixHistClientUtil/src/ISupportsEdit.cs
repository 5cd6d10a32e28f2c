namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Edit commands supported by a view
	/// </summary>
	public interface ISupportsEdit
	{
		bool CanUndo { get; }
		void Undo();

		bool CanRedo { get; }
		void Redo();

		bool CanCut { get; }
		void Cut();

		bool CanCopy { get; }
		void Copy();

		bool CanPaste { get; }
		void Paste();

		bool CanSelectAll { get; }
		void SelectAll();

		bool CanDelete { get; }
		void Delete();
	}
}
