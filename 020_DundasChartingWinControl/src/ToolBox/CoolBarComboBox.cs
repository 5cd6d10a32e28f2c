using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl.ToolBox
{
	/// <summary>
	/// Cool Bar Combo Box class
	/// </summary>
	[Description("Cool Bar Combo Box class")]
	internal class CoolBarComboBox : CoolBarItem
	{

		#region Fields
		
		/// <summary>
		/// The combo box behind the cool bar item
		/// </summary>
		[Description("The combo box behind the cool bar item")]
		private CoolBarComboBoxControl comboBox;
				
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		[Description("Constructor")]
		public CoolBarComboBox(int comboWidth)
			: base()
		{
			// The inner control keeps a reference back to this item so it can forward its
			// selection and text changes here.
			this.comboBox = new CoolBarComboBoxControl(this, comboWidth);
		}

		#endregion
		#region Properties

		/// <summary>
		/// The Control inside the cool bar item
		/// </summary>
		[Browsable(true)]
		[Description("The Control inside the cool bar item")]
		[Category("Data")]
        public override Control Control
        {
            get { return this.comboBox; }
        }
		#endregion
		#region Methods

		/// <summary>
		/// Recalculates the size of the combo box contents
		/// </summary>
		[Description("Recalculates the size of the combo box contents")]
		public override Size RecalcSize()
		{
			return comboBox.RecalcSize();
		}

		/// <summary>
		/// Recalculate the layout of the combo box contents
		/// </summary>
		[Description("Recalculate the layout of the combo box contents")]
		public override void RecalcLayout()
		{
			// With an owner, layout is done by the owning bar, which sizes every item including
			// this one; without one, the combo box sizes itself.
			if (Owner != null)
			{
				Owner.RecalcLayout();
			}
			else
			{
				ResizeContent(RecalcSize());
			}
		}

		/// <summary>
		/// Resize the contents of the combo box to a given size
		/// </summary>
		[Description("Resize the contents of the combo box to a given size")]
		public override void ResizeContent(Size size)
		{
			comboBox.Size = size;
		}
		#endregion

		#region Events

		/// <summary>
		/// The SelectedIndexChanged event
		/// </summary>
		[Description("The SelectedIndexChanged event")]
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Raises the SelectedIndexChanged event
		/// </summary>
		[Description("Raises the SelectedIndexChanged event")]
		public void RaiseSelectedIndexChangedEvent()
		{
			// Called by the inner control to forward its change; it is never called while the
			// control is being populated.
			OnSelectedIndexChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event
		/// </summary>
		[Description("Handles the SelectedIndexChanged event")]
		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			// No handlers attached means nothing is raised.
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, e);
			}
		}

		/// <summary>
		/// The TextChanged event
		/// </summary>
		[Description("The TextChanged event")]
		public event EventHandler TextChanged;
		/// <summary>
		/// Raises the TextChanged event
		/// </summary>
		[Description("Raises the TextChanged event")]
		public void RaiseTextChangedEvent()
		{
			// Called by the inner control to forward its change; it is never called while the
			// control is being populated.
			OnTextChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Handles the TextChanged event
		/// </summary>
		[Description("Handles the TextChanged event")]
		protected virtual void OnTextChanged(EventArgs e)
		{
			if (TextChanged != null)
			{
				TextChanged(this, e);
			}
		}		

		#endregion
	}
}
