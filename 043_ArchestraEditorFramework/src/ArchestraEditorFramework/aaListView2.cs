using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// Summary description for aaListView2.
	/// Overide aaListView to disable AddDelete button on grid in edit mode
	/// </summary>
	public class aaListView2 : aaListView
	{
		public aaListView2()
		{
		}

		/// <summary>
		/// Edits in column zero are not started at all. Only later columns disable add/delete and
		/// reach base.StartEdit.
		/// </summary>
		protected override void StartEdit(string sText)
		{
			// If first column, no need to disable
			if (m_ColEdit>0)
			{
				UserDefinedEditor.UserDefinedEditor userEditor = (UserDefinedEditor.UserDefinedEditor)m_ParentForm;
				if (userEditor != null)
				{
					userEditor.EnableAddDeleteFunc(false);
				}
				base.StartEdit(sText);
			}
		}
	}
}
