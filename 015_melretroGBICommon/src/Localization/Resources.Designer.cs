namespace melretro.GBI.Common.Localization {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("melretro.GBI.Common.Localization.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Looks up a localized string similar to  You can only assign to the ConcatenatedValue a template&apos;s instance. The current instance is not an instance of the template associated to the ConcatenatedValue..
        /// </summary>
        public static string errWrongInstanceForConactenatedValue {
            get {
                return ResourceManager.GetString("errWrongInstanceForConactenatedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action.
        /// </summary>
        public static string lblAction {
            get {
                return ResourceManager.GetString("lblAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action if instance already exists.
        /// </summary>
        public static string lblActionIfExists {
            get {
                return ResourceManager.GetString("lblActionIfExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string lblAdd {
            get {
                return ResourceManager.GetString("lblAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Always ask.
        /// </summary>
        public static string lblAsk {
            get {
                return ResourceManager.GetString("lblAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attribute.
        /// </summary>
        public static string lblAttribute {
            get {
                return ResourceManager.GetString("lblAttribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attributes.
        /// </summary>
        public static string lblAttributes {
            get {
                return ResourceManager.GetString("lblAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic.
        /// </summary>
        public static string lblAutomatic {
            get {
                return ResourceManager.GetString("lblAutomatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        public static string lblBottom {
            get {
                return ResourceManager.GetString("lblBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string lblCancel {
            get {
                return ResourceManager.GetString("lblCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        public static string lblCenter {
            get {
                return ResourceManager.GetString("lblCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string lblClose {
            get {
                return ResourceManager.GetString("lblClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concatenated Value Editor.
        /// </summary>
        public static string lblConcatenatedValueEditorTitle {
            get {
                return ResourceManager.GetString("lblConcatenatedValueEditorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect.
        /// </summary>
        public static string lblConnect {
            get {
                return ResourceManager.GetString("lblConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        public static string lblConnected {
            get {
                return ResourceManager.GetString("lblConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Context.
        /// </summary>
        public static string lblContext {
            get {
                return ResourceManager.GetString("lblContext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create.
        /// </summary>
        public static string lblCreate {
            get {
                return ResourceManager.GetString("lblCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Attribute.
        /// </summary>
        public static string lblCustomAttribute {
            get {
                return ResourceManager.GetString("lblCustomAttribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Property.
        /// </summary>
        public static string lblCustomProperty {
            get {
                return ResourceManager.GetString("lblCustomProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnect.
        /// </summary>
        public static string lblDisconnect {
            get {
                return ResourceManager.GetString("lblDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element.
        /// </summary>
        public static string lblElement {
            get {
                return ResourceManager.GetString("lblElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field.
        /// </summary>
        public static string lblField {
            get {
                return ResourceManager.GetString("lblField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Function.
        /// </summary>
        public static string lblFunction {
            get {
                return ResourceManager.GetString("lblFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get image source from the following property:.
        /// </summary>
        public static string lblGetImageSource {
            get {
                return ResourceManager.GetString("lblGetImageSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Graphic.
        /// </summary>
        public static string lblGraphic {
            get {
                return ResourceManager.GetString("lblGraphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Graphics.
        /// </summary>
        public static string lblGraphics {
            get {
                return ResourceManager.GetString("lblGraphics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Alignment.
        /// </summary>
        public static string lblHorizontalAlignment {
            get {
                return ResourceManager.GetString("lblHorizontalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported.
        /// </summary>
        public static string lblImported {
            get {
                return ResourceManager.GetString("lblImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importing.
        /// </summary>
        public static string lblImporting {
            get {
                return ResourceManager.GetString("lblImporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instance.
        /// </summary>
        public static string lblInstance {
            get {
                return ResourceManager.GetString("lblInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instances.
        /// </summary>
        public static string lblInstances {
            get {
                return ResourceManager.GetString("lblInstances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string lblLeft {
            get {
                return ResourceManager.GetString("lblLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        public static string lblLength {
            get {
                return ResourceManager.GetString("lblLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle.
        /// </summary>
        public static string lblMiddle {
            get {
                return ResourceManager.GetString("lblMiddle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string lblName {
            get {
                return ResourceManager.GetString("lblName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No file selected..
        /// </summary>
        public static string lblNoFileSelected {
            get {
                return ResourceManager.GetString("lblNoFileSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string lblNone {
            get {
                return ResourceManager.GetString("lblNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Connected.
        /// </summary>
        public static string lblNotConnected {
            get {
                return ResourceManager.GetString("lblNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        public static string lblOk {
            get {
                return ResourceManager.GetString("lblOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string lblOpen {
            get {
                return ResourceManager.GetString("lblOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base key.
        /// </summary>
        public static string lblPluginBaseKey {
            get {
                return ResourceManager.GetString("lblPluginBaseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string lblPreview {
            get {
                return ResourceManager.GetString("lblPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string lblRemove {
            get {
                return ResourceManager.GetString("lblRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string lblRename {
            get {
                return ResourceManager.GetString("lblRename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace.
        /// </summary>
        public static string lblReplace {
            get {
                return ResourceManager.GetString("lblReplace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string lblRight {
            get {
                return ResourceManager.GetString("lblRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip.
        /// </summary>
        public static string lblSkip {
            get {
                return ResourceManager.GetString("lblSkip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base key.
        /// </summary>
        public static string lblSourceBaseKey {
            get {
                return ResourceManager.GetString("lblSourceBaseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start index.
        /// </summary>
        public static string lblStartIndex {
            get {
                return ResourceManager.GetString("lblStartIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string lblStatus {
            get {
                return ResourceManager.GetString("lblStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stretch.
        /// </summary>
        public static string lblStretch {
            get {
                return ResourceManager.GetString("lblStretch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string lblTag {
            get {
                return ResourceManager.GetString("lblTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tagname rule.
        /// </summary>
        public static string lblTagnameRule {
            get {
                return ResourceManager.GetString("lblTagnameRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base key.
        /// </summary>
        public static string lblTargetBaseKey {
            get {
                return ResourceManager.GetString("lblTargetBaseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string lblText {
            get {
                return ResourceManager.GetString("lblText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toolbox.
        /// </summary>
        public static string lblToolbox {
            get {
                return ResourceManager.GetString("lblToolbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        public static string lblTop {
            get {
                return ResourceManager.GetString("lblTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UDA.
        /// </summary>
        public static string lblUDA {
            get {
                return ResourceManager.GetString("lblUDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string lblValue {
            get {
                return ResourceManager.GetString("lblValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value definition.
        /// </summary>
        public static string lblValueDefinition {
            get {
                return ResourceManager.GetString("lblValueDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Alignment.
        /// </summary>
        public static string lblVerticalAlignment {
            get {
                return ResourceManager.GetString("lblVerticalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An instance named &quot;{0}&quot; already exists in your project. Do you want to rename this objet or to replace the instance already existing?.
        /// </summary>
        public static string msgAlreadyExistsAction {
            get {
                return ResourceManager.GetString("msgAlreadyExistsAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to import {!GALAXY.INSTANCE_DESTINATION_BRANCH|branch!} &quot;{!INSTANCE_KEY|item!}&quot;?.
        /// </summary>
        public static string msgAskStatus {
            get {
                return ResourceManager.GetString("msgAskStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process was cancelled.
        /// </summary>
        public static string msgCancelled {
            get {
                return ResourceManager.GetString("msgCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} editor.
        /// </summary>
        public static string msgConcatenatedValueEditor {
            get {
                return ResourceManager.GetString("msgConcatenatedValueEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} successfully created..
        /// </summary>
        public static string msgCreateStatus {
            get {
                return ResourceManager.GetString("msgCreateStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string msgError {
            get {
                return ResourceManager.GetString("msgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error exporting.
        /// </summary>
        public static string msgErrorExporting {
            get {
                return ResourceManager.GetString("msgErrorExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error importing.
        /// </summary>
        public static string msgErrorImporting {
            get {
                return ResourceManager.GetString("msgErrorImporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum memory level reached..
        /// </summary>
        public static string msgErrorMinMemoryLevelReached {
            get {
                return ResourceManager.GetString("msgErrorMinMemoryLevelReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exporting &quot;{0}&quot;....
        /// </summary>
        public static string msgExporting {
            get {
                return ResourceManager.GetString("msgExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importing &quot;{0}&quot;....
        /// </summary>
        public static string msgImporting {
            get {
                return ResourceManager.GetString("msgImporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please connect to the server from the menu &quot;File&quot; in order to use this program..
        /// </summary>
        public static string msgNotConnected {
            get {
                return ResourceManager.GetString("msgNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; ready to be imported..
        /// </summary>
        public static string msgReadyToImport {
            get {
                return ResourceManager.GetString("msgReadyToImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} successfully renamed..
        /// </summary>
        public static string msgRenameStatus {
            get {
                return ResourceManager.GetString("msgRenameStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} successfully imported..
        /// </summary>
        public static string msgReplaceStatus {
            get {
                return ResourceManager.GetString("msgReplaceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore objet &quot;{0}&quot;..
        /// </summary>
        public static string msgSkipStatus {
            get {
                return ResourceManager.GetString("msgSkipStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Successfully imported..
        /// </summary>
        public static string msgSucceed {
            get {
                return ResourceManager.GetString("msgSucceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLActionIfExists.
        /// </summary>
        public static string xmlActionIfExists {
            get {
                return ResourceManager.GetString("xmlActionIfExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLAttribute.
        /// </summary>
        public static string xmlAttribute {
            get {
                return ResourceManager.GetString("xmlAttribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLAttributes.
        /// </summary>
        public static string xmlAttributes {
            get {
                return ResourceManager.GetString("xmlAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLBindingKey.
        /// </summary>
        public static string xmlBindingKey {
            get {
                return ResourceManager.GetString("xmlBindingKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLContext.
        /// </summary>
        public static string xmlContext {
            get {
                return ResourceManager.GetString("xmlContext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLCustomAttributes.
        /// </summary>
        public static string xmlCustomAttributes {
            get {
                return ResourceManager.GetString("xmlCustomAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLFunction.
        /// </summary>
        public static string xmlFunction {
            get {
                return ResourceManager.GetString("xmlFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLGalaxyBindings.
        /// </summary>
        public static string xmlGalaxyBindings {
            get {
                return ResourceManager.GetString("xmlGalaxyBindings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLHorizontalAlignment.
        /// </summary>
        public static string xmlHorizontalAlignment {
            get {
                return ResourceManager.GetString("xmlHorizontalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLImported.
        /// </summary>
        public static string xmlImported {
            get {
                return ResourceManager.GetString("xmlImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLKey.
        /// </summary>
        public static string xmlKey {
            get {
                return ResourceManager.GetString("xmlKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLLength.
        /// </summary>
        public static string xmlLength {
            get {
                return ResourceManager.GetString("xmlLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLLitteral.
        /// </summary>
        public static string xmlLitteral {
            get {
                return ResourceManager.GetString("xmlLitteral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLReference.
        /// </summary>
        public static string xmlReference {
            get {
                return ResourceManager.GetString("xmlReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLStartIndex.
        /// </summary>
        public static string xmlStartIndex {
            get {
                return ResourceManager.GetString("xmlStartIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLTagnameRule.
        /// </summary>
        public static string xmlTagnameRule {
            get {
                return ResourceManager.GetString("xmlTagnameRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLText.
        /// </summary>
        public static string xmlText {
            get {
                return ResourceManager.GetString("xmlText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLValueDefinition.
        /// </summary>
        public static string xmlValueDefinition {
            get {
                return ResourceManager.GetString("xmlValueDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMLVerticalAlignment.
        /// </summary>
        public static string xmlVerticalAlignment {
            get {
                return ResourceManager.GetString("xmlVerticalAlignment", resourceCulture);
            }
        }
    }
}
