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
        Skip,

        // Other names the plug-ins use for the same actions.
        Cancel = Skip,
        DoNotImport = Skip,
        DoNothing = Skip,
        Nothing = Skip,
        Overwrite = Replace,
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

        // Names the plug-ins give to the handling they ask for, as combinations of the above.
        Continue = LogSource,
        ContinueWithNext = LogSource,
        LogError = LogSource,
        Skip = LogTarget,
        SkipAll = LogTarget,
        PerformCustomOperation = LogTarget,
        ExceptionSecondary = LogTarget,
        Ok = ShowMessageBox,
        ShowErrorMessage = ShowMessageBox,
        AbortJob = ShowMessageBox | LogSource,
        ExceptionPrimary = ShowMessageBox | LogTarget,
    }

    public enum GalaxyAttributeContext
    {
        [LocalizableDescription("lblCustomProperty", typeof(Resources))]
        CustomProperty,

        [LocalizableDescription("lblField", typeof(Resources))]
        Field,

        [LocalizableDescription("lblUDA", typeof(Resources))]
        UDA,

        // Other names the plug-ins use: a custom property of the graphic (the default context),
        // a field attribute ("smart") and a user-defined attribute ("custom") of the object.
        Default = CustomProperty,
        AttributeName = CustomProperty,
        GraphicAttribute = CustomProperty,
        Template = CustomProperty,
        AutomationGraphicContainer = CustomProperty,
        Smart = Field,
        Custom = UDA,
    }

    public enum GalaxyGraphicContext
    {
        [LocalizableDescription("lblAutomation", typeof(Resources))]
        Automation,

        [LocalizableDescription("lblToolbox", typeof(Resources))]
        GraphicToolbox,

        // Other names the plug-ins use: symbols owned by templates (automation objects) and
        // stand-alone symbols of the galaxy's graphic toolbox.
        Template = Automation,
        GraphicTemplates = Automation,
        Galaxy = GraphicToolbox,
        GraphicInstances = GraphicToolbox,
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

        // Other names the plug-ins use for the same states.
        Canceled = Cancelled,
        Working = Exporting,
        Success = Succeed,
        Error = Failed,
        NotImporting = Ready,
        Cannot = ReadyToImport,
    }
}
