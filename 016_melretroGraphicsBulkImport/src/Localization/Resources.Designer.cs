namespace melretro.GraphicsBulkImport.Localization {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
		#region Constructors

		internal Resources() {
        }

		#endregion Constructors

		/// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("melretro.GraphicsBulkImport.Localization.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

		/// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Operation cancelled. 
        ///The following elements were imported:.
        /// </summary>
        public static string ImportCancelledMessage {
            get {
                return ResourceManager.GetString("ImportCancelledMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Computation correctly terminated. All Graphics and SmartElements were imported correctly.
        /// </summary>
        public static string ImportCompletedMessage {
            get {
                return ResourceManager.GetString("ImportCompletedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Computation terminated with errors:.
        /// </summary>
        public static string ImportCompletedWithErrorMessage {
            get {
                return ResourceManager.GetString("ImportCompletedWithErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Import Completed.
        /// </summary>
        public static string ImportDoneCaption {
            get {
                return ResourceManager.GetString("ImportDoneCaption", resourceCulture);
            }
        }
        
        public static string lblAbout {
            get {
                return ResourceManager.GetString("lblAbout", resourceCulture);
            }
        }
        
        public static string lblAvailableSources {
            get {
                return ResourceManager.GetString("lblAvailableSources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cancelling....
        /// </summary>
        public static string lblCancelling {
            get {
                return ResourceManager.GetString("lblCancelling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Help.
        /// </summary>
        public static string lblHelp {
            get {
                return ResourceManager.GetString("lblHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Import.
        /// </summary>
        public static string lblImport {
            get {
                return ResourceManager.GetString("lblImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Import Execution.
        /// </summary>
        public static string lblImportingDialogTitle {
            get {
                return ResourceManager.GetString("lblImportingDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Limited 4500 Items available.
        /// </summary>
        public static string lblLimitedEdition {
            get {
                return ResourceManager.GetString("lblLimitedEdition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Waiting for the source and destination connection....
        /// </summary>
        public static string lblPluginConnectionStepDescription {
            get {
                return ResourceManager.GetString("lblPluginConnectionStepDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Select which Source and Destination plugins you intend to use..
        /// </summary>
        public static string lblPluginSelectionStepDescription {
            get {
                return ResourceManager.GetString("lblPluginSelectionStepDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Data import execution step..
        /// </summary>
        public static string lblProcessingStepDescription {
            get {
                return ResourceManager.GetString("lblProcessingStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selected source:.
        /// </summary>
        public static string lblSelectedSource {
            get {
                return ResourceManager.GetString("lblSelectedSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings file:.
        /// </summary>
        public static string lblSettingsFile {
            get {
                return ResourceManager.GetString("lblSettingsFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Import settings configuration.
        /// </summary>
        public static string lblSettingsUIStepDescription {
            get {
                return ResourceManager.GetString("lblSettingsUIStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Source.
        /// </summary>
        public static string lblSource {
            get {
                return ResourceManager.GetString("lblSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Source connection.
        /// </summary>
        public static string lblSourceConnection {
            get {
                return ResourceManager.GetString("lblSourceConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Destination.
        /// </summary>
        public static string lblTarget {
            get {
                return ResourceManager.GetString("lblTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Destination connection.
        /// </summary>
        public static string lblTargetConnection {
            get {
                return ResourceManager.GetString("lblTargetConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Version:.
        /// </summary>
        public static string lblVersion {
            get {
                return ResourceManager.GetString("lblVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphics Bulk Import.
        /// </summary>
        public static string mainTitle {
            get {
                return ResourceManager.GetString("mainTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Application will close.
        /// </summary>
        public static string msgApplicationWillClose {
            get {
                return ResourceManager.GetString("msgApplicationWillClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CopyRight © 2014.
        /// </summary>
        public static string msgCopyRight {
            get {
                return ResourceManager.GetString("msgCopyRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Any attempt to reverse engineer, alter, or otherwise misuse may subject the violator to civil and/or criminal liability. The unauthorized duplication or distribution of this software, or any portion of it, may result in severe civil or criminal penalties, or both..
        /// </summary>
        public static string msgCopyRightWarning {
            get {
                return ResourceManager.GetString("msgCopyRightWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The chosen Source and Target combination will import the following classes:.
        /// </summary>
        public static string msgImportingListChanged {
            get {
                return ResourceManager.GetString("msgImportingListChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No source connection available.
        /// </summary>
        public static string msgNoSourceAvailable {
            get {
                return ResourceManager.GetString("msgNoSourceAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No destination connection available.
        /// </summary>
        public static string msgNoTargetAvailable {
            get {
                return ResourceManager.GetString("msgNoTargetAvailable", resourceCulture);
            }
        }
    }

    public class LocalResources : Resources
    {
        public LocalResources()
        {
        }
    }

    public class CommonResources : GBI.Common.Localization.LocalResources
    {
        public CommonResources()
        {
        }
    }
}
