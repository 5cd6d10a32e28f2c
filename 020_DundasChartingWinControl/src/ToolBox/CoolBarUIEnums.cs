namespace Dundas.Charting.WinControl.ToolBox
{
	using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
	/// Cool Bar Button Style enumeration.
	/// </summary>
	[Description("Cool Bar Button Style enumeration.")]
	internal enum CoolBarButtonStyle
	{
        /// <summary>
        /// Button
        /// </summary>
        Button,

        /// <summary>
        /// Drop Down button
        /// </summary>
        DropDown, 

		/// <summary>
		/// Drop button
		/// </summary>
		DropButton,

		Normal = Button,
	}

	/// <summary>
	/// Cool Bar Button Style enumeration.
	/// </summary>
	[Description("Cool Bar Button Style enumeration.")]
	internal enum CoolBarButtonClickStyle
	{
        /// <summary>
        /// Default value
        /// </summary>
        None, 

		/// <summary>
		/// Vertical
		/// </summary>
		Vertical,

		/// <summary>
		/// Horizontal is the last member, with value 2. None is 0 and stays the default, so add new
		/// click styles after this one to keep the existing values intact.
		/// </summary>
		Horizontal,

		Normal = None,
	}
}
