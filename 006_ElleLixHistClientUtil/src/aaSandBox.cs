using System;
using System.Globalization;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Security;
using System.Security.Permissions;

using ElleLix.Diagnostics;

namespace ElleLix.HistClient.Util
{
    [PermissionSet(SecurityAction.Demand, Name = "Execution")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class aaSandBox
    {
        #region Private Data

        internal static readonly string DialogResultString = "aaDialogResultString";
        internal static readonly string SelectedFolderString = "aaSelectedFolderString";
        internal static readonly string FileNameString = "aaFileNameString";
        internal static readonly string FileNamesString = "aaFileNamesString";
        internal static readonly string FileFilterString = "aaFileFilterString";
        internal static readonly string FileFilterIndexString = "aaFileFilterIndexString";
        internal static readonly string FileMultiSelectString = "aaFileMultiSelectString";
        internal static readonly string FileInitialDirectoryString = "aaFileInitialDirectoryString";
        internal static readonly string FontString = "aaFontString";
        internal static readonly string ColorString = "aaColorString";
        static AppDomain s_appDomain;
        static bool s_bUseSandBox = true;
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.Util.Localization");

        #endregion

        #region Constructor
        /// <summary>
        /// Static constructor: one child application domain is created for the whole process and is
        /// reused by every sandboxed dialog call, so values set with SetData persist between calls
        /// until they are overwritten.
        /// </summary>
        static aaSandBox()
        {
            // Creating an application domain needs rights the callers may lack, so full trust is
            // asserted only around CreateDomain and reverted right after.
            new PermissionSet(PermissionState.Unrestricted).Assert();
            s_appDomain = AppDomain.CreateDomain("HistClient SandBox");
            CodeAccessPermission.RevertAssert();
        }
        #endregion

        #region Public Properties


        /// <summary>
        ///  Gets / Sets the sand box flag to use app domain
        /// <para>
        /// Value of true  to use sand box(app domain),  false to not use.
        /// </para>
        /// </summary>
        public static bool UseSandBox
        {
            [PermissionSet(SecurityAction.Demand, Name = "Execution")]
            get { return false; }
            
            [PermissionSet(SecurityAction.Demand, Name = "Execution")]
            set { s_bUseSandBox = value; }

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Displays message.
        /// </summary>
        /// <param name="owner">
        /// Any object that implements System.Window32.IWin32Window to owns the 
        /// dialog box
        /// </param>
        /// <param name="text"> Specifies the text to display </param>
        /// <param name="caption"> Specifies the title bar caption to display</param>
        /// <param name="buttons">
        /// Specifies the System.Windows.Forms.MessageBoxButtons value that 
        /// determines which buttons to display on the message box
        /// </param>
        /// <param name="icon"> 
        /// Specifies the System.Windows.Forms.MessageBoxIcon value that 
        /// determines which icon to display on the message box. 
        /// </param>
        /// <returns> A System.Windows.Forms.DialogResult value</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult MessageBox(
            IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The splash screen is closed first so the message box is not hidden behind it.
            aaSplashScreen.CloseForm();

            // A null owner gives a zero handle, which makes the message box ownerless.
            IntPtr hWnd = (owner == null) ? IntPtr.Zero : owner.Handle;
            // The button and icon values match the Win32 MB_ flags, so OR-ing them builds the
            // native style. For example, OKCancel (1) | Error (16) gives 17.
            int iType = (int)buttons | (int)icon;
            int iResult = (int)WindowsFunction.MessageBox(hWnd, text, caption, iType);

            // The native IDOK, IDCANCEL and similar codes share their values with DialogResult, so
            // a plain cast is enough.
            return (DialogResult)iResult;
        }
        
        /// <summary>
        /// Shows the Windows Folder Browse common dialog box.
        /// </summary>
        /// <param name="folder"> Specifies initial folder.
        /// Returns the folder selected by the user </param>
        /// <returns> A System.Windows.Forms.DialogResult value  </returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult ChooseFolder(ref string folder)
        {
            if (UseSandBox)
            {
                PermissionSet appDomainPermissionSet = new PermissionSet(PermissionState.None);

                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.PathDiscovery, 
                                        typeof(aaRemoteFolderBrowserDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.Read, 
                                        typeof(aaRemoteFolderBrowserDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new SecurityPermission(
                                        SecurityPermissionFlag.ControlAppDomain));

                // The child domain loads the dialog assembly from its file path and needs the
                // rights to control an application domain. Only those rights are asserted, and the
                // finally block reverts them on every exit path.
                appDomainPermissionSet.Assert();
                try
                {
                    // share the data with the remote object
                    s_appDomain.SetData(SelectedFolderString, folder);
                    // The dialog runs inside the remote object's constructor, so this call returns
                    // only after the user closes it. Inputs must be set before it, and outputs are
                    // read from the domain data after it.
                    s_appDomain.CreateInstanceFrom(typeof(aaRemoteFolderBrowserDialog).Assembly.Location,
                                                                        typeof(aaRemoteFolderBrowserDialog).FullName);
                    // get the data back from the remote object
                    folder = (string)s_appDomain.GetData(SelectedFolderString);

                    // get the dialog result, since the delegate has not returned yet
                    return (DialogResult)s_appDomain.GetData(DialogResultString);
                }
                finally
                {
                    // revert the assert
                    CodeAccessPermission.RevertAssert();
                }
            }
            else
            {
                return DoChooseFolder(ref folder);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static internal DialogResult DoChooseFolder(ref string folder)
        {
            using (FolderBrowserDialog openFolderDialog = new FolderBrowserDialog())
            {
                // Users may pick only existing folders. The new-folder button is off.
                openFolderDialog.ShowNewFolderButton = false;
                openFolderDialog.SelectedPath = folder;

                
                DialogResult dr = openFolderDialog.ShowDialog();
                folder = openFolderDialog.SelectedPath;
                    
                return dr;
            }
        }
         
        /// <summary>
        /// Displays a dialog letting user choose what file to open
        /// </summary>
        /// <param name="filter"> Specifies file filter.
        /// Should be in format, <br/>
        /// descriptioon1 (*.ext)| *.ext| description2 (*.ext)| *.ext|... <br/>
        /// where descriptioon (*.ext) - shows in the combo box for the user to choose<br/>
        ///        *.ext - specifies the real file filter</param>
        /// <param name="filterIndex">the default filter index</param>
        /// <param name="multiSelect">
        /// Specifies whether to select multiple files</param>
        /// <param name="fileName">Pathname of selected file</param>
        /// <param name="fileNames"> Pathnames of selected files if the 
        /// multiSelect parameter equals true </param>
        /// <returns> A System.Windows.Forms.DialogResult value
        /// </returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult ChooseOpenFileName(string filter, int filterIndex, bool bMultiSelect,
                                                     ref string fileName, out string[] fileNames)
        {
            return ChooseOpenFileName(filter, filterIndex, bMultiSelect, null, ref fileName,
                                      out fileNames);
        }

        /// <summary>
        /// Displays a dialog letting user choose what file to open
        /// </summary>
        /// <param name="filter"> Specifies file filter.
        /// Should be in format, <br/>
        /// descriptioon1 (*.ext)| *.ext| description2 (*.ext)| *.ext|... <br/>
        /// where descriptioon (*.ext) - shows in the combo box for the user to choose<br/>
        ///        *.ext - specifies the real file filter</param>
        /// <param name="filterIndex">the default filter index</param>
        /// <param name="multiSelect">
        /// Specifies whether to select multiple files</param>
        /// <param name="initialFolder">Directory to start browsing folder</param>
        /// <param name="fileName">Pathname of selected file</param>
        /// <param name="fileNames"> Pathnames of selected files if the 
        /// multiSelect parameter equals true </param>
        /// <returns> A System.Windows.Forms.DialogResult value
        /// </returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult ChooseOpenFileName(string filter, int filterIndex, bool multiSelect,
                                                        string initialFolder, ref string fileName, out string[] fileNames)
        {
            fileNames = null;
            if (UseSandBox)
            {
                // set the data needed by the child appdomain
                // remote results
                s_appDomain.SetData(FileFilterString, filter);
                s_appDomain.SetData(FileFilterIndexString, filterIndex);
                s_appDomain.SetData(FileMultiSelectString, multiSelect);
                s_appDomain.SetData(FileInitialDirectoryString, initialFolder);
                s_appDomain.SetData(FileNameString, fileName);

                PermissionSet appDomainPermissionSet = new PermissionSet(PermissionState.None);

                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.PathDiscovery, 
                                        typeof(aaRemoteOpenFileDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.Read, 
                                        typeof(aaRemoteOpenFileDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new SecurityPermission(
                                        SecurityPermissionFlag.ControlAppDomain));

                appDomainPermissionSet.Assert();

                try
                {
                    s_appDomain.CreateInstanceFrom(typeof(aaRemoteOpenFileDialog).Assembly.Location,
                                                    typeof(aaRemoteOpenFileDialog).FullName);
                    // gets the output data of the remote object
                    fileName = (string)s_appDomain.GetData(FileNameString);
                    // This is null whenever the dialog was not confirmed, because
                    // DoChooseOpenFileName assigns the names only on OK.
                    fileNames = (string[])s_appDomain.GetData(FileNamesString);

                    // get the dialog result, since the delegate has not returned yet
                    return (DialogResult)s_appDomain.GetData(DialogResultString);
                }
                finally
                {
                    // revert the assert
                    CodeAccessPermission.RevertAssert();
                }
            }
            else
            {
                return DoChooseOpenFileName(filter, filterIndex, multiSelect, initialFolder,
                                            ref fileName, out fileNames);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        internal static DialogResult DoChooseOpenFileName(string filter, int filterIndex, bool bMultiSelect, 
                                                            string initialFolder, ref string fileName,
                                                            out string[] fileNames)
        {
            fileNames = null;
            // The file name is cleared before the dialog is built, so the dialog always opens with
            // an empty name box and the caller receives an empty string on cancel or error.
            fileName = "";
            try
            {
                using (OpenFileDialog chooseFileNameDialog = new OpenFileDialog())
                {
                    chooseFileNameDialog.Filter = filter;
                    chooseFileNameDialog.FilterIndex = filterIndex;
                    chooseFileNameDialog.Multiselect = bMultiSelect;
                    chooseFileNameDialog.InitialDirectory = initialFolder;
                    chooseFileNameDialog.FileName = fileName;
                    // Both checks make the dialog itself reject names that do not exist, so the
                    // caller receives only existing paths.
                    chooseFileNameDialog.CheckFileExists = true;
                    chooseFileNameDialog.CheckPathExists = true;

                    // the return position type must be either default(0) 
                    // or manual(1,out left, out top), otherwise don't need
                    // to do any position action
                    int left, top;
                    // GetFormStartPosition returns 1 for a manual position, with left and top set.
                    // Any other value leaves the placement to Windows.
                    int positionType = WindowsFunction.GetFormStartPosition(out left, out top);

                    DialogResult ret;
                    if (positionType == 1)
                    {
                        DialogPosition aaDialog = new DialogPosition();
                        ret = chooseFileNameDialog.ShowDialog();
                        aaDialog.Dispose();
                    }
                    else
                    {
                        ret = chooseFileNameDialog.ShowDialog();
                    }
    
                    if (ret == DialogResult.OK)
                    {
                        fileName = chooseFileNameDialog.FileName;
                        fileNames = chooseFileNameDialog.FileNames;
                    }
                    return ret;
                }
            }
            catch (Exception ex)
            {
                MessageBox(null, s_localizer.Format("aaUtilities_ErrOpenFile", ex.Message),
                           s_localizer.GetString("aaNewProductName"), 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.LogError(s_localizer.Format("aaUtilities_ErrOpenFile",ex.ToString()));
            }

            // Reached only after an exception, which has already been shown to the user and
            // logged. Abort tells callers apart from a normal cancel.
            return DialogResult.Abort;
        }

        /// <summary>
        /// Displays a dialog letting user choose what file to save
        /// </summary>
        /// <param name="filter">Specifies file filter 
        /// Should be in format, <br/>
        /// descriptioon1 (*.ext)| *.ext| description2 (*.ext)| *.ext|... <br/>
        /// where descriptioon (*.ext) - shows in the combo box for the user to choose<br/>
        ///        *.ext - specifies the real file filter</param>
        /// <param name="filterIndex"> the default filter index</param>
        /// <param name="initialDirectory">Directory to start browsing</param>
        /// <param name="fileName">Pathname of the selected file</param>
        /// <returns> A System.Windows.Forms.DialogResult value  </returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult ChooseSaveFileName(string filter, int filterIndex, 
            string initialDirectory, ref string fileName)
        {
            if (UseSandBox)
            {
                // set the data needed by the child appdomain
                // remote results
                s_appDomain.SetData(FileFilterString, filter);
                s_appDomain.SetData(FileFilterIndexString, filterIndex);
                s_appDomain.SetData(FileInitialDirectoryString, initialDirectory);
                s_appDomain.SetData(FileNameString, fileName);

                PermissionSet appDomainPermissionSet = new PermissionSet(PermissionState.None);

                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.PathDiscovery, 
                                        typeof(aaRemoteSaveFileDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.Read, 
                                        typeof(aaRemoteSaveFileDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new SecurityPermission(
                                        SecurityPermissionFlag.ControlAppDomain));
                        
                appDomainPermissionSet.Assert();

                try
                {
                    s_appDomain.CreateInstanceFrom(typeof(aaRemoteSaveFileDialog).Assembly.Location,
                                                    typeof(aaRemoteSaveFileDialog).FullName);
                    // gets the output data of the remote object
                    fileName = (string)s_appDomain.GetData(FileNameString);

                    // get the dialog result, since the delegate has not returned yet
                    return (DialogResult)s_appDomain.GetData(DialogResultString);
                }
                finally
                {
                    // revert the assert
                    CodeAccessPermission.RevertAssert();
                }
            }
            else
            {
                return DoChooseSaveFileName(filter, filterIndex, initialDirectory, ref fileName);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        internal static DialogResult DoChooseSaveFileName(string filter, int filterIndex, 
            string initialDirectory, ref string fileName)
        {
            using (SaveFileDialog chooseFileNameDialog = new SaveFileDialog())
            {
                chooseFileNameDialog.Filter = filter;
                chooseFileNameDialog.FilterIndex = filterIndex;
                chooseFileNameDialog.InitialDirectory = initialDirectory;
                chooseFileNameDialog.FileName = fileName;
                // The dialog asks the user before an existing file is chosen for overwriting.
                chooseFileNameDialog.OverwritePrompt = true;

                // the return position type must be either default(0) 
                // or manual(1,out left, out top), otherwise don't need
                // to do any position action
                int left, top;
                int positionType = WindowsFunction.GetFormStartPosition(out left, out top);

                DialogResult ret;
                if (positionType == 1)
                {
                    DialogPosition aaDialog = new DialogPosition();
                    ret = chooseFileNameDialog.ShowDialog();
                    aaDialog.Dispose();
                }
                else
                {
                    ret = chooseFileNameDialog.ShowDialog();
                }

                // The name is copied back whatever the result, so on cancel the caller gets back
                // the name the dialog held.
                fileName = chooseFileNameDialog.FileName;

                return ret;
            }
        }

        /// <summary>
        /// Shows Windows font common dialog box.
        /// </summary>
        /// <param name="font"> Specifies initial font
        /// Returns the font user chooses </param>
        /// <returns>A System.Windows.Forms.DialogResult value</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult ChooseFont(ref Font font)
        {
            if (UseSandBox)
            {
                // set the data needed by the child appdomain
                // remote results
                FontConverter fc = new FontConverter();
                // A Font cannot cross the domain boundary as a live GDI+ object, so it travels as
                // the converter's string form, for example "Arial, 9pt", and is rebuilt on the
                // other side.
                s_appDomain.SetData(FontString, fc.ConvertToString(font));

                PermissionSet appDomainPermissionSet = new PermissionSet(PermissionState.None);

                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.PathDiscovery, 
                                        typeof(aaRemoteFontDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.Read, 
                                        typeof(aaRemoteFontDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new SecurityPermission(
                                        SecurityPermissionFlag.ControlAppDomain));

                appDomainPermissionSet.Assert();

                try
                {
                    s_appDomain.CreateInstanceFrom(typeof(aaRemoteFontDialog).Assembly.Location,
                                                    typeof(aaRemoteFontDialog).FullName);
                    // gets the output data of the remote object
                    font = (Font)fc.ConvertFromString((string)s_appDomain.GetData(FontString));

                    // get the dialog result, since the delegate has not returned yet
                    return (DialogResult)s_appDomain.GetData(DialogResultString);
                }
                finally
                {
                    // revert the assert
                    CodeAccessPermission.RevertAssert();
                }
            }
            else
            {
                return DoChooseFont(ref font);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static internal DialogResult DoChooseFont(ref Font font)
        {
            using (FontDialog chooseFontDialog = new FontDialog())
            {
                chooseFontDialog.Font = font;
                chooseFontDialog.FontMustExist = true;
                // ScriptsOnly limits the list to fonts with script character sets, and
                // FontMustExist rejects names typed by hand that are not installed.
                chooseFontDialog.ScriptsOnly = true;
                // The dialog is shown again after every exception, once the error has been
                // reported, so the method returns only when the dialog closes normally.
                while(true)
                {
                    try
                    {
                        DialogResult ret = chooseFontDialog.ShowDialog();
                        font = chooseFontDialog.Font;
                        return ret;
                    }
                    catch (Exception ex)
                    {
                        MessageBox(null, s_localizer.GetString("aaUtilities_FontErr") + ex.Message,
                                   s_localizer.GetString("aaNewProductName"), 
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Logger.LogError(s_localizer.GetString("aaUtilities_FontErr") + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Shows Windows color common dialog box.
        /// </summary>
        /// <param name="color">
        /// Specifies the initial color. <br/>
        /// Returns the color user chooses
        /// </param>
        /// <returns>A System.Windows.Forms.DialogResult value</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult ChooseColor(ref Color color)
        {
            if (UseSandBox)
            {
                // set the data needed by the child appdomain
                // remote results
                s_appDomain.SetData(ColorString, color.ToArgb());

                PermissionSet appDomainPermissionSet = new PermissionSet(PermissionState.None);

                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.PathDiscovery, 
                                        typeof(aaRemoteColorDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new FileIOPermission(
                                        FileIOPermissionAccess.Read, 
                                        typeof(aaRemoteColorDialog).Assembly.Location));
                appDomainPermissionSet.AddPermission(new SecurityPermission(
                                        SecurityPermissionFlag.ControlAppDomain));
                        
                appDomainPermissionSet.Assert();

                try
                {
                    s_appDomain.CreateInstanceFrom(typeof(aaRemoteColorDialog).Assembly.Location,
                                                    typeof(aaRemoteColorDialog).FullName);
                    // gets the output data of the remote object
                    color = Color.FromArgb((int)s_appDomain.GetData(ColorString));

                    // get the dialog result, since the delegate has not returned yet
                    return (DialogResult)s_appDomain.GetData(DialogResultString);
                }
                finally
                {
                    // revert the assert
                    CodeAccessPermission.RevertAssert();
                }
            }
            else
            {
                return DoChooseColor(ref color);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static internal DialogResult DoChooseColor(ref Color color)
        {
            using (aaColorDialog chooseColorDialog = new aaColorDialog())
            {
                // restore the custom colors saved when the dialog was last closed
                int[] customColors = RestoreCustomColors();
                // An empty array means the file is missing or unreadable. In that case the dialog
                // keeps its default custom colors.
                if (customColors.Length > 0)
                {
                    chooseColorDialog.CustomColors = customColors;
                }

                chooseColorDialog.Color = color;

                // the return position type must be either default(0) 
                // or manual(1,out left, out top), otherwise don't need
                // to do any position action
                int left, top;
                int positionType = WindowsFunction.GetFormStartPosition(out left, out top);

                DialogResult ret;
                if (positionType == 1)
                {
                    DialogPosition aaDialog = new DialogPosition();
                    ret = chooseColorDialog.ShowDialog();
                    aaDialog.Dispose();
                }
                else
                {
                    ret = chooseColorDialog.ShowDialog();
                }

                // The color is copied back even on cancel. Custom colors are saved only on OK, so
                // a cancelled dialog leaves the stored file unchanged.
                color = chooseColorDialog.Color;

                if (DialogResult.OK == ret)
                {
                    customColors = chooseColorDialog.CustomColors;
                    SaveCustomColors(customColors);
                }

                return ret;
            }
        }

        /// <summary>
        /// The per-user custom color file sits at user folder, then company name, then product
        /// name, then colors.dat.
        /// </summary>
        static string GetCustomColorsFile()
        {
            return Path.Combine(
                        Path.Combine(
                            Path.Combine(aaUtilities.GetUserFolderPath(), 
                                         aaUtilities.GetCompanyName()),
                            aaUtilities.GetProductName()),
                    "colors.dat");
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static int[] RestoreCustomColors()
        {
            // Never returns null. Any failure gives an empty array, so the caller can test Length
            // alone.
            int[] customColors = new int[0];

            string filePath = GetCustomColorsFile();

            // Only read access to this one file is asserted, and it is reverted in the outer
            // finally even if logging throws.
            new FileIOPermission(FileIOPermissionAccess.Read, filePath).Assert();
            try
            {
                try
                {
                    using (FileStream fsReader = new FileStream(filePath,
                                                                FileMode.Open,
                                                                FileAccess.Read,
                                                                FileShare.None))
                    {
                        StreamReader reader = new StreamReader(fsReader);

                        string content = reader.ReadToEnd();

                        // The file holds one comma-separated list of ints with no trailing
                        // separator, for example "255,16777215". A value that does not parse sends
                        // control to the general catch, and then no colors are restored.
                        string[] sValues = content.Split(',');

                        customColors = new int[sValues.Length];
                        for (int i = 0; i < sValues.Length; i++)
                        {
                            // Values are written with the invariant culture but parsed here with
                            // the current culture, so the stored format must stay plain digits.
                            customColors[i] = int.Parse(sValues[i]);
                        }
                    }
                }
                catch (FileNotFoundException)
                {
                    // It's ok. File is created at the first time when user close the dialog
                    customColors = new int[0];
                }
                catch (Exception e)
                {
                    Logger.LogError("RestoreCustomColors: " + e.Message);
                    customColors = new int[0];
                }
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }

            return customColors;
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static void SaveCustomColors(int[] customColors)
        {
            string filePath = GetCustomColorsFile();

            new FileIOPermission(FileIOPermissionAccess.Write, filePath).Assert();

            try
            {
                try
                {
                    // Colors are stored as invariant-culture integers joined by commas, the format
                    // RestoreCustomColors expects.
                    string[] sValues = new string[customColors.Length];
                    for (int i = 0; i < customColors.Length; i++)
                    {
                        sValues[i] = customColors[i].ToString(CultureInfo.InvariantCulture);
                    }

                    // FileMode.Create truncates an existing file, so each save replaces the whole
                    // list. The folder must already exist, otherwise the failure is only logged.
                    using (FileStream fsWriter = new FileStream(filePath,
                                                                FileMode.Create,
                                                                FileAccess.Write,
                                                                FileShare.None))
                    {
                        StreamWriter writer = new StreamWriter(fsWriter);

                        writer.Write(string.Join(",", sValues));
                        // The writer is not disposed, so this flush is what pushes the text to the
                        // stream before the using block closes it.
                        writer.Flush();
                    }

                }
                catch (Exception e)
                {
                    Logger.LogError("SaveCustomColors: " + e.ToString());
                }
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }

        /// <summary>
        /// Displays the Print dialog box
        /// </summary>
        /// <param name="printDocument">the customized printdocument</param>
        /// <returns>returns a system.windows.forms.DialogResult value</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult Print(PrintDocument printDocument)
        {
            if (UseSandBox)
            {
                // In sandbox mode the print dialogs run on a thread-pool thread through
                // BeginInvoke, and this thread blocks until it finishes. EndInvoke returns the
                // result and rethrows anything the delegate threw.
                PrintDialogDelegate printDlgDelegate = new PrintDialogDelegate(DoPrint);
                IAsyncResult ar = printDlgDelegate.BeginInvoke(printDocument, null, null);
                // wait for the delegate to return
                ar.AsyncWaitHandle.WaitOne();
                return printDlgDelegate.EndInvoke(ar);
            }
            else
            {
                return DoPrint(printDocument);
            }
        }

        static DialogResult DoPrint(PrintDocument printDocument)
        {
            try
            {
                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = printDocument;

                    // the return position type must be either default(0) 
                    // or manual(1,out left, out top), otherwise don't need
                    // to do any position action
                    int left, top;
                    int positionType = WindowsFunction.GetFormStartPosition(out left, out top);

                    DialogResult ret;
                    if (positionType == 1)
                    {
                        DialogPosition aaDialog = new DialogPosition();
                        ret = printDialog.ShowDialog();
                        aaDialog.Dispose();
                    }
                    else
                    {
                        ret = printDialog.ShowDialog();
                    }

                    return ret;
                }
            }
            catch (Exception exT)
            {
                aaUtilities.ShowErrorMessage(exT.Message, null);
            }
            return DialogResult.Abort;
        }

        /// <summary>
        /// Display the Print Preview dialog box
        /// </summary>
        /// <param name="printDocument">the customized printdocument</param>
        /// <returns>returns a system.windows.forms.DialogResult value</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult PrintPreview(PrintDocument printDocument)
        {
            if (UseSandBox)
            {
                PrintDialogDelegate printDlgDelegate = new PrintDialogDelegate(DoPrintPreview);
                IAsyncResult ar = printDlgDelegate.BeginInvoke(printDocument, null, null);
                // wait for the delegate to return
                ar.AsyncWaitHandle.WaitOne();
                return printDlgDelegate.EndInvoke(ar);
            }
            else
            {
                return DoPrintPreview(printDocument);
            }
        }

        static DialogResult DoPrintPreview(PrintDocument printDocument)
        {
            try
            {
                using (PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog())
                {
                    printPreviewDialog.Document = printDocument;
                    
                    // PrintPreviewDialog is a form with no position hook. It is brought to the
                    // front so the preview does not open behind the owner.
                    printPreviewDialog.BringToFront();
                    return printPreviewDialog.ShowDialog();
                }
            }
            catch (Exception exT)
            {
                aaUtilities.ShowErrorMessage(exT.Message, null);
            }
            return DialogResult.Abort;
        }

        /// <summary>
        /// Displays the PageSetup dialog box
        /// </summary>
        /// <param name="printDocument">the customized printdocument</param>
        /// <returns>returns a system.windows.forms.DialogResult value</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        static public DialogResult PageSetup(PrintDocument printDocument)
        {
            if (UseSandBox)
            {
                PrintDialogDelegate printDlgDelegate = new PrintDialogDelegate(DoPageSetup);
                IAsyncResult ar = printDlgDelegate.BeginInvoke(printDocument, null, null);
                // wait for the delegate to return
                ar.AsyncWaitHandle.WaitOne();
                return printDlgDelegate.EndInvoke(ar);
            }
            else
            {
                return DoPageSetup(printDocument);
            }
        }
        
    	static DialogResult DoPageSetup(PrintDocument printDocument)
        {
            try
            {
                using (PageSetupDialog pageSetupDialog = new PageSetupDialog())
                {
                    // Margins are shown in metric units when the regional settings call for them.
                    pageSetupDialog.EnableMetric = true;
                    pageSetupDialog.Document = printDocument;

                    // the return position type must be either default(0) 
                    // or manual(1,out left, out top), otherwise don't need
                    // to do any position action
                    int left, top;
                    int positionType = WindowsFunction.GetFormStartPosition(out left, out top);

                    DialogResult ret;
                    if (positionType == 1)
                    {
                        DialogPosition aaDialog = new DialogPosition();
                        ret = pageSetupDialog.ShowDialog();
                        aaDialog.Dispose();
                    }
                    else
                    {
                        ret = pageSetupDialog.ShowDialog();
                    }

                    return ret;
                }
            }
            catch (Exception exT)
            {
                aaUtilities.ShowErrorMessage(exT.Message, null);
            }
            return DialogResult.Abort;
        }
        #endregion

        #region Print Dialog Method Delegate Signature
        /// <summary>
        /// Shared signature of DoPrint, DoPrintPreview and DoPageSetup, so each can run through
        /// BeginInvoke.
        /// </summary>
        private delegate DialogResult PrintDialogDelegate(PrintDocument printDocument);
        #endregion
    }

    /// <summary>
    /// Each remote class below does its whole job in its constructor. It reads its inputs from the
    /// current domain's data under the shared key names, runs the matching Do method and writes the
    /// outputs and the DialogResult back under those same keys.
    /// </summary>
    internal class aaRemoteFolderBrowserDialog : MarshalByRefObject
    {
        public aaRemoteFolderBrowserDialog()
        {
	        string folder = (string)AppDomain.CurrentDomain.GetData(aaSandBox.SelectedFolderString);
            
	        DialogResult dr = aaSandBox.DoChooseFolder(ref folder);
	        
	        AppDomain.CurrentDomain.SetData(aaSandBox.SelectedFolderString,folder);
            AppDomain.CurrentDomain.SetData(aaSandBox.DialogResultString,dr);
        }

    }

    internal class aaRemoteColorDialog : MarshalByRefObject
    {
        public aaRemoteColorDialog()
        {
            Color color = Color.FromArgb( (int)AppDomain.CurrentDomain.GetData(aaSandBox.ColorString) );

            DialogResult dr = aaSandBox.DoChooseColor(ref color);

            AppDomain.CurrentDomain.SetData(aaSandBox.ColorString, color.ToArgb());
            AppDomain.CurrentDomain.SetData(aaSandBox.DialogResultString, dr);
        }
    }

    internal class aaRemoteFontDialog : MarshalByRefObject
    {
        public aaRemoteFontDialog()
        {
            FontConverter fc = new FontConverter();
            Font font = (Font)fc.ConvertFromString((string)AppDomain.CurrentDomain.GetData(aaSandBox.FontString));

            DialogResult dr = aaSandBox.DoChooseFont(ref font);

            AppDomain.CurrentDomain.SetData(aaSandBox.FontString, fc.ConvertToString(font));
            AppDomain.CurrentDomain.SetData(aaSandBox.DialogResultString, dr);
			
			// Only the string form crosses back to the parent, so the font built in this domain is
			// disposed here.
			font.Dispose();
        }
    }

    internal class aaRemoteSaveFileDialog : MarshalByRefObject
    {
        public aaRemoteSaveFileDialog()
        {
            string filter = (string)AppDomain.CurrentDomain.GetData(aaSandBox.FileFilterString);
            int fileIndex = (int)AppDomain.CurrentDomain.GetData(aaSandBox.FileFilterIndexString);
            string initialFolder = (string)AppDomain.CurrentDomain.GetData(aaSandBox.FileInitialDirectoryString);
            string fileName = (string)AppDomain.CurrentDomain.GetData(aaSandBox.FileNameString);

            DialogResult dr = aaSandBox.DoChooseSaveFileName(filter, fileIndex, initialFolder, ref fileName);
            
            AppDomain.CurrentDomain.SetData(aaSandBox.FileNameString, fileName);
            AppDomain.CurrentDomain.SetData(aaSandBox.DialogResultString, dr);
        }
    }

    internal class aaRemoteOpenFileDialog : MarshalByRefObject
    {
        public aaRemoteOpenFileDialog()
        {
            string filter = (string)AppDomain.CurrentDomain.GetData(aaSandBox.FileFilterString);
            int fileIndex = (int)AppDomain.CurrentDomain.GetData(aaSandBox.FileFilterIndexString);
            // The unboxing casts require that the parent set every key. A missing key yields null
            // and makes the cast throw.
            bool multiSelect = (bool)AppDomain.CurrentDomain.GetData(aaSandBox.FileMultiSelectString);
            string initialFolder = (string)AppDomain.CurrentDomain.GetData(aaSandBox.FileInitialDirectoryString);
            string fileName = (string)AppDomain.CurrentDomain.GetData(aaSandBox.FileNameString);

            string[] fileNames = null;

            DialogResult dr = aaSandBox.DoChooseOpenFileName(filter, fileIndex, multiSelect, initialFolder,
                                                               ref fileName, out fileNames);
            
            AppDomain.CurrentDomain.SetData(aaSandBox.FileNameString, fileName);
            AppDomain.CurrentDomain.SetData(aaSandBox.FileNamesString, fileNames);
            AppDomain.CurrentDomain.SetData(aaSandBox.DialogResultString, dr);
        }
    }

    /// <summary>
    /// Positions the next common dialog that opens on this thread. A CBT hook catches the first
    /// window activation, and a window-procedure-return hook then moves the dialog when it handles
    /// its init message. Create it just before ShowDialog and dispose it just after.
    /// </summary>
    internal sealed class DialogPosition
    {
        private Rectangle rect;
        /// <summary>
        /// CBT-hook
        /// </summary>
        public CbtHook cbtHook;
        /// <summary>
        /// WndProcRet-hook
        /// </summary>
        public WndProcRetHook wndProcRetHook;

        /// <summary>
        /// Constructor
        /// </summary>
        public DialogPosition()
        {
            cbtHook = new CbtHook();
            cbtHook.WindowActivate += new CbtHook.CbtEventHandler(WndActivate);
            cbtHook.Install();
        }
        /// <summary>
        /// Release all hooks
        /// </summary>
        public void Dispose()
        {
            if (wndProcRetHook != null)
            {
                wndProcRetHook.Uninstall();
                wndProcRetHook = null;
            }
            if (cbtHook != null)
            {
                cbtHook.Uninstall();
                cbtHook = null;
            }
        }

        /// <summary>
        /// WindowActivate event
        /// </summary> 
        /// <param name="sender">event source object</param>
        /// <param name="e">CbtEventArgs</param>
        public void WndActivate(object sender, CbtEventArgs e)
        {
            // For a window-activate notification, wParam carries the handle of the window being
            // activated.
            IntPtr hwnd = e.wParam;
            RECT rectDialog = new RECT();

            WindowsFunction.GetWindowRect(hwnd, ref rectDialog);
            rect = new Rectangle(rectDialog.left, rectDialog.top, 
                                 (rectDialog.right - rectDialog.left), 
                                 (rectDialog.bottom - rectDialog.top));

            // Dialog boxes are still initialising at activation time, so they get a
            // window-procedure-return hook and are moved later. Other windows are moved at once to
            // the rectangle just read, which leaves their size and position unchanged.
            if (e.IsDialog)
            {
                wndProcRetHook = new WndProcRetHook(hwnd);
                wndProcRetHook.WndProcRet += new WndProcRetHook.WndProcEventHandler(WndProcRet);
                wndProcRetHook.Install();
            }
            else
            {
                WindowsFunction.MoveWindow(hwnd, rect.Left, rect.Top, rect.Width, rect.Height, 1);
            }
            
            WindowsHook hook = (WindowsHook)sender;
            // The CBT hook serves only the first activation. Removing it here keeps windows opened
            // later, such as message boxes raised from inside the dialog, from being hooked.
            cbtHook.Uninstall();
            cbtHook = null;
        }

        /// <summary>
        /// WndProcRet event
        /// </summary> 
        /// <param name="sender">The event source object</param> 
        /// <param name="e">WndProcRetEventArgs</param> 
        public void WndProcRet(object sender, WndProcRetEventArgs e)
        {
            // The dialog is moved only once its window procedure has returned from the init
            // message, so the dialog's own positioning code cannot override the move. Either of
            // the two init messages triggers the move.
            if ((e.cw.message == WindowsMessage.WM_INITDIALOG) 
             || (e.cw.message == WindowsMessage.WM_UNKNOWINIT))
            {
                // the return position type must be either default 
                // or manual(1,out left, out top), otherwise don't need
                // to do any position action
                int left, top;
                int positionType = WindowsFunction.GetFormStartPosition(out left, out top);

                // position the dialog if manual
                if (positionType == 1)
                {
                    // The width and height are those captured on activation; only the position
                    // changes, to the configured left and top.
                    WindowsFunction.MoveWindow(e.cw.hwnd, left, top, rect.Width, rect.Height, 1);
                }
                
                WindowsHook hook = (WindowsHook)sender;
                // The hook is removed after the first init message, so later messages never move
                // the dialog again and the user can drag it freely.
                wndProcRetHook.Uninstall();
                wndProcRetHook = null;
            }
        }

    }
}
