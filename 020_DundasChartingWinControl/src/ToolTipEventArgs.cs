using System;
using System.ComponentModel;

namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// ToolTipEventArgs class is used by OnGetToolTipText event
	/// which is called to get a tool tip text befor it is displayed.
	/// </summary>
	public class ToolTipEventArgs : EventArgs
	{
		#region Private fields

		private int x = 0;
		private int y = 0;
		private string text = "";
		/// <summary>
		/// The constructor always replaces this default with the result passed in.
		/// </summary>
		private HitTestResult result = new HitTestResult();

		#endregion

		/// <summary>
		/// ToolTipEvent class constructor.
		/// </summary>
		/// <param name="x">Current mouse X coordinate.</param>
		/// <param name="y">Current mouse Y coordinate.</param>
		/// <param name="text">Current tool tip.</param>
		/// <param name="result">Hit test result.</param>
		public ToolTipEventArgs(int x, int y, string text, HitTestResult result)
		{
			this.x = x;
			this.y = y;
			// A single space or an empty string here means no tool tip.
			this.text = text;
			this.result = result;
		}

		#region Properties

		/// <summary>
		/// Chart X coordinate
		/// </summary>
		[
		Description("Mouse X coordinate."),
		]
		public int X
		{
			get
			{
				return this.x;
			}
		}

		/// <summary>
		/// Hit Test Result Object
		/// </summary>
		[
		Description("Hit Test Result Object."),
		]
		public HitTestResult HitTestResult
		{
			get
			{
				return this.result;
			}
		}

		/// <summary>
		/// Chart Y coordinate
		/// </summary>
		[
		Description("Mouse Y coordinate."),
		]
		public int Y
		{
			get
			{
				return this.y;
			}
		}

		/// <summary>
		/// Tool Tip text
		/// </summary>
		[
		Description("The text which is going to be displayed as a Tool Tip."),
		]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				// Text is the only writable member. Selection reads it after raising the event,
				// and "" or " " hides the tool tip.
				this.text = value;
			}
		}

		#endregion
	}
}
