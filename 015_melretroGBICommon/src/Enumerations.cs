namespace melretro.GBI.Common
{
    using System;
    using global::MVVMHelper;
    using melretro.GBI.Common.Localization;

    /// <summary>
    /// Each label is read from Resources by its key. Members have implicit values 0 to 3, so
    /// reordering them changes their numbers.
    /// </summary>
    public enum ActionIfExists
    {
        [LocalizableDescription("lblAsk", typeof(Resources))]
        Ask,

        [LocalizableDescription("lblReplace", typeof(Resources))]
        Replace,

        [LocalizableDescription("lblRename", typeof(Resources))]
        Rename,

        [LocalizableDescription("lblSkip", typeof(Resources))]
        Skip
    }

    public enum AttributeImportStatus
    {
        Create,
        Bound,
        NotBound,
        Ask,
        Undetermined,
    }

    /// <summary>
    /// Defines an action which is done when an exception occurs.
    /// </summary>
    [Flags]
    public enum ErrorHandlingAction
    {
        /// <summary>
        /// Values are distinct powers of two so they combine, e.g. ShowMessageBox | LogSource is 5.
        /// DoNothing is zero, so HasFlag(DoNothing) is always true.
        /// </summary>
        DoNothing = 0,
        ShowMessageBox = 1,
        LogGlobal = 2,
        LogSource = 4,
        LogTarget = 8,
    }

    public enum GalaxyAttributeContext
    {
        [LocalizableDescription("lblCustomProperty", typeof(Resources))]
        CustomProperty,

        [LocalizableDescription("lblField", typeof(Resources))]
        Field,

        [LocalizableDescription("lblUDA", typeof(Resources))]
        UDA,
    }

    public enum GalaxyGraphicContext
    {
        [LocalizableDescription("lblAutomation", typeof(Resources))]
        Automation,

        [LocalizableDescription("lblToolbox", typeof(Resources))]
        GraphicToolbox,
    }

    public enum ImportHorizontalAlignment
    {
        [LocalizableDescription("lblAutomatic", typeof(Resources))]
        Automatic,

        [LocalizableDescription("lblLeft", typeof(Resources))]
        Left,

        [LocalizableDescription("lblCenter", typeof(Resources))]
        Center,

        [LocalizableDescription("lblRight", typeof(Resources))]
        Right,

        [LocalizableDescription("lblStretch", typeof(Resources))]
        Stretch
    }

    /// <summary>
    /// Numbering is implicit, from 0 for Ready to 6 for Cancelled, following declaration order.
    /// </summary>
    public enum ImportStatus
    {
        Ready,
        Exporting,
        ReadyToImport,
        Importing,
        Succeed,
        Failed,
        Cancelled,
    }
}
