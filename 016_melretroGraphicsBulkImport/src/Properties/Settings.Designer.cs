using System;
using System.Configuration;

namespace melretro.GraphicsBulkImport.Properties
{
    /// <summary>
    /// Settings provides the general singleton instance.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Provides persisted instance.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ccecb175-387e-4634-8d10-adf767088a88")]
        public global::System.Guid LastPlugin
        {
            get
            {
                return ((global::System.Guid)(this["LastPlugin"]));
            }
            set
            {
                this["LastPlugin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800")]
        public int MaxElementsPerGraphic
        {
            get
            {
                return ((int)(this["MaxElementsPerGraphic"]));
            }
            set
            {
                this["MaxElementsPerGraphic"] = value;
            }
        }
    }
}
