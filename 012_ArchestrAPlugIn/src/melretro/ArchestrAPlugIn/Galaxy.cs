/*
 * Connects to a galaxy repository and creates, opens, checks, saves and deletes templates,
 * instances, symbols and their attributes in it. Connect builds a service manager that holds the
 * package manager as IGalaxyConfiguration, together with image, galaxy info and browser support
 * services, and keeps the symbol and object folder trees; Connected is true only while the
 * provider and both trees are present. Edits go through editor sites: InternalOpenObject checks an
 * object out and wraps it, InternalOpenSymbol loads a graphic into a symbol container, and the
 * save methods commit the changes, release the site and force a check-in. Dialogs and editor forms
 * are marshalled onto the UI dispatcher, and Disconnect and Dispose take the services down again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using ElleLix;
using ArchestrA.Configuration;
using ArchestrA.Configuration.GalaxyGraphics;
using ArchestrA.Configuration.Internal;
using ArchestrA.Core;
using ElleLix.IDE;
using ElleLix.IDE.Extensibility;
using ElleLix.IDE.Framework;
using ElleLix.IDE.GalaxyBrowser.Common;
using ElleLix.IDE.GalaxyBrowser.Public;
using ArchestrA.Security;
using ElleLix.Visualization.AnimationEditor;
using ElleLix.Visualization.GalaxyProxy;
using ElleLix.Visualization.GraphicEditor;
using ElleLix.Visualization.GraphicLibrary;
using ElleLix.Visualization.GraphicLibraryInternal;
using GalaSoft.MvvmLight.Threading;
using melretro.GBI.Common;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using melretro.GBI.Common.Models;
using melretro.MVVMHelper;
using IaaEditorFormLib;
using MessageBox = System.Windows.MessageBox;
using cLocalizeResources = melretro.ArchestrAPlugIn.Localization.Resources;
using cAppResources = melretro.GBI.Common.Localization.Resources;

namespace melretro.ArchestrAPlugIn
{
    /// <summary>
    /// Holds at most one connection. Calling Connect while connected first disconnects, and both
    /// the finalizer and Dispose disconnect so the repository session and package manager are
    /// released.
    /// </summary>
    public class Galaxy : IDisposable
    {
        /// <summary>
        /// Creates an unconnected instance; the object and symbol methods return empty results or
        /// do nothing until Connect succeeds.
        /// </summary>
        public Galaxy()
        {
        }

        public TaskExecutorBaseClass TaskExecutor { get; set; }

        #region Private Properties

        /// <summary>
        /// Service container built by Connect. Every service lookup goes through it, including the
        /// configuration, the image service and the shared services that DeleteObject hands to its
        /// progress notifier. Disconnect sets it back to null.
        /// </summary>
        private IaaServiceProvider _provider;

        /// <summary>
        /// Id carried by the last configuration callback seen by m_configuration_ConfigSystemEvent;
        /// CreateObject resets it to 0 before each creation.
        /// </summary>
        private int _aaLastAlertID;

        /// <summary>
        /// Set by Connect only when the caller asked for embedded mode and the connection
        /// succeeded. While it is set, later Connect(GalaxyConnectionInfo) calls return true
        /// without reconnecting.
        /// </summary>
        private bool _fEmbedded;

        /// <summary>
        /// Folder tree of FolderType.GObjectFolderType, selected when a folder lookup passes
        /// onTemplate or isVisual as false.
        /// </summary>
        private IFolderTree _ssFolderTree;
        /// <summary>
        /// Folder tree of FolderType.SymbolFolderType, selected when a folder lookup passes
        /// onTemplate or isVisual as true, as CreateSymbol does.
        /// </summary>
        private IFolderTree _sFolderTree;
        /// <summary>
        /// Graphics interface taken from the browser support service at connect time.
        /// GetThumbnailData depends on it and returns null when it is missing.
        /// </summary>
        private IGalaxyGraphics _galaxyGraphics;


        /// <summary>
        /// Text for the UI: the galaxy name after a successful Connect, the not-connected message
        /// otherwise.
        /// </summary>
        private string _aaConnectionStatus = cAppResources.msgNotConnected;
        private bool _disposed;
        #endregion

        #region public Properties

        public bool Embedded
        {
            get { return _fEmbedded; }
        }
        public string ConnectionStatus
        {
            get { return _aaConnectionStatus; }
        }

        /// <summary>
        /// Disconnects an instance that was dropped while still connected, so the repository
        /// session and service manager are not left open.
        /// </summary>
        ~Galaxy()
        {
            if (Connected)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Resolved from the provider on every read, never cached, so it becomes null as soon as
        /// Disconnect clears _provider.
        /// </summary>
        public IGalaxyConfiguration GalaxyConfiguration
        {
            get
            {
                if (_provider != null)
                {
                    return _provider.GetService(typeof(IGalaxyConfiguration)) as IGalaxyConfiguration;
                }
                return null;
            }

        }
        /// <summary>
        /// All three parts must be present. ReleaseResources may null the folder trees before the
        /// provider is cleared, so Connected can turn false early in Disconnect.
        /// </summary>
        public bool Connected
        {
            get { return GalaxyConfiguration != null && _sFolderTree != null && _ssFolderTree != null; }
        }

        #endregion

        #region Connect functions

        /// <summary>
        /// Returns true at once when an embedded connection already exists. Otherwise it connects
        /// by node and galaxy name and records embedded mode only if that worked. Example: embedded
        /// true with a failed connect leaves _fEmbedded false, so the next call tries again.
        /// </summary>
        public bool Connect(GalaxyConnectionInfo gci, bool embedded = false)
        {
            if (_fEmbedded)
            {
                return true;
            }
            _fEmbedded = Connect(gci.NodeName, gci.GalaxyName) ? embedded : false;
            return Connected;
        }

        /// <summary>
        /// Returns whether the instance ends up connected. A null login token returns false without
        /// logging, while any exception is logged through ErrorLogger and swallowed. The folder
        /// trees and the configuration service must all be in place for true.
        /// </summary>
        internal bool Connect(string nodeName, string galaxyName, string userId = "", string password = "")
        {
            // Closes an existing session first so only one set of services and folder trees is
            // live at a time.
            if (Connected)
            {
                Disconnect();
            }
            try
            {
                ERRORCODE result = ERRORCODE.LICENSE_EXPIRED;
                string sMsg;

                // Sets the process locale to the current culture before any repository objects are
                // created.
                new ProcessLocaleClass().SetDefaultLocale(CultureInfo.CurrentCulture.LCID);
                PackageManagerClass pckContext = new PackageManagerClass();
                // Without a license, the message from the package manager becomes the exception
                // text, which the catch below logs.
                pckContext.AcquireLicense(out result, out sMsg);
                if (result != ERRORCODE.SUCCESS)
                {
                    throw new Exception(sMsg);
                }

                // Login to Repository.
                ISecurityToken sToken = null;
                LoginServerClass lsLoginServer = new LoginServerClass();
                // Login produces the security token that the package manager login and the galaxy
                // info both need; a null token ends the attempt.
                lsLoginServer.DoLogin("belviren", nodeName, galaxyName, userId, password, out sToken);

                if (sToken == null)
                {
                    return false;
                }

                // The package manager is logged in with package manager operations disabled, and
                // from then on it serves as the IGalaxyConfiguration for the whole connection.
                pckContext.Login(galaxyName, nodeName, sToken,
                                                    EPackageOperationModes.DisablePackageManager);

                var info = new GalaxyInfo(nodeName, galaxyName, sToken);
                ServiceManager sg = new ServiceManager();
                // The image service is optional and is registered only if it could be created.
                // Galaxy info, configuration and browser support are registered in any case.
                IaaImageService imageService = aaImageService.CreateInstance(sg);
                if (imageService != null)
                {
                    sg.RegisterService(typeof(IaaImageService), imageService);
                }
                sg.RegisterService(typeof(IaaGalaxyInfo), info);
                sg.RegisterService(typeof(IGalaxyConfiguration), pckContext);
                var browserSupportService = (IBrowserSupport)pckContext.GetBrowserSupport();
                sg.RegisterService(typeof(IBrowserSupport), browserSupportService);
                // Galaxy graphics are reached only through browser support; without it thumbnails
                // cannot be read.
                if (browserSupportService != null)
                {
                    _galaxyGraphics = browserSupportService.GetGalaxyGraphics() as IGalaxyGraphics;
                }
                _provider = sg;

                // Tell the services which provider to use.
                Services.ServiceContainer = sg;
                // Grab stuff from the Galaxy.
                _sFolderTree = pckContext.GetFolderTree(FolderType.SymbolFolderType, out result, out sMsg);
                // Grab stuff from the Repository.
                _ssFolderTree = pckContext.GetFolderTree(FolderType.GObjectFolderType, out result, out sMsg);
                //   try to touch the repository to validate the connection...
                GalaxyConfiguration.GetGObjectInfoFromName("$OTDetailDisplay", Namespace.aaNAMESPACE_TEMPLATE);
                // The status shows the galaxy name only when both folder trees were obtained and
                // the configuration service resolves.
                if (Connected)
                {
                    _aaConnectionStatus = galaxyName;
                }
            }
            catch (Exception ex)
            {
                // The error text is formatted from a decoded template with the connection form
                // label and the galaxy name.
                string sErrorText = string.Format(EncodedStrings.DecodeString(144682906), cLocalizeResources.lblConnectionForm, galaxyName);
                ErrorLogger.AddError(new ExceptionInfo(ex, sErrorText, ErrorHandlingAction.ExceptionPrimary));
            }
            return Connected;
        }

        /// <summary>
        /// Returns the id of a folder and creates the path when the first lookup gives 0. A blank
        /// name returns 0, meaning no folder. onTemplate true selects the symbol folder tree, false
        /// the object tree.
        /// </summary>
        private int GetFolderId(string folderName, bool onTemplate)
        {
            int idf = 0;
            ERRORCODE lStatus;
            string sMessage;
            IFolderTree aaFolderTree = onTemplate ? _sFolderTree : _ssFolderTree;

            // Make sure the folder exists, create it if not.
            if (!string.IsNullOrWhiteSpace(folderName))
            {
                idf = aaFolderTree.GetFolderId(folderName, out lStatus, out sMessage);
                // A second lookup after AddPath reads back the id of the path just created; if
                // creation failed the id stays 0.
                if (idf == 0)
                {
                    aaFolderTree.AddPath(folderName, out sMessage);
                    idf = aaFolderTree.GetFolderId(folderName, out lStatus, out sMessage);
                }
            }
            return idf;
        }

        /// <summary>
        /// Creates or derives an object on the UI thread and returns its tag name, or a message
        /// when the name is reserved or the user cancels. actionIfObjectExists decides between
        /// overwrite, rename and cancel when the repository reports the name as taken, and
        /// templates are checked in right after creation. Returns a fixed text without any
        /// repository call when not connected.
        /// </summary>
        private string CreateObject(string objectName, Namespace objectNamespace, string category, EACTION action, ActionIfExists actionIfObjectExists, string folderName)
        {
            if (Connected)
            {
                // Cleared so that a configuration callback raised during this creation is the one
                // left in _aaLastAlertID.
                _aaLastAlertID = 0;
                // Captured in locals so the dispatcher lambda works on stable values; currentName
                // can still be extended with a dot inside it.
                var galaxyConf = GalaxyConfiguration;
                var currentName = objectName;
                return DispatcherHelper.UIDispatcher.Invoke<string>(() =>
                {
                    string output;
                    var objectInfo = galaxyConf.GetGObjectInfoFromName(currentName, objectNamespace);

                    //  you cannot create an object whose name collides with an existing
                    //  primitive or object type like $Operation
                    if (objectInfo != null && (int)objectInfo.CategoryId < (int)EArchestrACategory.aaCNT_DOI_RESERVED_CATEGORIES)
                    {
                        // The reserved-name detail goes only to debug output; the caller gets the
                        // generic already-exists message.
                        string value = string.Format(cLocalizeResources.msgObjectNameIsReserved, currentName, objectInfo.CategoryDisplayName);
                        Debug.Print(value);
                        return String.Format(cLocalizeResources.msgObjectAlreadyExist, currentName);
                    }

                    // Attribute bag passed to every EditCategoryObject call in this method,
                    // including the overwrite and rename retries.
                    var moaAttrbute = new MxValueClass();

                    // Makes sure the auto generated template name is unique.
                    if (action == EACTION.CREATE && currentName != null && currentName.ToLower()[currentName.Length - 1] != '.')
                    {
                        // Example: creating Pump sends Pump. to EditCategoryObject, while a name
                        // that already ends in a dot is sent unchanged.
                        currentName = currentName + ".";
                    }
                    else
                    {
                        // Non-create actions, such as the DERIVE used for templates, pass a
                        // CheckForExistence attribute instead of altering the name.
                        moaAttrbute.PutAttributeString("CheckForExistence", null);
                    }
                    // The out value is the name the rest of the method treats as the created
                    // object: it is shown in the prompt and used for the final lookup.
                    var moResult = (EDIT_OBJECT_RESULT)galaxyConf.EditCategoryObject(folderName, currentName, category, action, moaAttrbute, out output);

                    // Take care of existing Objects.
                    if (moResult == EDIT_OBJECT_RESULT.RESULT_ALREADY_EXISTS)
                    {
                        // Prompt if asked.
                        var mboxresult = MessageBoxResult.None;
                        // Maps the policy onto a dialog result so the switch below has a single
                        // path: Yes overwrites, No renames, anything else cancels. Only Ask can
                        // show a dialog.
                        switch (actionIfObjectExists)
                        {
                            case ActionIfExists.Ask:
                                mboxresult = AskForActionIfObjectExists(output, objectInfo.TagName, folderName, actionIfObjectExists);
                                break;
                            case ActionIfExists.Cancel:
                                mboxresult = MessageBoxResult.Cancel;
                                break;
                            case ActionIfExists.Overwrite:
                                mboxresult = MessageBoxResult.Yes;
                                break;
                            case ActionIfExists.Rename:
                                mboxresult = MessageBoxResult.No;
                                break;

                        }

                        switch (mboxresult)
                        {
                            // If yes, then delete
                            case MessageBoxResult.Yes:
                                // Overwrite deletes the existing object by the id found before
                                // creation, then repeats the same edit call with the same name and
                                // attributes.
                                var results = new OperationStatus();
                                galaxyConf.DeleteObjects(new int[] { objectInfo.Id }, 0, results);
                                moResult = (EDIT_OBJECT_RESULT)galaxyConf.EditCategoryObject(folderName, currentName, category, action, moaAttrbute, out output);
                                break;

                            // If no, rename the object until unique
                            case MessageBoxResult.No:
                                // Rename appends a counter until the repository stops reporting a
                                // clash. Example: with DERIVE and the name $Pump the attempts are
                                // $Pump.1, then $Pump.2, and so on.
                                var count = 1;
                                do
                                {
                                    output = currentName + "." + count.ToString(CultureInfo.InvariantCulture);
                                    // This loop will stop when this is false.
                                    moResult = (EDIT_OBJECT_RESULT)galaxyConf.EditCategoryObject(folderName, output, category,
                                        action, moaAttrbute, out output);
                                    count++;
                                }
                                while (moResult == EDIT_OBJECT_RESULT.RESULT_ALREADY_EXISTS);
                                break;

                            // close dialog and action
                            default:
                                //Cancelled, do nothing for this rule.
                                return cLocalizeResources.msgActionCancelled;
                        }
                    }

                    // The object is looked up by the final output name, so after a rename the new
                    // name is returned rather than the requested one.
                    var SO = galaxyConf.GetGObjectInfoFromName(output, objectNamespace);

                    if (objectNamespace == Namespace.aaNAMESPACE_TEMPLATE)
                    {
                        // Templates are checked in straight away so they are not left checked out
                        // to this session.
                        CheckinObject(SO);
                    }

                    return SO.TagName;
                });
            }
            // Returned without touching the repository when not connected; the text comes from the
            // decoded string table.
            return EncodedStrings.DecodeString(144681045);
        }


        #endregion

        #region object methods

        /// <summary>
        /// Reads the thumbnail bytes of a graphic through _galaxyGraphics. A template-context rule
        /// is looked up inside its template, any other rule by binding key alone. Returns null when
        /// graphics are unavailable or nothing was found, and only the first result is used.
        /// </summary>
        public byte[] GetThumbnailData(IGalaxyGraphicRule graphicRule)
        {
            if (_galaxyGraphics != null)
            {
                var visualElementReference = _galaxyGraphics.CreateVisualElementReference();
                visualElementReference.Type = "IGalaxyGraphic";
                if (graphicRule.Context == GalaxyGraphicContext.Template)
                {
                    visualElementReference.ContextObject = graphicRule.AATemplate;
                    visualElementReference.Name = graphicRule.BindingKey;
                }
                else
                {
                    visualElementReference.Name = graphicRule.BindingKey;
                }
                ERRORCODE lStatus;
                string sMsg;
                var dataInfo = _galaxyGraphics.GetVisualElementData(new[] { visualElementReference }, false, false, false, out lStatus, out sMsg);
                if (dataInfo != null && dataInfo.Length > 0)
                {
                    return dataInfo[0].GetThumbnail();
                }
            }
            return null;
        }

        /// <summary>
        /// Overload for a container that is already loaded, used by RefreshRuleStatus; a null
        /// container gives null.
        /// </summary>
        private byte[] GetThumbnailData(aaSymbolGraphicContainer oSCG)
        {

            if (oSCG != null)
            {
                return oSCG.GetThumbnail();
            }
            return null;
        }

        /// <summary>
        /// Decides between overwrite (Yes), rename (No) and cancel for a name clash. Cancel wins
        /// first. Ask prompts only when the names differ ignoring case, with No as the default
        /// button; equal names rename without asking; otherwise Overwrite gives Yes and the rest
        /// No. Example: PUMP_1 against pump_1 gives No without a dialog.
        /// </summary>
        private MessageBoxResult AskForActionIfObjectExists(string tagnameInGalaxy, string tagname, string folderName, ActionIfExists actionIfExists)
        {

            var result = MessageBoxResult.No;

            if (actionIfExists == ActionIfExists.Cancel)
                return MessageBoxResult.Cancel;

            var message = string.Format(cLocalizeResources.msgObjectAlreadyExist, tagnameInGalaxy, folderName);

            if (actionIfExists == ActionIfExists.Ask && tagnameInGalaxy.ToLower() != tagname.ToLower())
            {
                // Invoke runs the dialog on the UI thread and waits for the answer, whatever
                // thread the caller is on.
                DispatcherHelper.UIDispatcher.Invoke(() =>
                    result = MessageBox.Show(message, "Show", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.No)
                    );
            }
            else if (tagnameInGalaxy.ToLower() == tagname.ToLower())
            {
                result = MessageBoxResult.No;
            }
            else
            {
                result = actionIfExists == ActionIfExists.Overwrite ? MessageBoxResult.Yes : MessageBoxResult.No;
            }

            return result;
        }

        /// <summary>
        /// Records the id carried by a configuration callback in _aaLastAlertID.
        /// </summary>
        void m_configuration_ConfigSystemEvent(object sender, CallbackArgs arguments)
        {
            _aaLastAlertID = arguments.Id;
        }
        /// <summary>
        /// Label used in progress and prompt text: the object label for the template namespace, the
        /// symbol label for every other namespace.
        /// </summary>
        private string GetCategoryDisplayName(Namespace objectNamespace)
        {
            if (objectNamespace != Namespace.aaNAMESPACE_TEMPLATE)
            {
                return cLocalizeResources.lblSymbol;
            }
            else
            {
                return cLocalizeResources.lblObject;
            }
        }

        /// <summary>
        /// Makes sure the folder exists in the symbol folder tree, creating it if needed, then
        /// creates the symbol there. A blank folder counts as existing and nothing is created for
        /// it.
        /// </summary>
        public string CreateSymbol(string symbolName, string folderName, ActionIfExists actionIfObjectExist = ActionIfExists.Ask)
        {
            if (!ExistsFolder(folderName, true))
                GetFolderId(folderName, true);

            return CreateObject(symbolName, Namespace.AsbSymbolTreeless, EncodedStrings.DecodeString(144680816), EACTION.CREATE,
                                         actionIfObjectExist, folderName);
        }

        /// <summary>
        /// Derives a new template from templateName, by default $UserDefined, in no folder,
        /// prompting on a clash unless told otherwise.
        /// </summary>
        public string CreateTemplate(string objectName, ActionIfExists actionIfObjectExist = ActionIfExists.Ask, string templateName = "$UserDefined")
        {
            return CreateObject(objectName, Namespace.aaNAMESPACE_TEMPLATE, templateName, EACTION.DERIVE, actionIfObjectExist, null);
        }

        /// <summary>
        /// Only the Smart and Custom contexts create anything; rules with any other context are
        /// ignored.
        /// </summary>
        public void CreateAttributeInTemplate(ArchestraObjectInfo ati, IGalaxyAttributeRule attributeRule)
        {
            switch (attributeRule.Context)
            {
                case GalaxyAttributeContext.Smart:
                    CreateSmartAttribute(ati, attributeRule);
                    break;
                case GalaxyAttributeContext.Custom:
                    CreateCustomAttribute(ati, attributeRule);
                    break;
            }
        }

        /// <summary>
        /// Writes a display configuration built from the binding key between two fixed fragments,
        /// then sets the TargetObject.DisplayHierachicalName sub-attribute of the binding key. The
        /// editor site must be open for writing.
        /// </summary>
        private void CreateCustomAttribute(ArchestraObjectInfo ati, IGalaxyAttributeRule attributeRule)
        {
            var displayConfiguration = EncodedStrings.DecodeString(144680578) + attributeRule.BindingKey + EncodedStrings.DecodeString(144680588);
            ati.EditorSite.SetAttribute(EncodedStrings.DecodeString(144680610), string.Empty, displayConfiguration);

            ati.EditorSite.SetAttribute(attributeRule.BindingKey + ".TargetObject.DisplayHierachicalName", string.Empty, EncodedStrings.DecodeString(144680662));
        }
        /// <summary>
        /// Sets VisualBasicRef to the binding key first, then writes a value to the attribute named
        /// by the binding key itself.
        /// </summary>
        private void CreateSmartAttribute(ArchestraObjectInfo ati, IGalaxyAttributeRule attributeRule)
        {
            ati.EditorSite.SetAttribute("VisualBasicRef", EncodedStrings.DecodeString(144680687), attributeRule.BindingKey);
            ati.EditorSite.SetAttribute(attributeRule.BindingKey, EncodedStrings.DecodeString(144680693), 5);
        }

        /// <summary>
        /// Creates an instance of templateName in the template namespace, prompting the user if the
        /// name is taken.
        /// </summary>
        public string CreateInstance(string instanceName, string templateName)
        {
            return CreateObject(instanceName, Namespace.aaNAMESPACE_TEMPLATE, templateName, EACTION.CREATE, ActionIfExists.Ask, null);
        }
        /// <summary>
        /// Template context maps to the template namespace, every other context to the symbol
        /// namespace.
        /// </summary>
        public bool DeleteObject(string objectName, GalaxyGraphicContext context)
        {
            var objectNamespace = context == GalaxyGraphicContext.Template ? Namespace.aaNAMESPACE_TEMPLATE : Namespace.AsbSymbolTreeless;
            return DeleteObject(objectName, objectNamespace);
        }

        /// <summary>
        /// Deletes by id with a progress notifier built from the shared services, then polls until
        /// the object is gone. Returns true once the id lookup gives 0, and false if it still finds
        /// the object after about two seconds.
        /// </summary>
        private bool DeleteObject(string objectName, Namespace objectNamespace)
        {
            var galaxyConf = GalaxyConfiguration;
            int idObjectToDelete = galaxyConf.GetIDFromObjectName(objectNamespace, objectName);
            // Delete the object
            var status = new OperationStatusNotify();
            var categoryDisplayName = GetCategoryDisplayName(objectNamespace);
            status.Name = String.Format(cLocalizeResources.msgDeletingObject, categoryDisplayName, objectName);
            status.ProgressString = string.Format(cLocalizeResources.msgDeletingObject, categoryDisplayName, objectName);
            status.FailureString = string.Format(cLocalizeResources.msgDeletingObjectFailure, categoryDisplayName, objectName);
            status.CompleteString = string.Format(cLocalizeResources.msgDeletingObjectSucces, objectName);
            status.Services = _provider.Services;
            status.ShowProgress = true;
            galaxyConf.DeleteObjects(new[] { idObjectToDelete }, 0, status);

            bool sw = true;
            DateTime timeStart = DateTime.Now;
            // Polls every 500 ms; the elapsed-time check comes before each sleep, so the loop
            // makes about five lookups at most.
            while (sw)
            {
                sw = !(galaxyConf.GetIDFromObjectName(Namespace.AsbSymbolTreeless, objectName) == 0);
                if (DateTime.Now.Subtract(timeStart).TotalSeconds > 2) break;
                System.Threading.Thread.Sleep(500);
            }
            return !sw;
        }

        /// <summary>
        /// Does nothing unless connected. Releases the folder trees and graphics first, then
        /// disposes the image service and service manager, uninitializes any cached external
        /// browser, disconnects from the repository and finally releases the package manager.
        /// </summary>
        public void Disconnect()
        {
            if (Connected)
            {
                ReleaseResources();

                // The package manager is found through the provider as the configuration service,
                // before the provider is cleared further down.
                var ssDb = _provider.GetService(typeof(IGalaxyConfiguration)) as PackageManagerClass;
                if (ssDb != null)
                {
                    // Teardown failures in this block are ignored so that the repository
                    // disconnect below still runs.
                    try
                    {
                        var imageService = _provider.GetService(typeof(IaaImageService)) as aaImageService;
                        if (imageService != null)
                        {
                            imageService.Dispose();
                        }

                        var serviceManager = _provider as ServiceManager;
                        if (serviceManager != null)
                        {
                            serviceManager.Uninitialize();
                        }

                        _provider = null;

                        // An external browser may be cached on the package manager; it is
                        // uninitialized and removed so it does not outlive the connection.
                        var objectCache = ssDb as IObjectCache;
                        if (objectCache != null)
                        {
                            object cachedObject = null;
                            objectCache.GetCachedObject("ExternalBrowser", out cachedObject);
                            if (cachedObject != null)
                            {
                                var externalBrowser = cachedObject as IExternalBrowser;
                                if (externalBrowser != null)
                                {
                                    externalBrowser.UnInitialize();
                                }
                            }
                            objectCache.RemoveCachedObject("ExternalBrowser");
                        }


                    }
                    catch
                    {
                    }


                    try
                    {
                        // Failures here are logged twice, to the error logger and the error
                        // reporter, and do not stop the release below.
                        ssDb.DisconnectFromRepository();
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.AddError(new ExceptionInfo(ex, cLocalizeResources.lblDisconnect, ErrorHandlingAction.ExceptionPrimary));
                        ErrorReporter.Log(String.Format(EncodedStrings.DecodeString(144680461), ex.Message));
                    }
                    // The package manager is a COM object. Its reference is released explicitly
                    // rather than left to the finalizer (where it is one: the stand-in is managed).
                    if (Marshal.IsComObject(ssDb))
                        Marshal.ReleaseComObject(ssDb);
                    ssDb = null;


                }
                // The status text is reset whether or not the package manager was found.
                _aaConnectionStatus = cAppResources.msgNotConnected;
            }
        }



        /// <summary>
        /// Routes by context: Template opens the graphic inside its template, Galaxy opens a
        /// standalone symbol by binding key, and any other context returns null.
        /// </summary>
        public ArchestraSymbolInfo OpenGraphic(IGalaxyGraphicRule graphicRule, bool checkedOut = true, bool readOnly = false)
        {
            switch (graphicRule.Context)
            {
                case GalaxyGraphicContext.Template:
                    return OpenSymbolInObject(graphicRule.AATemplate, graphicRule.AAGraphic, checkedOut, readOnly);
                case GalaxyGraphicContext.Galaxy:
                    return OpenSymbol(graphicRule.BindingKey, checkedOut, readOnly);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Opens a standalone symbol in the symbol namespace; null when not connected.
        /// </summary>
        public ArchestraSymbolInfo OpenSymbol(string symbolName, bool checkedOut = true, bool readOnly = false)
        {
            if (Connected)
            {
                return InternalOpenSymbol(symbolName, null, checkedOut, readOnly);
            }
            return null;
        }
        /// <summary>
        /// Opens the graphic graphicName that belongs to objectName; null when not connected.
        /// </summary>
        public ArchestraSymbolInfo OpenSymbolInObject(string objectName, string graphicName, bool checkedOut = true, bool readOnly = false)
        {
            if (Connected)
            {
                return InternalOpenSymbol(objectName, graphicName, checkedOut, readOnly);
            }
            return null;
        }

        /// <summary>
        /// An id above zero means the object exists; false when not connected.
        /// </summary>
        private bool ExistsObject(string tagname, Namespace objectNamespace)
        {
            return Connected && GalaxyConfiguration.GetIDFromObjectName(objectNamespace, tagname) > 0;
        }
        public bool ExistsTemplate(string tagname)
        {
            return ExistsObject(tagname, Namespace.aaNAMESPACE_TEMPLATE);
        }
        /// <summary>
        /// True only when both names resolve to ids above zero and the instance's
        /// DerivedFromObjectID equals the template's id.
        /// </summary>
        public bool ExistsInstanceOfTemplate(string instanceName, string templateName)
        {
            if (Connected)
            {
                var instanceId = GalaxyConfiguration.GetIDFromObjectName(Namespace.aaNAMESPACE_TEMPLATE, instanceName);
                if (instanceId <= 0)
                    return false;

                var templateId = GalaxyConfiguration.GetIDFromObjectName(Namespace.aaNAMESPACE_TEMPLATE, templateName);
                if (templateId <= 0)
                    return false;

                var objectInfo = GalaxyConfiguration.GetGObjectInfoFromID(ref instanceId);
                return objectInfo.DerivedFromObjectID == templateId;
            }
            return false;

        }
        /// <summary>
        /// Standalone graphics are checked by name in the symbol namespace. A template graphic
        /// counts as existing when its template exists and the graphics service reports the
        /// reference as anything but Unused. When the template itself is missing, the rule's
        /// BindingKey is rewritten and an error logged for each missing level, and false is
        /// returned.
        /// </summary>
        public bool ExistsGraphic(IGalaxyGraphicRule graphicRule)
        {
            var nameSpace = graphicRule.Context == GalaxyGraphicContext.Template ? Namespace.aaNAMESPACE_TEMPLATE : Namespace.AsbSymbolTreeless;
            if (nameSpace == Namespace.AsbSymbolTreeless)
            {
                return ExistsObject(graphicRule.BindingKey, nameSpace);
            }
            else
            {
                if (ExistsObject(graphicRule.AATemplate, nameSpace))
                {
                    var galaxyGraphics = GalaxyConfiguration.GetGalaxyGraphics() as IGalaxyGraphics;
                    if (galaxyGraphics != null)
                    {
                        var reference = galaxyGraphics.CreateVisualElementReference();
                        reference.ContextObject = graphicRule.AATemplate;
                        reference.Name = graphicRule.BindingKey;
                        reference.Type = "IGalaxyGraphic";
                        return galaxyGraphics.IsVisualElementBeingReferenced(reference) != VisualElementUsageStatus.Unused;
                    }
                }
                else
                {
                    // Example: AATemplate Area.Pump.Motor with AAGraphic Face splits into three
                    // parts; if Area.Pump is missing, BindingKey becomes
                    // Area.Pump.Motor.Face.$symbolGraphic, logged as parent Area and rest
                    // Pump.Motor.Face.$symbolGraphic. Later missing prefixes write it again.
                    var symbols = graphicRule.AATemplate.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                    if (symbols.Length > 1)
                    {
                        // The loop tests prefixes of two or more parts; the full name is tested
                        // last and is the template already found missing, so that step logs every
                        // time.
                        for (var i = 2; i <= symbols.Length; i++)
                        {
                            var objectName = string.Join(".", symbols, 0, i);
                            if (!ExistsObject(objectName, Namespace.aaNAMESPACE_TEMPLATE))
                            {
                                var subObjectName = string.Join(".", symbols, 0, i - 1);
                                var subSymbolName = string.Join(@".", symbols, i - 1, symbols.Length - i + 1) + "." + graphicRule.AAGraphic + ".$symbolGraphic";
                                graphicRule.BindingKey = subObjectName + "." + subSymbolName;

                                ErrorLogger.AddError(new ExceptionInfo(new Exception(string.Format(cLocalizeResources.msgErrorSubobjectNotFound, objectName, subObjectName, subSymbolName)),
                                    cLocalizeResources.lblCheckingGraphics, ErrorHandlingAction.ExceptionSecondary)
                                );
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A blank name counts as existing, so callers skip creating it. Otherwise a folder id
        /// above zero in the chosen tree means it exists, and a disconnected instance reports
        /// false.
        /// </summary>
        private bool ExistsFolder(string folderName, bool onTemplate)
        {
            if (string.IsNullOrWhiteSpace(folderName))
                return true;

            if (Connected)
            {
                var folderTree = onTemplate ? _sFolderTree : _ssFolderTree;
                ERRORCODE lStatus;
                string sMessage;
                var idf = folderTree.GetFolderId(folderName, out lStatus, out sMessage);
                return idf > 0;
            }
            return false;
        }



        /// <summary>
        /// An attribute exists when reading it from the open editor site returns a non-null value.
        /// </summary>
        public bool ExistsAttribute(ArchestraObjectInfo objectInfo, IGalaxyAttributeRule attributeRule)
        {
            return !(objectInfo.EditorSite.GetAttribute(attributeRule.BindingKey, string.Empty) == null);
        }

        /// <summary>
        /// Parses the custom property display configuration XML and looks for a PROPERTY element
        /// anywhere in it whose NAME equals the binding key; an empty configuration returns false.
        /// </summary>
        private bool ExistAttributeInCustomConfiguration(ArchestraObjectInfo objectInfo, IGalaxyAttributeRule attributeRule)
        {
            var attrVal = objectInfo.EditorSite.GetAttribute(@"CustomPropertyDisplayConfiguration", string.Empty) as string;

            if (!String.IsNullOrWhiteSpace(attrVal))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(attrVal);
                return !(xmlDocument.DocumentElement.SelectSingleNode("//PROPERTY[@NAME='" + attributeRule.BindingKey + "']") == null);
            }
            return false;
        }

        /// <summary>
        /// Checks the VisualBasicRef XML first and VBReferenceString second, returning true on the
        /// first match.
        /// </summary>
        private bool ExistAttributeInVBReference(ArchestraObjectInfo objectInfo, IGalaxyAttributeRule attributeRule)
        {
            var attr = objectInfo.EditorSite.GetAttribute(@"VisualBasicRef", string.Empty) as string;
            if (ExistAttributeInSmartCustomString(attr, attributeRule))
                return true;
            attr = objectInfo.EditorSite.GetAttribute(@"VBReferenceString", string.Empty) as string;
            return ExistAttributeInSmartCustomString(attr, attributeRule);
        }

        /// <summary>
        /// Searches RefreshedGalaxyAttributeReferences, then the attributes named in the
        /// SecurableAttributeReferences array, returning true on the first match.
        /// </summary>
        private bool ExistAttributeInSecureAttributeReferences(ArchestraObjectInfo objectInfo, IGalaxyAttributeRule attributeRule)
        {
            var attr = objectInfo.EditorSite.GetAttribute(@"RefreshedGalaxyAttributeReferences", string.Empty) as string;
            if (ExistAttributeInString(attr, attributeRule))
                return true;
            Array attrArray = null;
            attrArray = objectInfo.EditorSite.GetAttribute(@"SecurableAttributeReferences", string.Empty) as Array;
            if (attrArray != null)
            {
                var cont = attrArray.Length - 1;
                for (var i = 0; i < cont; i++)
                {
                    attr = objectInfo.EditorSite.GetAttribute(attrArray.GetValue(i) as string, string.Empty) as string;
                    if (ExistAttributeInString(attr, attributeRule))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// First looks for a REF under REFERENCES whose NAME is the key with a this. prefix, for
        /// example this.Level.PV for the key Level.PV, then tries a second path built from the key.
        /// </summary>
        private bool ExistAttributeInString(string attrs, IGalaxyAttributeRule attributeRule)
        {
            if (!string.IsNullOrWhiteSpace(attrs))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(attrs);
                if (xmlDocument.DocumentElement.SelectSingleNode("REFERENCES/REF[@NAME='" + "this." + attributeRule.BindingKey + "']") != null)
                    return true;
                return !(xmlDocument.DocumentElement.SelectSingleNode(EncodedStrings.DecodeString(144680208) + attributeRule.BindingKey + "']") == null);
            }
            return false;
        }

        /// <summary>
        /// Same PROPERTY search as ExistAttributeInCustomConfiguration, applied to a string the
        /// caller has already read; blank input returns false.
        /// </summary>
        private bool ExistAttributeInSmartCustomString(string attrs, IGalaxyAttributeRule attributeRule)
        {
            if (!string.IsNullOrWhiteSpace(attrs))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(attrs);
                return !(xmlDocument.DocumentElement.SelectSingleNode("//PROPERTY[@NAME='" + attributeRule.BindingKey + "']") == null);
            }
            return false;
        }

        /// <summary>
        /// Checks the object out synchronously; the returned status carries the error code that
        /// InternalOpenObject tests.
        /// </summary>
        private OperationStatus CheckoutObject(IGObjectInfo gObjInfo)
        {
            var status = new OperationStatus();
            IdeBusinessLogic.SynchronousCheckOut(GalaxyConfiguration, gObjInfo, status);
            return status;
        }

        /// <summary>
        /// Checks the object in synchronously and returns the status; CreateObject does not inspect
        /// it.
        /// </summary>
        private OperationStatus CheckinObject(IGObjectInfo gObjInfo)
        {
            var status = new OperationStatus();
            IdeBusinessLogic.SynchronousCheckIn(GalaxyConfiguration, gObjInfo, status);
            return status;
        }

        /// <summary>
        /// Opens an editor site for object id. It needs the configuration and the editor form
        /// assembly, builds the configuration access object on the UI thread, and checks the object
        /// out when checkedOut is true. Returns null when a prerequisite is missing or the checkout
        /// fails; shows a message and throws when the object is missing or is already checked out
        /// and an edit was asked for.
        /// </summary>
        private MyGraphicEditorSite InternalOpenObject(int id, string tagname, bool checkedOut, bool readOnly)
        {
            if (GalaxyConfiguration != null && ArchestraUtils.ConfigurationAccessComponentAssembly != null)
            {

                // An instance is created from the assembly only to obtain its concrete type; the
                // real object is built below with the id, the configuration and the readOnly flag.
                var configAccessTypeObj = ArchestraUtils.ConfigurationAccessComponentAssembly.CreateInstance("IaaEditorFormLib.aaCAS");
                var gAg = GalaxyConfiguration;

                if (configAccessTypeObj != null)
                {
                    var gObjInfo = gAg.GetGObjectInfoFromID(ref id);
                    if (gObjInfo != null)
                    {
                        // A checked-out object can still be opened read-only or without checkout;
                        // only a writable checkout of an object that is already checked out falls
                        // through to the error.
                        if (gObjInfo.IsCheckedOut == false || readOnly || !checkedOut)
                        {
                            OperationStatus status;
                            object data = null;
                            // The same success test below applies whether or not a checkout was
                            // made.
                            status = new OperationStatus();
                            if (checkedOut)
                            {
                                status = CheckoutObject(gObjInfo);
                            }
                            if (status.ErrorCode != ERRORCODE.SUCCESS)
                            {
                                return null;
                            }
                            DispatcherHelper.UIDispatcher.Invoke(() =>
                            {
                                data = Activator.CreateInstance(configAccessTypeObj.GetType(), gObjInfo.Id, gAg, readOnly, null, false);
                            });

                            var config = data as IConfigurationAccess;
                            // The object's display name is written into the configuration access
                            // before the site is wrapped.
                            config.set_Data(EncodedStrings.DecodeString(144680278), string.Empty, IdeBusinessLogic.GetDisplayName(gObjInfo));
                            return new MyGraphicEditorSite(config, _provider, gObjInfo.Id);
                        }
                    }

                    // A non-null gObjInfo here means the object exists but is checked out; null
                    // means it was not found.
                    var message = gObjInfo != null ? string.Format(cLocalizeResources.msgObjectCheckOut, tagname) : string.Format(cLocalizeResources.msgObjectDoesntExists, tagname);

                    System.Windows.Forms.MessageBox.Show(message);
                    throw new Exception(message);
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the galaxy proxy read-only without checkout to get a galaxy browser, shows a
        /// graphic picker limited to graphic containers of the programmatic-type category, and
        /// returns the first selected reference or an empty string.
        /// </summary>
        public string BrowseSymbol()
        {
            if (Connected)
            {
                var galaxyProxy = GalaxyConfiguration.GetGalaxyProxy() as IGObjectInfo;
                if (galaxyProxy != null)
                {
                    var editorSite = InternalOpenObject(galaxyProxy.Id, galaxyProxy.TagName, false, true);
                    if (editorSite != null)
                    {
                        var galaxyBrowser = editorSite.GalaxyBrowser as IGalaxyBrowser;

                        if (galaxyBrowser != null)
                        {

                            IaaReturnValues returnValues = null;

                            var defaultControlGuid = galaxyBrowser.DefaultGraphicBrowserControlGuid;

                            IGraphicInitializeParams initParams = new GraphicInitializeParams
                            {
                                InitialSelection = string.Empty,
                                WantMultiSelection = false
                            };

                            ERRORCODE statusCode;
                            string errorMsg;

                            var visualElementFilter = galaxyBrowser.CreateVisualElementFilter(out statusCode, out errorMsg);

                            visualElementFilter.AddCriteria(
                                VisualElementField.Category,
                                ComparisonType.Equal, VisualElementCategory.ProgrammaticType.ToString(), false
                                );

                            visualElementFilter.AddCriteria(VisualElementField.eCodeType,
                                ComparisonType.Equal, VisualElementType.GraphicContainer.ToString(), false);


                            var newfilter = new GraphicCustomFilter
                            {
                                VEFilters = new VisualElementFilters()
                            };

                            newfilter.VEFilters.VEFilter = visualElementFilter;



                            initParams.ViewsMask = 0x0000000C;
                            initParams.DefaultView = EViewType.Area;

                            IBrowserExtensionInfo viewControlInfo = new BrowserExtensionInfo(
                                defaultControlGuid,
                                initParams, newfilter
                            );

                            // Excludes every browser extension except the graphic view configured
                            // above, which is also the default one.
                            IBrowserInitialState browserInit = new BrowserInitialState(
                                               EBrowserExtensionMask.eExcAllOtherExtensions,
                                               new[] { viewControlInfo },
                                               null, defaultControlGuid
                                           );

                            galaxyBrowser.BrowseGalaxy(browserInit, out returnValues);
                            // The editor site is disposed as soon as the dialog closes, before the
                            // results are read.
                            editorSite.Dispose();
                            editorSite = null;
                            if (returnValues != null && returnValues.ReturnValues != null &&
                                returnValues.ReturnValues.Length > 0)
                            {
                                var referenceName = (IGraphicItemReference)returnValues.ReturnValues[0];
                                return referenceName.Reference;
                            }

                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the rule's graphic read-only when it exists, otherwise uses the galaxy proxy, to
        /// get a galaxy browser; then shows an attribute picker and returns the first chosen
        /// reference, or an empty string when nothing was chosen or not connected.
        /// </summary>
        public string BrowseAttribute(IGalaxyGraphicRule graphicRule, IGalaxyAttributeRule attributeRule)
        {
            string attribute = string.Empty;
            if (Connected)
            {
                var isTemplate = graphicRule.Context == GalaxyGraphicContext.Template;
                // Template rules are looked up by template name in the template namespace, other
                // rules by graphic name in the symbol namespace.
                var objectName = isTemplate ? graphicRule.AATemplate : graphicRule.AAGraphic;
                var galaxyObject = GalaxyConfiguration.GetGObjectInfoFromName(objectName, isTemplate ? Namespace.aaNAMESPACE_TEMPLATE : Namespace.AsbSymbolTreeless);
                ArchestraSymbolInfo archestraSymbolInfo = null;
                IGObjectInfo galaxyProxy = null;
                if (galaxyObject != null)
                {
                    archestraSymbolInfo = InternalOpenSymbol(objectName, isTemplate ? graphicRule.AAGraphic : null, false, true);
                }
                else
                {
                    galaxyProxy = GalaxyConfiguration.GetGalaxyProxy() as IGObjectInfo;
                }

                if (galaxyProxy != null || archestraSymbolInfo != null)
                {

                    // The proxy path opens a new editor site that this method disposes; the symbol
                    // path reuses the site registered in the symbol's container host, which
                    // ReleaseSymbol disposes.
                    IGraphicEditorSite editorSite = galaxyProxy != null ?
                        InternalOpenObject(galaxyProxy.Id, galaxyProxy.TagName, false, true) :
                        archestraSymbolInfo.SymbolContainer.GraphicContainerHost.Services[typeof(IGraphicEditorSite)] as IGraphicEditorSite;

                    if (editorSite != null)
                    {
                        var galaxyBrowser = editorSite.GalaxyBrowser as IGalaxyBrowser;

                        if (galaxyBrowser != null)
                        {

                            IaaReturnValues returnValues = null;

                            try
                            {
                                IBrowserInitialState browserInit = new BrowserInitialState()
                                {
                                    BrowserExtensionMask = EBrowserExtensionMask.eNoExcludedExtensions,
                                    ExcludedExtensions = null
                                };

                                IObjectFilter objectFilter = new ObjectFilter();

                                // Template rules browse the template definition and show the
                                // template first; other rules browse the galaxy only.
                                if (isTemplate)
                                {
                                    objectFilter.ObjectName = objectName;
                                    objectFilter.DefaultDisplayScope = EDefaultDisplayScope.eTemplateFirst;
                                    objectFilter.BrowseScope = EBrowseScope.eBrowseTemplateDefinition;
                                }
                                else
                                {
                                    objectFilter.BrowseScope = EBrowseScope.eGalaxyOnly;
                                }

                                // type is set to eScriptEx, so the script branch below runs and
                                // sets the extension mask that lets BrowseGalaxy run.
                                aaExpressionEditType type = aaExpressionEditType.eScriptEx;

                                switch (type)
                                {
                                    case aaExpressionEditType.eScript:
                                    case aaExpressionEditType.eScriptEx:
                                        IAttributeInitializeParams initParams = new AttributeInitializeParams
                                        {
                                            InitialSelection = string.Empty,
                                            WantMultiSelection = false
                                        };
                                        IAttributeCustomFilter newfilter = new AttributeCustomFilter
                                        {
                                            FilterName = string.Empty,
                                            ObjectFilter = objectFilter
                                        };
                                        var attrNewfilter = new FilterFields();
                                        attrNewfilter.Category = new[]
                                        {
                                            EncodedStrings.DecodeString(144680295),
                                            EncodedStrings.DecodeString(144680309),
                                            EncodedStrings.DecodeString(144680075),
                                            EncodedStrings.DecodeString(144680094),
                                            EncodedStrings.DecodeString(144680109),
                                            EncodedStrings.DecodeString(144680129),
                                            EncodedStrings.DecodeString(144680157)
                                        };
                                        newfilter.FilterName = cLocalizeResources.lblWriteableAttributes;
                                        newfilter.AttrFilter = attrNewfilter;
                                        IBrowserExtensionInfo viewControlInfo1 = new BrowserExtensionInfo(galaxyBrowser.DefaultAttributeBrowserControlGuid, initParams, newfilter);
                                        // Initialization for the element browser: the open symbol
                                        // container if there is one, and the binding key as the
                                        // starting element.
                                        var tag = new aaElementBrowserControlInitialization(archestraSymbolInfo != null ? archestraSymbolInfo.SymbolContainer : null,
                                            graphicRule.BindingKey, string.Empty, aaCompileContext.aaVba, aaElementBrowserDisplayType.aaElementBrowserDisplayAttribute, false);
                                        IBrowserExtensionInfo viewControlInfo = new BrowserExtensionInfo(TagBrowserControl.GUID, initParams, null);
                                        var attr = new BrowserExtensionInfo(aaElementBrowserControl.GUID, tag, null);
                                        attr.ExternalAssembly = typeof(aaGalaxyBrowserInitialization).Assembly.FullName;

                                        // The element browser is offered for an open standalone
                                        // graphic or for a template-context attribute rule;
                                        // otherwise only the attribute browser is offered and made
                                        // the default.
                                        if (archestraSymbolInfo != null && (!isTemplate || attributeRule.Context == GalaxyAttributeContext.Template))
                                        {
                                            browserInit.IncludedExtensions = new IBrowserExtensionInfo[] { attr };
                                            browserInit.ExcludedExtensions = new[] { viewControlInfo1, viewControlInfo };
                                        }
                                        else
                                        {
                                            browserInit.IncludedExtensions = new[] { viewControlInfo1 };
                                            browserInit.ExcludedExtensions = new IBrowserExtensionInfo[] { attr, viewControlInfo };
                                            browserInit.DefaultExtension = galaxyBrowser.DefaultAttributeBrowserControlGuid;
                                        }
                                        browserInit.BrowserExtensionMask = EBrowserExtensionMask.eExcGAAttributeBrowser;
                                        break;
                                }
                                // Holds whenever the switch set a mask other than
                                // eNoExcludedExtensions.
                                if (browserInit.BrowserExtensionMask != EBrowserExtensionMask.eNoExcludedExtensions)
                                {
                                    galaxyBrowser.BrowseGalaxy(browserInit, out returnValues);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Browser errors are logged and the method goes on with no result.
                                ErrorReporter.Log("GalaxyBrowser exception while browsing galaxy: " + ex.Message);
                            }

                            if (returnValues != null && returnValues.ReturnValues != null && returnValues.ReturnValues.Length > 0)
                            {
                                var returnReferences = returnValues.ReturnValues;
                                // Results arrive either as graphic item references or as strings;
                                // only the first entry is used.
                                if (returnReferences is IGraphicItemReference[])
                                {
                                    var graphicRefs = (IGraphicItemReference[])returnReferences;
                                    attribute = graphicRefs[0].Reference;
                                }
                                else if (returnReferences is string[])
                                {
                                    attribute = ((string[])returnReferences)[0];
                                    // A leading me. is removed ignoring case. Example: Me.Level.PV
                                    // becomes Level.PV.
                                    if (attribute.ToLower().StartsWith("me."))
                                    {
                                        attribute = attribute.Substring(3);
                                    }
                                }
                            }
                        }

                        // Only the site opened from the proxy is disposed here.
                        if ((galaxyProxy != null) && (editorSite is IDisposable))
                            (editorSite as IDisposable).Dispose();
                    }
                    if (archestraSymbolInfo != null)
                    {
                        // Releasing the symbol opened above also disposes its editor site.
                        ReleaseSymbol(archestraSymbolInfo);
                    }

                }
            }
            return attribute;
        }

        #endregion

        #region archestra graphic methods
        /// <summary>
        /// Opens the editor site of tagname and builds a symbol container from its attributes. With
        /// name empty the symbol namespace is used and the graphic is treeless; with name set the
        /// template namespace is used and name picks the graphic inside that object. The container
        /// gets its own service manager, the saved graphic bytes and an expression compiler, and is
        /// returned with its id, full name, graphic name and folder id; null when configuration or
        /// editor site is missing.
        /// </summary>
        private ArchestraSymbolInfo InternalOpenSymbol(string tagname, string name, bool checkedOut, bool readOnly)
        {
            var galaxyConf = GalaxyConfiguration;

            if (galaxyConf != null)
            {
                int id = galaxyConf.GetIDFromObjectName(String.IsNullOrEmpty(name) ? Namespace.AsbSymbolTreeless : Namespace.aaNAMESPACE_TEMPLATE, tagname);
                var editorSite = InternalOpenObject(id, tagname, checkedOut, readOnly);
                if (editorSite != null)
                {
                    // The owner tag name is read back from the site rather than taken from the
                    // argument.
                    var ownerTagname = editorSite.GetAttribute("Tagname", string.Empty) as string;

                    bool treeless;
                    if (name == null || name.Length < 1)
                        treeless = true;
                    else
                    {
                        var showSymbolDisplayAnimations = (bool)editorSite.GetAttribute(EncodedStrings.DecodeString(144679980), string.Empty);
                        treeless = false;
                    }

                    // Each symbol gets its own service manager holding the editor site plus
                    // proxies for configuration and graphics; ReleaseSymbol unregisters and
                    // disposes all of them.
                    var serviceProvider = new aaServiceManager();
                    serviceProvider.RegisterService(typeof(IGraphicEditorSite), editorSite);
                    IaaGalaxyConfiguration aaGalConfig = new aaArchestrAConfigurationProxy(galaxyConf);
                    serviceProvider.RegisterService(typeof(IaaGalaxyConfiguration), aaGalConfig);
                    IaaGalaxyGraphics aaGalGraphics = new aaArchestrAGalaxyGraphicsProxy(editorSite.GalaxyGraphics);
                    serviceProvider.RegisterService(typeof(IaaGalaxyGraphics), aaGalGraphics);
                    var containerHost = new aaGraphicContainerHost(serviceProvider.Services);
                    var sharedAmbientData = new aaSharedAmbientData();
                    // The shared ambient data starts at its default locale, which is also added to
                    // the container's locales after loading.
                    sharedAmbientData.CurrentLocaleId = sharedAmbientData.DefaultLocaleId;

                    var symbolContainer = new aaSymbolGraphicContainer(containerHost, null, aaDesignMode.aaSymbol, aaInitializationMode.NoCompiledData, sharedAmbientData);
                    symbolContainer.HostingAssembly = aaHostingAssembly.aaIDE;

                    var referenceType = aaPackageSupport.SymbolTypeName;
                    var idinfo = new aaSymbolInfo();
                    idinfo.OwningAutomationObjectName = ownerTagname;
                    idinfo.Tagname = idinfo.OwningAutomationObjectName;
                    if (!treeless)
                    {
                        symbolContainer.OwningObjectTagname = ownerTagname;
                        idinfo.HierarchicalName = editorSite.GetAttribute(@"PkgDisplayName", string.Empty) as string;
                        idinfo.ContainedName = editorSite.GetAttribute(@"ContainedName", string.Empty) as string;
                        // Example: owner Pump_001 and name Face give the symbol type name, a
                        // colon, then Pump_001.Face; a treeless symbol uses only its own tag after
                        // the colon.
                        symbolContainer.VisualElementReference = referenceType + ":" +
                            ownerTagname + "." + name;
                    }
                    else
                    {
                        symbolContainer.OwningObjectTagname = string.Empty;
                        idinfo.HierarchicalName = idinfo.Tagname;
                        idinfo.ContainedName = idinfo.Tagname;
                        symbolContainer.VisualElementReference = referenceType + ":" + idinfo.Tagname;
                    }

                    symbolContainer.SymbolInfo = idinfo;

                    // Embedded symbol names are stored per graphic, so the attribute name gets the
                    // graphic name as a prefix when one is given.
                    var embSymbolsObj = editorSite.GetAttribute(GetAttributeWithObjectTagPrefix(name, "EmbeddedSymbols"), string.Empty) as Array;
                    if (embSymbolsObj != null && embSymbolsObj.Length > 0)
                    {
                        var embSymMap = new aaVisualElementReference[embSymbolsObj.Length];
                        var embInd = 0;
                        foreach (string emb in embSymbolsObj)
                        {
                            // Each entry is resolved relative to the owning tag, which is empty
                            // for treeless symbols.
                            embSymMap[embInd] = new aaVisualElementReference(emb, symbolContainer.OwningObjectTagname);
                            embInd += 1;
                        }
                        symbolContainer.EmbeddedVisualElementsIdMap = embSymMap;
                    }
                    // The host is initialized with the map set above, or with whatever the
                    // container already held when no embedded symbols were listed.
                    containerHost.Initialize(symbolContainer.EmbeddedVisualElementsIdMap, true);
                    object eoData = null;
                    try
                    {
                        var graphicData = GetAttributeWithObjectTagPrefix(name, EncodedStrings.DecodeString(144679831));
                        eoData = editorSite.GetAttribute(graphicData, string.Empty);
                        var eo = eoData as byte[];
                        if (symbolContainer != null)
                        {
                            Stream stream = null;
                            // Data of one byte or less is treated as empty and not loaded, which
                            // leaves a blank container.
                            if (eo != null && eo.Length > 1)
                            {
                                stream = new MemoryStream(eo);
                                symbolContainer.Load(stream);
                            }



                        }
                    }
                    catch (Exception eee)
                    {
                        // Load failures are shown to the user and the symbol is still returned.
                        var err = eee.Message + Environment.NewLine + eee.StackTrace;

                        MessageBox.Show(err);

                    }
                    finally
                    {
                        eoData = null;
                    }
                    symbolContainer.Locales.Add(sharedAmbientData.DefaultLocaleId);

                    {
                        // When the site exposes galaxy information, the compiler uses the install
                        // root for both release and debug paths and the platform modules path for
                        // resources; otherwise all three paths are empty.
                        // CreateExpressionClientScriptCompiler does the same when saving.
                        var expressionScript = editorSite.GetAttribute(EncodedStrings.DecodeString(144679862), string.Empty);

                        if (expressionScript != null && expressionScript is IGalaxyInformation)
                        {
                            var galaxyInfo = expressionScript as IGalaxyInformation;
                            var aaResDllPath = galaxyInfo.GetPath("PLATFORM_MODULES");
                            var debugVbaPath = galaxyInfo.GetPath("SYSTEM_INSTALL_ROOT"); 
                            var releaseVbaPath = debugVbaPath;
                            symbolContainer.ExpressionClientScriptCompiler =
                                new aaExpressionClientScriptCompiler(releaseVbaPath, debugVbaPath, aaResDllPath);
                        }
                        else
                        {
                            symbolContainer.ExpressionClientScriptCompiler = new aaExpressionClientScriptCompiler(string.Empty, string.Empty, string.Empty);
                        }
                    }
                    // Treeless symbols report the owner tag as full name and an empty graphic
                    // name; InternalSaveSymbol uses that empty name to recognise them.
                    return new
                        ArchestraSymbolInfo(symbolContainer, id,
                        treeless ? ownerTagname : ownerTagname + "." + name,
                        treeless ? string.Empty : name, getFolderId(id));
                }
            }
            return null;
        }
        /// <summary>
        /// Folder id of the object with id objectId, or 0 when it is not found.
        /// </summary>
        private int getFolderId(int objectId)
        {
            var galaxyConf = GalaxyConfiguration;
            var grObj = galaxyConf.GetGObjectInfoFromID(ref objectId);

            if (grObj != null)
            {
                return grObj.FolderId;
            }
            return 0;
        }

        /// <summary>
        /// Looks up a folder without creating it; v true selects the symbol folder tree.
        /// </summary>
        private int FindFolderId(string folderName, bool v)
        {
            var folderTree = v ? _sFolderTree : _ssFolderTree;
            ERRORCODE lStatus;
            string sMessage;
            return folderTree.GetFolderId(folderName, out lStatus, out sMessage);
        }

        /// <summary>
        /// Saves the object, releases its editor site and forces a check-in.
        /// </summary>
        public void SaveObject(ArchestraObjectInfo objectInfo)
        {
            InternalSaveObject(objectInfo, true);
        }

        /// <summary>
        /// Applies the configuration access, commits, disposes the editor site, validates the
        /// object and, when setDependsOn is true, forces a check-in. Null info or a null site does
        /// nothing.
        /// </summary>
        private void InternalSaveObject(ArchestraObjectInfo objectInfo, bool setDependsOn)
        {
            if (objectInfo != null)
            {
                if (objectInfo.EditorSite != null)
                {
                    var aV = objectInfo.EditorSite;
                    objectInfo.EditorSite.CAS.Apply(null);
                    aV.CommitChanges(null);
                    ReleaseObject(objectInfo);

                    // This is done to clear all caches.
                    ValidatePersistedObject(objectInfo.ObjectID);
                    if (setDependsOn) ForceCheckIn(objectInfo.ObjectID);
                }
            }
        }

        /// <summary>
        /// Disposes the editor site. The ArchestraObjectInfo still references it, so the info must
        /// not be used for editing afterwards.
        /// </summary>
        public void ReleaseObject(ArchestraObjectInfo objectInfo)
        {
            if (objectInfo != null)
            {
                if (objectInfo.EditorSite != null)
                {
                    var aV = objectInfo.EditorSite;
                    aV.Dispose();
                    aV = null;
                }
            }
        }

        /// <summary>
        /// Runs repository validation on a single object; the status is not inspected.
        /// </summary>
        void ValidatePersistedObject(int id)
        {
            int[] ssID = new int[] { id };
            var results = new OperationStatus();
            GalaxyConfiguration.ValidateObjects(ssID, 0, results);
        }

        /// <summary>
        /// Compiles and saves the symbol, releases it and forces a check-in; the symbol info cannot
        /// be used afterwards.
        /// </summary>
        public void SaveSymbol(ArchestraSymbolInfo archestraSymbolInfo)
        {

            InternalSaveSymbol(archestraSymbolInfo, true);

        }

        /// <summary>
        /// Compiles the container, assigns ids to embedded symbols and animations, and writes
        /// errors, libraries, graphic bytes, referenced attributes, thumbnail and embedded symbols
        /// to prefixed attributes of the editor site. It then restores the locale, commits,
        /// releases the symbol and, if setDependsOn is true, forces a check-in. Most attribute
        /// writes only log failures; a failed container save or any other exception is logged and
        /// rethrown.
        /// </summary>
        private void InternalSaveSymbol(ArchestraSymbolInfo archestraSymbolInfo, bool setDependsOn)
        {
            try
            {
                var symbolContainer = archestraSymbolInfo.SymbolContainer;
                if (symbolContainer != null)
                {
                    var editorSite = symbolContainer.GraphicContainerHost.Services[typeof(IGraphicEditorSite)] as MyGraphicEditorSite;

                    // The locale saved here is restored after compiling and saving if they changed
                    // it.
                    var localeId = symbolContainer.LocaleID;

                    // An empty graphic extension name marks a treeless symbol, as set up by
                    // InternalOpenSymbol.
                    var treeless = (archestraSymbolInfo.GraphicExtensionName == string.Empty);

                    // CompileAll fills these lists with attributes, libraries and errors, which
                    // are written back as attributes below.
                    var compiledData = new aaCompiledData(true);
                    var attrNames = compiledData.Attributes;
                    var libs = compiledData.Libraries;
                    var errors = compiledData.Errors;

                    {
                        var symbolExpressionScript = CreateExpressionClientScriptCompiler(editorSite);
                        

                        symbolContainer.CompileAll(symbolExpressionScript, archestraSymbolInfo.GraphicExtensionName, compiledData);



                        var embeddedSymbols = new ArrayList();
                        // Embedded symbols and referenced animations share one list, so their
                        // InternalId values index the same EmbeddedSymbols attribute.
                        AddEmbeddedSymbols(embeddedSymbols, symbolContainer);
                        SetAnimations(embeddedSymbols, compiledData.ShowDisplayAnimations, compiledData.ShowSymbolAnimations, treeless, symbolContainer);
                        if (treeless)
                        {
                            // For treeless symbols relative references move to the container and
                            // only absolute ones stay in attrNames; other graphics add the
                            // relative references of embedded library graphics instead.
                            SplitAttr(ref attrNames, symbolContainer);
                        }
                        else
                        {
                            aaGraphicContainer.GetEmbeddedLibraryGraphicsRelativeReferences(symbolContainer, attrNames);
                            aaGraphicContainer.GetEmbeddedLibraryGraphicsRelativeVisualElementReferences(symbolContainer, embeddedSymbols);
                        }

                        if (!treeless)
                        {
                            // Graphics inside an object get a count of 1 written to a prefixed
                            // attribute; a failure is only logged.
                            var expressionScriptClientCount = 1;

                            try
                            {
                                editorSite.SetAttribute(GetAttributeWithObjectTagPrefix(archestraSymbolInfo.GraphicExtensionName, EncodedStrings.DecodeString(144679917)),
                                    string.Empty, expressionScriptClientCount);
                            }
                            catch (Exception ex)
                            {
                                ErrorReporter.Log("Problem setting ScriptNames Length, just in case the thing is new, or treeless with no expressions." + ex.Message);
                            }
                        }
                        try
                        {
                            editorSite.SetAttribute(GetAttributeWithObjectTagPrefix(archestraSymbolInfo.GraphicExtensionName, EncodedStrings.DecodeString(144679770)),
                                string.Empty, errors.ToArray());
                        }
                        catch (Exception ex)
                        {
                            ErrorReporter.Log("Problem setting the compiled result." + ex.Message);
                        }

                        try
                        {
                            // The library list is written only when compilation produced at least
                            // one library.
                            if (libs.Count > 0) editorSite.SetAttribute(GetAttributeWithObjectTagPrefix(archestraSymbolInfo.GraphicExtensionName, EncodedStrings.DecodeString(144679609)), string.Empty, libs.ToArray());
                        }
                        catch (Exception ex)
                        {
                            ErrorReporter.Log("Problem setting library attribute" + ex.Message);
                        }
                        symbolContainer.m_bCheckCpNumicScopeName = false;
                        var stream = new MemoryStream();
                        try
                        {
                            try
                            {
                                // A failed save is logged and rethrown, which skips the rest of
                                // this method.
                                symbolContainer.Save(stream);
                            }
                            catch (Exception eee)
                            {
                                ErrorReporter.Log("Problem saving symbol graphic: " + symbolContainer.HierarchicalName + ":" + eee.Message);
                                throw;
                            }
                            var graphicAttr = GetAttributeWithObjectTagPrefix(archestraSymbolInfo.GraphicExtensionName, EncodedStrings.DecodeString(144679487));
                            if (stream.CanRead)
                            {
                                // The stream is copied to an array and closed before the attribute
                                // write; the finally below closes it again only if that did not
                                // happen.
                                var strArray = stream.ToArray();
                                if (stream != null)
                                {
                                    stream.Close();
                                    stream = null;
                                }
                                try
                                {
                                    editorSite.SetAttribute(graphicAttr, string.Empty, strArray);

                                }
                                catch (Exception fein)
                                {

                                    ErrorReporter.Log("Problem setting 0D array of bytes, bizarre" + fein.Message);
                                }
                                // The container is marked unmodified after the write attempt.
                                if (symbolContainer != null)
                                    symbolContainer.IsModified = false;
                                strArray = null;
                            }
                        }
                        finally
                        {
                            if (stream != null)
                            {
                                stream.Close();
                                stream = null;
                            }
                        }

                        var aData = new ArrayList();
                        // Upper bound of attribute references written, equal to Int16.MaxValue.
                        const Int16 maxAttributeReferences = 32767;
                        var aCount = 0;
                        for (var i = 0; i < attrNames.Count; i++)
                        {
                            string sName = (string)attrNames[i];
                            bool isTreelessTspKeyword = false;
                            if (sName != null)
                            {
                                // Entries whose first colon-separated part is treelesstag,
                                // ignoring case, are dropped. Example: TreelessTag:Pump is
                                // skipped, Pump.PV has no colon and is kept.
                                string[] splitres = sName.Split(':');


                                if (splitres.Length > 1 && (string.Compare(splitres[0], "treelesstag", true) == 0))
                                {
                                    isTreelessTspKeyword = true;
                                }
                                if (!isTreelessTspKeyword)
                                {
                                    // Once aData holds 32767 names, further names are only counted
                                    // in aCount instead of being added.
                                    bool overflow = aData.Count >= maxAttributeReferences;
                                    if (overflow == true)
                                    {
                                        aCount++;
                                    }
                                    else
                                    {
                                        aData.Add((string)attrNames[i]);
                                    }
                                }
                            }
                        }

                        try
                        {
                            editorSite.SetAttribute(GetAttributeWithObjectTagPrefix(archestraSymbolInfo.GraphicExtensionName, EncodedStrings.DecodeString(144679366)), string.Empty, aData.ToArray());
                        }
                        catch (Exception ex)
                        {
                            ErrorReporter.Log("Problem setting symbol graphic referenced attributes. " + ex.Message);
                        }

                        if (aCount > 0)
                        {
                            string msg = "Too many VBA referenced attributes(" + maxAttributeReferences + "), " + aCount + " attributes were left out" + (aCount - maxAttributeReferences);
                            ErrorReporter.Log(msg);
                        }

                        // Thumbnail failures are logged inside SaveThumbnail and do not stop the
                        // save.
                        SaveThumbnail(symbolContainer, archestraSymbolInfo.GraphicExtensionName);

                        {
                            var embeddedSymbolsAttr = GetAttributeWithObjectTagPrefix(archestraSymbolInfo.GraphicExtensionName, "EmbeddedSymbols");
                            try
                            {
                                editorSite.SetAttribute(embeddedSymbolsAttr, string.Empty, embeddedSymbols.ToArray());
                            }
                            catch (Exception ex)
                            {
                                ErrorReporter.Log("Problem setting embedded symbols" + ex.Message);
                            }
                        }


                        //  clear collections as appropriate //
                        attrNames.Clear();
                        libs.Clear();
                        errors.Clear();
                        aData.Clear();
                        embeddedSymbols.Clear();

                        symbolExpressionScript.Dispose();

                        if (localeId != symbolContainer.LocaleID)
                        {
                            symbolContainer.LocaleID = localeId;
                        }

                        // Changes are committed before the symbol is released, since ReleaseSymbol
                        // disposes the editor site.
                        editorSite.CommitChanges(null);
                        ReleaseSymbol(archestraSymbolInfo);

                        if (setDependsOn)
                            ForceCheckIn(archestraSymbolInfo.ObjectID);

                    }
                }
            }
            catch (Exception err)
            {

                // Any failure in the save is logged and passed on to the caller.
                ErrorReporter.Log("Problem saving graphic with container host" + err.Message);

                throw err;
            }
        }

        /// <summary>
        /// Opens a template by tag name; null if it does not exist or its site could not be opened.
        /// </summary>
        private ArchestraObjectInfo InternalOpenObject(string objectTagname, bool checkedOut, bool readOnly)
        {
            var galaxyConf = GalaxyConfiguration;
            // Does the object exist?
            if (ExistsTemplate(objectTagname))
            {
                var id = galaxyConf.GetIDFromObjectName(Namespace.aaNAMESPACE_TEMPLATE, objectTagname);

                var editorSite = InternalOpenObject(id, objectTagname, checkedOut, readOnly);
                if (editorSite != null)
                {
                    return new ArchestraObjectInfo(objectTagname, id, editorSite);
                }
            }
            return null;
        }
        /// <summary>
        /// Opens the template for editing with a checkout, so InternalOpenObject shows a message
        /// and throws if it is already checked out.
        /// </summary>
        public ArchestraObjectInfo OpenObject(string objectTagname)
        {
            return InternalOpenObject(objectTagname, true, false);
        }

        /// <summary>
        /// Adds a graphic named graphicName to an open template and resolves a clash as
        /// CreateObject does: Yes deletes the existing graphic, No appends a counter until the name
        /// is free, and cancel returns the same fixed text as the not-connected case. Returns the
        /// graphic name actually used.
        /// </summary>
        public string CreateSymbolInObject(ArchestraObjectInfo templateInfo, string graphicName, ActionIfExists actionIfObjectExists = ActionIfExists.Ask)
        {
            if (Connected && templateInfo != null)
            {
                string newGraphicName = graphicName;
                var graphicRule = new GalaxyBindingGraphicRule(templateInfo.Tagname + "." + graphicName);
                if (ExistsGraphic(graphicRule))
                {
                    var mBoxResult = MessageBoxResult.None;

                    switch (actionIfObjectExists)
                    {
                        case ActionIfExists.Ask:
                            mBoxResult = AskForActionIfObjectExists(graphicName, EncodedStrings.DecodeString(144680816), GetCategoryDisplayName(Namespace.AsbSymbolTreeless), actionIfObjectExists);
                            break;
                        case ActionIfExists.Cancel:
                            mBoxResult = MessageBoxResult.Cancel;
                            break;
                        case ActionIfExists.Overwrite:
                            mBoxResult = MessageBoxResult.Yes;
                            break;
                        case ActionIfExists.Rename:
                            mBoxResult = MessageBoxResult.No;
                            break;
                    }

                    switch (mBoxResult)
                    {
                        case MessageBoxResult.Yes:
                            DeleteSymbolInObject(templateInfo, graphicRule);
                            break;
                        case MessageBoxResult.No:
                            var count = 1;
                            do
                            {
                                // The suffix is the counter formatted with a decoded format
                                // string; the loop stops at the first name ExistsGraphic reports
                                // as free.
                                newGraphicName = graphicName + "." + count.ToString(EncodedStrings.DecodeString(144681036));
                                count++;
                            } while (ExistsGraphic(new GalaxyBindingGraphicRule(templateInfo.Tagname + "." + newGraphicName)));
                            break;
                        default:
                            return EncodedStrings.DecodeString(144681045);
                    }
                }

                MyGraphicEditorSite editorSite = templateInfo.EditorSite;

                // The graphic is added by writing to the configuration access of the open editor
                // site; SaveObject later applies that configuration access.
                editorSite.CAS.set_Data(EncodedStrings.DecodeString(144679151), EncodedStrings.DecodeString(144680687), newGraphicName);

                return newGraphicName;
            }
            return EncodedStrings.DecodeString(144681045);
        }
        /// <summary>
        /// Removes a graphic from an open template through its configuration access, only when
        /// ExistsGraphic finds it.
        /// </summary>
        public void DeleteSymbolInObject(ArchestraObjectInfo templateInfo, IGalaxyGraphicRule graphicRule)
        {
            if (templateInfo != null && ExistsGraphic(graphicRule))
            {
                var editorSite = templateInfo.EditorSite;
                editorSite.CAS.set_Data(EncodedStrings.DecodeString(144679151), EncodedStrings.DecodeString(144678931), graphicRule.AAGraphic);
            }
        }

        /// <summary>
        /// Refreshes the ExistsInGalaxy flags and the thumbnail of a bindable. Attribute rules
        /// outside the Template context are checked on the template opened read-only;
        /// Template-context rules are checked against the custom properties of the graphic, which
        /// is opened on the UI thread. The thumbnail is cleared when the graphic does not exist.
        /// </summary>
        internal void RefreshRuleStatus(IGalaxyBindable bindable)
        {
            if (Connected && bindable != null && bindable.GraphicRule != null)
            {
                bindable.GraphicRule.ExistsInGalaxy = ExistsGraphic(bindable.GraphicRule);
                if (bindable.AttributeRules != null)
                {
                    if (bindable.GraphicRule.Context == GalaxyGraphicContext.Template)
                    {
                        var galaxyAttributeRules = new List<IGalaxyAttributeRule>(bindable.AttributeRules.Values.Where(UpdateGraphicRuleCustomAttributeFilter));
                        galaxyAttributeRules.AddRange(bindable.CustomAttributeRules.Where(UpdateGraphicRuleCustomAttributeFilter));

                        // The template is opened only when there is something to check and it
                        // exists, and it is released right after the loop.
                        if (galaxyAttributeRules.Count() > 0 && ExistsTemplate(bindable.GraphicRule.AATemplate))
                        {
                            var template = InternalOpenObject(bindable.GraphicRule.AATemplate, false, true);

                            foreach (var attr in galaxyAttributeRules)
                            {
                                attr.ExistsInGalaxy = ExistsAttribute(template, attr);
                            }
                            ReleaseObject(template);
                        }
                    }
                    DispatcherHelper.UIDispatcher.Invoke(() =>
                            {
                                if (bindable.GraphicRule.ExistsInGalaxy == true)
                                {
                                    var symbolAttributeRules = new List<IGalaxyAttributeRule>(bindable.AttributeRules.Values.Where(x => x.Context == GalaxyAttributeContext.Template));
                                    symbolAttributeRules.AddRange(bindable.CustomAttributeRules.Where(x => x.Context == GalaxyAttributeContext.Template));

                                    // Opened read-only without checkout, so no check-in is needed
                                    // afterwards.
                                    var symbol = OpenGraphic(bindable.GraphicRule, false, true);

                                    if (symbol != null)
                                    {
                                        if (symbolAttributeRules.Count() > 0 && symbol != null)
                                        {
                                            foreach (var attr in symbolAttributeRules)
                                            {
                                                // Example: the key Button1.Color looks up element
                                                // Button1 and checks ContainsHierarchical for
                                                // Button1.Color; a key without a dot is checked on
                                                // the container itself.
                                                var tagReferences = attr.BindingKey.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                                if (tagReferences.Length > 1)
                                                {
                                                    var aaGraphicElement = symbol.SymbolContainer.GetElement(tagReferences[0]);
                                                    if (aaGraphicElement != null)
                                                        attr.ExistsInGalaxy = aaGraphicElement.CustomProperties.ContainsHierarchical(attr.BindingKey);
                                                    else
                                                        attr.ExistsInGalaxy = false;
                                                }
                                                else
                                                    attr.ExistsInGalaxy = symbol.SymbolContainer.CustomProperties.Contains(attr.BindingKey);
                                            }
                                        }
                                        // The thumbnail is taken from the loaded container before
                                        // it is released.
                                        bindable.GraphicRule.TargetThumbnail = GalaxyUtils.CreateThumbnailImageSource(GetThumbnailData(symbol.SymbolContainer));
                                        ReleaseSymbol(symbol);
                                    }
                                }
                                else
                                {
                                    bindable.GraphicRule.TargetThumbnail = null;
                                }
                            }
                        );
                }
            }
        }

        /// <summary>
        /// Builds the compiler from the galaxy information paths of the site, or with empty paths
        /// when none is exposed; the caller owns the result and disposes it.
        /// </summary>
        private static aaExpressionClientScriptCompiler CreateExpressionClientScriptCompiler(MyGraphicEditorSite editorSite)
        {
            aaExpressionClientScriptCompiler result = null;

            var expressionScript = editorSite.GetAttribute(EncodedStrings.DecodeString(144679862), string.Empty);
            if (expressionScript != null && expressionScript is IGalaxyInformation)
            {
                var galaxyInfo = expressionScript as IGalaxyInformation;
                var aaResDllPath = galaxyInfo.GetPath("PLATFORM_MODULES");
                var debugVbaPath = galaxyInfo.GetPath("SYSTEM_INSTALL_ROOT");
                var releaseVbaPath = debugVbaPath;
                result = new aaExpressionClientScriptCompiler(releaseVbaPath, debugVbaPath, aaResDllPath);
            }
            else
            {
                result = new aaExpressionClientScriptCompiler(string.Empty, string.Empty, string.Empty);
            }
            return result;
        }

        /// <summary>
        /// Collects the references of embedded symbols and client controls into embeddedSymbols
        /// without duplicates, ignoring case, and stores each element's index in its InternalId.
        /// Example: S:A, s:a and S:B give the list S:A, S:B and ids 0, 0, 1. Empty references are
        /// logged and skipped; other element types are ignored.
        /// </summary>
        private static void AddEmbeddedSymbols(ArrayList embeddedSymbols, aaSymbolGraphicContainer container)
        {
            var elements = new ArrayList();
            container.GetEmbeddedVisualElements(elements);
            if (elements.Count > 0)
            {
                foreach (aaGraphicElement o in elements)
                {
                    string name = null;
                    aaEmbeddedClientControl embeddedClientControl = null;
                    aaEmbeddedSymbol embeddedSymbol = null;
                    if (o is aaEmbeddedSymbol)
                    {
                        embeddedSymbol = o as aaEmbeddedSymbol;
                        name = embeddedSymbol.SymbolReference;
                    }
                    else if (o is aaEmbeddedClientControl)
                    {
                        embeddedClientControl = o as aaEmbeddedClientControl;
                        name = embeddedClientControl.ClientControlReference;
                    }

                    if (name != null)
                    {
                        if (name.Length < 1)
                        {
                            ErrorReporter.Log(EncodedStrings.DecodeString(144678940));
                            continue;
                        }
                        // Check to see if it is unique
                        int intIndex = -1;
                        for (int i = 0; i < embeddedSymbols.Count; i++)
                        {
                            if (string.Compare(name, (string)embeddedSymbols[i], true) == 0)
                            {
                                intIndex = i;
                                break;
                            }
                        }

                        if (intIndex == -1)
                        {
                            // ArrayList.Add returns the index of the new entry, which becomes the
                            // element's id.
                            intIndex = embeddedSymbols.Add(name);
                        }

                        if (embeddedSymbol != null)
                        {
                            embeddedSymbol.InternalId = intIndex;
                        }
                        else if (embeddedClientControl != null)
                        {
                            embeddedClientControl.InternalId = intIndex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each referenced display and symbol animation an index into embeddedSymbols, adding
        /// its type-prefixed name when absent. In a treeless graphic a relative reference goes into
        /// the container's relative references instead and its InternalId is left unchanged. The
        /// new list replaces RelativeVisualElementReferences even when it is empty.
        /// </summary>
        private void SetAnimations(ArrayList embeddedSymbols, ArrayList displayAnimations, ArrayList symbolAnimations, bool treeless, aaSymbolGraphicContainer symbolContainer)
        {
            var relativeReferences = new ArrayList();

            for (var i = 0; i < displayAnimations.Count; i++)
            {
                var animation = displayAnimations[i] as aaShowDisplayAnimation;
                if (animation.DisplayReferenceType == aaDisplayReferenceType.aaDisplayReferenced)
                {
                    // Names get the display type prefix so they compare equal to entries collected
                    // earlier with the same prefix.
                    var display = aaPackageSupport.DisplayTypeName + ":" + animation.Display;
                    var iIdFound = -1;
                    for (var j = 0; j < embeddedSymbols.Count; j++)
                    {
                        if (string.Compare(display, (string)embeddedSymbols[j], true) == 0)
                        {
                            iIdFound = j;
                            break;
                        }
                    }
                    if (aaPackageSupport.IsRelativeVisualElementReference(animation.Display) && treeless == true)
                    {
                        relativeReferences.Add(display);
                    }
                    else
                    {
                        if (iIdFound == -1)
                        {
                            iIdFound = embeddedSymbols.Add(display);
                        }
                        animation.InternalId = iIdFound;
                    }
                }
            }
            for (var i = 0; i < symbolAnimations.Count; i++)
            {
                var animation = symbolAnimations[i] as aaShowSymbolAnimation;
                if (animation.SymbolReferenceType == aaSymbolReferenceType.aaSymbolReferenced)
                {
                    // Symbol names get the symbol type prefix, so display and symbol entries with
                    // the same name stay distinct in the shared list.
                    var symbolName = aaPackageSupport.SymbolTypeName + ":" + animation.Symbol;
                    var iIdFound = -1;

                    for (var j = 0; j < embeddedSymbols.Count; j++)
                    {
                        if (string.Compare(symbolName, (string)embeddedSymbols[j], true) == 0)
                        {
                            iIdFound = j;
                            break;
                        }
                    }
                    if (aaPackageSupport.IsRelativeVisualElementReference(animation.Symbol) && treeless == true)
                    {
                        relativeReferences.Add(symbolName);
                    }
                    else
                    {
                        if (iIdFound == -1)
                        {
                            iIdFound = embeddedSymbols.Add(symbolName);
                        }
                        animation.InternalId = iIdFound;
                    }
                }
            }
            symbolContainer.RelativeVisualElementReferences = relativeReferences;
        }

        /// <summary>
        /// Splits attrNames into relative and absolute references; the relative ones go to the
        /// container and attrNames is replaced by the absolute list, which is why it is passed by
        /// ref.
        /// </summary>
        private void SplitAttr(ref ArrayList attrNames, aaSymbolGraphicContainer symbolContainer)
        {
            var relativeReferences = new ArrayList();
            var actualAttrRefs = new ArrayList();
            for (var i = 0; i < attrNames.Count; i++)
            {
                if (aaPackageSupport.IsRelativeReference(attrNames[i] as string))
                {
                    relativeReferences.Add(attrNames[i]);
                }
                else
                {
                    actualAttrRefs.Add(attrNames[i]);
                }
            }
            symbolContainer.RelativeAttributeReferences = relativeReferences;
            attrNames = actualAttrRefs;
        }

        /// <summary>
        /// Writes the container's thumbnail to a prefixed attribute when there is one; errors are
        /// logged and not thrown.
        /// </summary>
        private void SaveThumbnail(aaSymbolGraphicContainer symbolContainer, string graphicExtensionName)
        {
            try
            {
                var editorSite = symbolContainer.GraphicContainerHost.Services[typeof(IGraphicEditorSite)] as MyGraphicEditorSite;
                var thumbnail = symbolContainer.GetThumbnail();

                if (thumbnail != null)
                {
                    editorSite.SetAttribute(GetAttributeWithObjectTagPrefix(graphicExtensionName, EncodedStrings.DecodeString(144678997)), string.Empty, thumbnail);
                }
            }
            catch (Exception ex)
            {
                ErrorReporter.Log("Problem setting graphic thumbnail. " + ex.Message);
            }
        }

        /// <summary>
        /// Checks the object in again and again until it no longer reports checked out or a
        /// check-in fails, then logs any failure; exceptions are shown in a message box. Nothing
        /// happens when the configuration is unavailable.
        /// </summary>
        internal void ForceCheckIn(int id)
        {
            if (GalaxyConfiguration != null)
            {
                try
                {
                    OperationStatus status = new OperationStatus();
                    var gObjInfo = GalaxyConfiguration.GetGObjectInfoFromID(ref id);

                    // The object info is read again after each check-in so IsCheckedOut reflects
                    // the latest state.
                    do
                    {
                        if (gObjInfo != null)
                        {
                            IdeBusinessLogic.SynchronousCheckIn(GalaxyConfiguration, gObjInfo, status);
                            gObjInfo = GalaxyConfiguration.GetGObjectInfoFromID(ref id);
                        }
                    } 
                    while ((gObjInfo != null && gObjInfo.IsCheckedOut) && status.ErrorCode == ERRORCODE.SUCCESS);

                    if (status.ErrorCode != ERRORCODE.SUCCESS)
                    {
                        ErrorReporter.Log("failure checked in status: " + status.Status.ToString() + ":"
                                            + status.ErrorCode + ": " + status.ErrorMessage);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Disposes a symbol and everything InternalOpenSymbol built for it: used elements, the
        /// three registered services, the editor site, the service manager, the container host, the
        /// shared ambient data and the container, then forces two full garbage collections. The
        /// symbol info must not be used afterwards.
        /// </summary>
        public void ReleaseSymbol(ArchestraSymbolInfo symbolInfo)
        {
            if (symbolInfo != null)
            {
                if (symbolInfo.SymbolContainer != null)
                {
                    var aV = symbolInfo.SymbolContainer;
                    foreach (IDisposable element in symbolInfo.UsedElements)
                    {
                        if (element != null) element.Dispose();
                    }
                    var containerHost = aV.GraphicContainerHost as aaGraphicContainerHost;
                    if (containerHost != null)
                    {

                        // The host's services are the aaServiceManager built in
                        // InternalOpenSymbol; the editor site is fetched before its registration
                        // is removed.
                        var imgArc = containerHost.Services as aaServiceManager;

                        var editorSite = containerHost.Services[typeof(IGraphicEditorSite)] as MyGraphicEditorSite;

                        imgArc.UnregisterService(typeof(IGraphicEditorSite));
                        imgArc.UnregisterService(typeof(IaaGalaxyConfiguration));
                        imgArc.UnregisterService(typeof(IaaGalaxyGraphics));

                        containerHost.GetNamedStyleCollectionTable();

                        editorSite.Dispose();
                        editorSite = null;

                        imgArc.Dispose();
                        containerHost.Dispose();
                        containerHost = null;
                    }

                    if (aV.SharedAmbientData != null)
                    {
                        aV.SharedAmbientData.Dispose();
                    }

                    if (aV != null)
                    {
                        aV.Dispose();
                        aV = null;
                    }

                    System.GC.Collect();
                    System.GC.Collect();
                }
            }
        }

        #endregion

        #region aaUtility method
        /// <summary>
        /// Prefixes an attribute name with a graphic name. Example: Face and EmbeddedSymbols give
        /// Face.EmbeddedSymbols, while a null or empty graphic name gives EmbeddedSymbols, the form
        /// treeless symbols use.
        /// </summary>
        private string GetAttributeWithObjectTagPrefix(string objectName, string attrName)
        {
            if (objectName != null && objectName.Length > 0)
                return objectName + "." + attrName;
            return attrName;
        }

        /// <summary>
        /// Writes one key and value to the open editor site; SaveObject persists it.
        /// </summary>
        public void SetAttribute(ArchestraObjectInfo objectInfo, IAttribute attributeInfo)
        {
            objectInfo.EditorSite.SetAttribute(attributeInfo.Key, string.Empty, attributeInfo.Value);
        }
        #endregion

        #region files methods

        /// <summary>
        /// Returns the folder path of an object: isVisual true searches the symbol namespace and
        /// symbol folder tree, false the template namespace and object folder tree. Empty when not
        /// connected or not found.
        /// </summary>
        public string GetObjectFolderPath(string objectName, bool isVisual)
        {
            if (Connected)
            {
                var galaxyObject = GalaxyConfiguration.GetGObjectInfoFromName(objectName, isVisual ? Namespace.AsbSymbolTreeless : Namespace.aaNAMESPACE_TEMPLATE);
                if (galaxyObject != null)
                {
                    var folderTree = isVisual ? _sFolderTree : _ssFolderTree;
                    return folderTree.GetPath(galaxyObject.FolderId);
                }
            }
            return string.Empty;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Disposes and clears the folder trees and galaxy graphics where they are disposable; once
        /// a tree is cleared, Connected reports false.
        /// </summary>
        private void ReleaseResources()
        {
            if (_sFolderTree is IDisposable)
            {
                (_sFolderTree as IDisposable).Dispose();
                _sFolderTree = null;
            }

            if (_ssFolderTree is IDisposable)
            {
                (_ssFolderTree as IDisposable).Dispose();
                _ssFolderTree = null;
            }

            if (_galaxyGraphics is IDisposable)
            {
                _galaxyGraphics.Dispose();
                _galaxyGraphics = null;
            }
        }

        /// <summary>
        /// Disconnects if connected, releases anything still held, then disposes the global
        /// named-style and quality-status data, which is reached through the type rather than
        /// through this instance.
        /// </summary>
        public void Dispose()
        {
            if (Connected)
            {
                Disconnect();
            }
            ReleaseResources();

            if (aaGlobalGraphicData.NamedStyleCollectionInfo != null)
            {
                aaGlobalGraphicData.NamedStyleCollectionInfo.Dispose();
            }

            if (aaGlobalGraphicData.QualityStatusInfo != null)
            {
                aaGlobalGraphicData.QualityStatusInfo.Dispose();
            }
        }

        #endregion

        #region private Methods
        /// <summary>
        /// Selects attribute rules outside the Template context; RefreshRuleStatus checks these on
        /// the template rather than on the graphic.
        /// </summary>
        private static bool UpdateGraphicRuleCustomAttributeFilter(IGalaxyAttributeRule attributeRule)
        {
            return !(attributeRule.Context == GalaxyAttributeContext.Template);
        }
        #endregion

    }
}
