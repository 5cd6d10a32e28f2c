using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace Dundas.Charting.WinControl.ToolBox
{
	/// <summary>
	/// Cool Bar Combo Box Control class
	/// </summary>
	[Description("Cool Bar Combo Box Control class")]
	internal class CoolBarComboBoxControl : ComboBox
	{
		#region Fields

		/// <summary>
		/// The outer combo box item for this control
		/// </summary>
		[Description("The outer combo box item for this control")]
		private CoolBarComboBox comboBox;

		/// <summary>
		/// The width of the combo box
		/// </summary>
		[Description("The width of the combo box")]
		private int comboWidth;

		/// <summary>
		/// The height of the combo box
		/// </summary>
		[Description("The height of the combo box")]
		private int comboHeight;

		/// <summary>
		/// The in-population semaphore.
		/// </summary>
		[Description("The in-population semaphore.")]
		private bool inPopulation = false;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		[Description("Constructor")]
		public CoolBarComboBoxControl(CoolBarComboBox comboBox, int comboWidth)
			: base()
		{
			this.comboBox = comboBox;
			this.comboWidth = comboWidth;
			// The height is captured once, from the combo box's default height, so RecalcSize
			// later returns this fixed height together with the width given at construction.
			this.comboHeight = Height;
			// Not selectable and not a tab stop, so the toolbar's combo box never takes focus by
			// tabbing.
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
		}
		#endregion

		#region Properties

		/// <summary>
		/// The CoolBar owner of the combo box
		/// </summary>
		[Browsable(false)]
		[Description("The CoolBar owner of the combo box")]
		[ReadOnly(true)]
		public CoolBar Owner
		{
			get
			{
				// Reads the owner of the outer item, so it is null while the item has no owner.
				return ComboBox.Owner;
			}
		}

		/// <summary>
		/// The CoolBarComboBox item for the combo box
		/// </summary>
		[Description("The CoolBarComboBox item for the combo box")]
		[Browsable(false)]
		[ReadOnly(true)]
		public CoolBarComboBox ComboBox
		{
			get
			{
				return comboBox;
			}
		}

		/// <summary>
		/// The in-population semaphore.
		/// </summary>
		[Description("The in-population semaphore.")]
		[Browsable(false)]
		[ReadOnly(true)]
		public bool InPopulation
		{
			get
			{
				return inPopulation;
			}
			set
			{
				// Set this to true while filling or clearing the item list, so those programmatic
				// changes are not forwarded as user changes.
				inPopulation = value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Recalculates the size of the combo box contents
		/// </summary>
		[Description("Recalculates the size of the combo box contents")]
		public Size RecalcSize()
		{
			return new Size(comboWidth, comboHeight);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the selected index changed event
		/// </summary>
		[Description("Handles the selected index changed event")]
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// The forwarded event is raised before the base handler, so listeners on the item run
			// before listeners on this control.
			if (InPopulation == false)
			{
				ComboBox.RaiseSelectedIndexChangedEvent();
			}
			base.OnSelectedIndexChanged (e);
		}

		/// <summary>
		/// Handles the text changed event
		/// </summary>
		[Description("Handles the text changed event")]
		protected override void OnTextChanged(EventArgs e)
		{
			// The forwarded event is raised before the base handler, so listeners on the item run
			// before listeners on this control.
			if (InPopulation == false)
			{
				ComboBox.RaiseTextChangedEvent();
			}
			base.OnTextChanged (e);
		}

		#endregion
	}
}
