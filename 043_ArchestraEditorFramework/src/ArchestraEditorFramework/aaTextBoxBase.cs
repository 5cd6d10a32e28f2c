using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// Text box that reports Return and Escape and asks its subclass to save when the user leaves it.
	/// </summary>
	public class aaTextBoxBase : TextBox
	{
		[Category("Archestra")]
		public event ReturnKeyPressedEventHandler ReturnKeyPressed;

		[Category("Archestra")]
		public event EscapeKeyPressedEventHandler EscapeKeyPressed;

		protected virtual void OnReturnKeyPressed(EventArgs e)
		{
			if (ReturnKeyPressed != null)
			{
				ReturnKeyPressed(this, e);
			}
		}

		protected virtual void OnEscapeKeyPressed(EventArgs e)
		{
			if (EscapeKeyPressed != null)
			{
				EscapeKeyPressed(this, e);
			}
		}

		/// <summary>Called when the entered text should be written (the box loses the focus).</summary>
		protected virtual void OnSaveData(EventArgs e)
		{
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// A multi-line box keeps Return for new lines.
			if (keyData == Keys.Return && !Multiline)
			{
				OnReturnKeyPressed(EventArgs.Empty);
				return true;
			}
			if (keyData == Keys.Escape)
			{
				OnEscapeKeyPressed(EventArgs.Empty);
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnLeave(EventArgs e)
		{
			OnSaveData(EventArgs.Empty);
			base.OnLeave(e);
		}
	}
}
