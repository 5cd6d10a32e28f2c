namespace Dundas.Charting.WinControl.ToolBox
{
	using System;
	using System.ComponentModel;
	using System.Xml.XPath;
	using System.Windows;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Result Output Type enumeration.
    /// </summary>
    [Description("Result Output Type enumeration.")]
    internal enum ResultOutputType
    {
        /// <summary>
        /// Information result.
        /// </summary>
        Information,

        /// <summary>
        /// Error result.
        /// </summary>
        Error,

        /// <summary>
        /// Fatal error result.
        /// </summary>
        Fatal,

        /// <summary>
        /// Success result.
        /// </summary>
        Success
    }

	/// <summary>
	/// Result Output interface.
	/// </summary>
	[Description("Result Output interface.")]
	internal interface IResultOutput
	{
		/// <summary>
		/// Adds a result to the output.
		/// </summary>
		[Description("Adds a result to the output.")]
		void OutputResult(ResultOutputType resultType, string message);

		/// <summary>
		/// Indents the output.
		/// </summary>
		[Description("Indents the output.")]
		void Indent();

		/// <summary>
		/// Unindents the output.
		/// </summary>
		[Description("Unindents the output.")]
		void Unindent();
	}
}
