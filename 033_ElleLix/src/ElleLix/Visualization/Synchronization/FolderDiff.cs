namespace ElleLix.Visualization.Synchronization
{
    using System;
    using Microsoft.Win32;
    using System.IO;
    using ElleLix.Diagnostics;
    using System.Collections;

    /// <summary>
    /// Creates differential list of files/folders between two folders.
    /// </summary>
    class FolderDiff
    {
        #region constants
        /// <summary>
        /// This indent marks each entry under its heading in the trace output.
        /// </summary>
        private const string TRACE_TAB = "        ";
        #endregion

        #region member variables
        /// <summary>
        /// This flag is read only when a folder is entered. Setting it stops the walk before the
        /// next folder, never partway through one.
        /// </summary>
        private bool m_bOpCancelled = false;

        private string m_strSrcFolderPath = string.Empty;
        private string m_strDestFolderPath = string.Empty;
        /// <summary>
        /// Entries are compared with upper-cased file names, so only upper-case entries can match.
        /// A null list disables list matching, but the WIN*BMP rule still applies.
        /// </summary>
        private string[] m_astrExcludedFiles;

        /// <summary>
        /// Entries in these lists are relative paths. Deleted entries are relative to the
        /// destination base; created and modified entries are relative to the source base.
        /// </summary>
        private ArrayList m_lstDeletedFolders;
        private ArrayList m_lstCreatedFolders;
        private ArrayList m_lstDeletedFiles;
        private ArrayList m_lstModifiedFiles;
        #endregion

        #region constructor
        internal FolderDiff(string strSrcPath, string strDestPath, string[] astrExcludedFiles)
        {
            // ExtractRelativePath strips this many characters from each found path. These must be
            // full paths to the same roots passed to FindDiffgram; otherwise the prefix test fails
            // and absolute paths are stored. Example: base "C:\Src" with "c:\src\Sub\a.txt" gives
            // "Sub\a.txt".
            m_strSrcFolderPath = strSrcPath;
            m_strDestFolderPath = strDestPath;
            m_astrExcludedFiles = astrExcludedFiles;

            m_lstDeletedFolders = new ArrayList();
            m_lstCreatedFolders = new ArrayList();
            m_lstDeletedFiles = new ArrayList();
            m_lstModifiedFiles = new ArrayList();
        }
        #endregion

        #region Internal Interface
        /// <summary>
        /// Gets and sets the cancel flag used by
        /// the computation to stop after the current folder processing
        /// is complete. The functions FindDiffgram(..) will return
        /// without finishing if this flag is set inbetween. 
        /// Use this variable from another thread 
        /// so FindDiffgram(..) finishes without going through all
        /// the folders.
        /// </summary>
        internal bool OperationCancelled
        {
            get { return m_bOpCancelled; }
            set { m_bOpCancelled = value; }
        }

        /// <summary>
        /// Gets a list of folders that were deleted from the source folder.
        /// Should be used after a call to FindDiffgram(..).
        /// </summary>
        internal string[] DeletedFolders
        {
            get
            {
                // Each read sorts the stored list in place and returns a new array. An empty list
                // gives an empty array, never null.
                if (m_lstDeletedFolders.Count > 0)
                {
                    m_lstDeletedFolders.Sort();
                }

                return (string[])m_lstDeletedFolders.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Gets a list of folders that were created in the source folder.
        /// Should be used after a call to FindDiffgram(..).
        /// </summary>
        internal string[] CreatedFolders
        {
            get
            {
                if (m_lstCreatedFolders.Count > 0)
                {
                    m_lstCreatedFolders.Sort();
                }

                return (string[])m_lstCreatedFolders.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Gets a list of files that were deleted from the source folder.
        /// Should be used after a call to FindDiffgram(..).
        /// </summary>
        internal string[] DeletedFiles
        {
            get
            {
                if (m_lstDeletedFiles.Count > 0)
                {
                    m_lstDeletedFiles.Sort();
                }

                return (string[])m_lstDeletedFiles.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Gets a list of files that were modified or created in the source folder.
        /// Should be used after a call to FindDiffgram(..).
        /// </summary>
        internal string[] ModifiedFiles
        {
            get
            {
                if (m_lstModifiedFiles.Count > 0)
                {
                    m_lstModifiedFiles.Sort();
                }

                return (string[])m_lstModifiedFiles.ToArray(typeof(string));
            }
        }


        /// <summary>
        /// If the input files both exist and have the same last write times and attributes 
        /// then the function returns true; false otherwise. Also the comparison
        /// ignores the filename.
        /// </summary>
        /// <param name="strSrcFileName">File to compare
        /// against destination file.</param>
        /// <param name="strDestFileName">File to compare
        /// against source file.</param>
        /// <returns>True if files are identical;
        /// false otherwise.</returns>
        internal bool AreFilesIdentical(string strSrcFileName,
            string strDestFileName)
        {
            // The FileInfo constructor throws on null or empty names, so both paths must be
            // non-empty.
            FileInfo srcFile = new FileInfo(strSrcFileName);
            FileInfo destFile = new FileInfo(strDestFileName);

            return AreFilesIdentical(srcFile, destFile);
        }

        /// <summary>
        /// Determines whether or not the specified file should be ignored by the syncing code.
        /// </summary>
        /// <param name="strFileName">The file to be evaluated.</param>
        /// <returns>True if we should ignore the file.</returns>
        internal bool ShouldExcludeFile(string strFileName)
        {
            // ... Is this a file that we excuse from the sync process?
            bool returnValue = false;
            // The scans pass only the file name, so entries are matched against the end of the
            // name, not against any folder part.
            string strComparisonFile = strFileName.ToUpper();

            if (m_astrExcludedFiles != null)
            {
                foreach (string strExcludedFile in m_astrExcludedFiles)
                {
                    // Entries that fail Strings.IsValidString are skipped.
                    if (Strings.IsValidString(strExcludedFile))
                    {
                        // This is a plain suffix match. An entry "LOG" excludes both "ERROR.LOG"
                        // and "CATALOG".
                        if (strComparisonFile.EndsWith(strExcludedFile))
                        {
                            returnValue = true;
                            break;
                        }
                        else if (strExcludedFile.Equals("SSD_") && strComparisonFile.StartsWith(strExcludedFile))
                        {
                            // This is reached only when the entry is exactly "SSD_" and the name
                            // starts with it, as in "SSD_PANEL.DAT". No other entry acts as a
                            // prefix.
                            returnValue = true;
                            break;
                        }
                    }
                }
            }

            // This rule applies whether or not an exclusion list was given. Any name starting
            // "WIN" and ending "BMP" is skipped, such as "WINLOGO.BMP" or even "WINBMP" with no
            // dot. Skipped names are neither deleted nor copied.
            if (strComparisonFile.StartsWith("WIN") && strComparisonFile.EndsWith("BMP"))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Finds deleted folders, created folders, deleted files and modified files.
        /// The source and destination folders are recursed through and compared on 
        /// a per file basis. The absolute folder paths minus the passed base
        /// folder paths are used to store the entries. 
        /// Note: The method doesn't actually do a file by file check if the folder itself
        /// is newly created; these may be shallow comparisons depending on the recursion
        /// level. Also note that the diffgram that is computed is only for those folders 
        /// and files that are in the source folder, so if something is created on the 
        /// destination folder and not in the source folder, the diff wouldn't know.
        /// Note: The internal member variables are cleared at the start of each call
        /// and again if the operation is cancelled.
        /// </summary>
        /// <param name="srcFolder">Source DirectoryInfo used in the comparison.</param>
        /// <param name="destFolder">Destination DirectoryInfo used in the comparison.</param>
        internal void FindDiffgram(DirectoryInfo srcFolder,
            DirectoryInfo destFolder)
        {
            // Reset the internal variables.
            ClearDiffgram();

            // Clearing first keeps results from two calls from mixing in the lists.
            bool bCancelled = FindDiffgramInternal(srcFolder, destFolder);

            if (bCancelled)
            {
                // Partial results are discarded, so after a cancel all four properties return
                // empty arrays, the same as a run that found no differences.
                ClearDiffgram();
                Logger.LogTrace("FindDiffgram : Operation cancelled.");
            }
            else
            {
                // Only completed runs are traced.
                DumpDiffgram();
            }
        }

        /// <summary>
        /// Spits out all the deleted folders, created folders, deleted files and 
        /// modified files to the trace logs.
        /// </summary>
        internal void DumpDiffgram()
        {
            Logger.LogTrace("Deleted Folders :");
            // Each property read sorts its list, so the log shows entries in sorted order.
            foreach (string strList in this.DeletedFolders)
            {
                Logger.LogTrace(TRACE_TAB + strList);
            }

            Logger.LogTrace("Created Folders :");
            foreach (string strList in this.CreatedFolders)
            {
                Logger.LogTrace(TRACE_TAB + strList);
            }

            Logger.LogTrace("Deleted Files :");
            foreach (string strList in this.DeletedFiles)
            {
                Logger.LogTrace(TRACE_TAB + strList);
            }

            Logger.LogTrace("Modified Files :");
            foreach (string strList in this.ModifiedFiles)
            {
                Logger.LogTrace(TRACE_TAB + strList);
            }
        }
        #endregion

        #region Private helpers
        /// <summary>
        /// Clears all the member variables up.
        /// </summary>
        private void ClearDiffgram()
        {
            m_lstDeletedFolders.Clear();
            m_lstCreatedFolders.Clear();
            m_lstDeletedFiles.Clear();
            m_lstModifiedFiles.Clear();
        }

        /// <summary>
        /// Finds deleted folders, created folders, deleted files and modified files.
        /// The source and destination folders are recursed through and compared on 
        /// a per file basis. The absolute folder paths minus the passed base
        /// folder paths are used to store the entries. 
        /// Note: The method doesn't actually do a file by file check if the folder itself
        /// is newly created; these may be shallow comparisons depending on the recursion
        /// level. 
        /// Note: The internal member variables are updated repeatedly each time the function
        /// is called; they should either be cleared if needed or retrieved right after
        /// every call.
        /// </summary>
        /// <param name="srcFolder">Source DirectoryInfo used in the comparison.</param>
        /// <param name="destFolder">Destination DirectoryInfo used in the comparison.</param>
        /// <returns>True if the operation was cancelled; false otherwise.</returns>
        private bool FindDiffgramInternal(DirectoryInfo srcFolder,
                                        DirectoryInfo destFolder)
        {
            // The source root must exist. GetDirectories below throws DirectoryNotFoundException
            // for a missing source, even though the Find* scans skip it. The flag is checked once
            // per folder, so the four scans for this folder always finish.
            bool bCancelled = OperationCancelled;
            if (!bCancelled)
            {
                // Finding the deleted folders that are NOT in the source folder.
                FindDeletedFolders(srcFolder, destFolder);

                // Finding the created folders that are in the source folder.
                FindCreatedFolders(srcFolder, destFolder);

                // Finding the deleted files that are in the destination but not in the source folder.
                FindDeletedFiles(srcFolder, destFolder);

                // Finding the modified files that are in the source folder.
                FindModifiedFiles(srcFolder, destFolder);

                // Recursing into each of the created/current folders for differences.
                foreach (DirectoryInfo dirInfo in srcFolder.GetDirectories())
                {
                    // Recursion follows source subfolders only. Destination-only folders are
                    // listed whole as deleted and are not descended. In a newly created folder the
                    // destination is missing, so at every depth each subfolder is listed as
                    // created and each non-excluded file as modified.
                    bCancelled = FindDiffgramInternal(
                        dirInfo,
                        new DirectoryInfo(Path.Combine(destFolder.FullName, dirInfo.Name)));

                    // A cancel at any depth unwinds every level and skips the remaining sibling
                    // folders.
                    if (bCancelled)
                    {
                        break;
                    }
                }
            }

            return bCancelled;
        }

        /// <summary>
        /// Removes the passed base folder path from the passed absolute path, causing the
        /// relative portion of the path to be returned.
        /// </summary>
        /// <param name="strAbsolutePath">Absolute path.</param>
        /// <param name="strBaseFolderPath">Base folder path that needs to be
        /// removed from the absolute path.</param>
        /// <returns>Relative path.</returns>
        private string ExtractRelativePath(string strAbsolutePath,
            string strBaseFolderPath)
        {
            string strRelativePath = strAbsolutePath;

            // The prefix test ignores case. Remove then drops exactly the base's length and keeps
            // the rest in its original casing. A path outside the base is returned unchanged.
            if (strAbsolutePath.ToUpper().StartsWith(strBaseFolderPath.ToUpper()))
            {
                strRelativePath = strRelativePath.Remove(0, strBaseFolderPath.Length);
                // This drops the separator left after the base, turning "\Sub\a.txt" into
                // "Sub\a.txt". A base that already ends in a separator also works.
                strRelativePath = strRelativePath.TrimStart(Path.DirectorySeparatorChar);
            }

            return strRelativePath;
        }

        /// <summary>
        /// If the input files both exist and have the same last write times and attributes 
        /// then the function returns true; false otherwise. Also the comparison
        /// ignores the filename.
        /// </summary>
        /// <param name="srcFile">FileInfo object used to compare
        /// against destination file.</param>
        /// <param name="destFile">FileInfo object used to compare
        /// against source file.</param>
        /// <returns>True if files are identical;
        /// false otherwise.</returns>
        private bool AreFilesIdentical(FileInfo srcFile,
            FileInfo destFile)
        {
            bool bIden = false;

            // Only the UTC last write time and the attributes are compared, never size or content.
            // A file rewritten with the same timestamp counts as identical. A file missing on
            // either side makes the pair differ, which is how new files reach the modified list.
            if (CheckPathExists(destFile.FullName) &&
                CheckPathExists(srcFile.FullName) &&
                srcFile.LastWriteTimeUtc == destFile.LastWriteTimeUtc &&
                srcFile.Attributes == destFile.Attributes)
            {
                bIden = true;
            }

            return bIden;
        }

        /// <summary>
        /// Compares the subfolders in the base folder paths to see which folders the 
        /// destination contains that the source doesn't - this implies that the 
        /// destination folder is obsolete and needs to be deleted.
        /// </summary>
        /// <param name="srcFolder">Source folder.</param>
        /// <param name="destFolder">Destination folder.</param>
        private void FindDeletedFolders(DirectoryInfo srcFolder,
            DirectoryInfo destFolder)
        {
            // If the destination doesn't exist, there is nothing to do.
            if (CheckPathExists(destFolder.FullName))
            {
                // Only immediate subfolders are checked. A folder missing from the source is
                // listed once; its contents are not listed separately.
                foreach (DirectoryInfo dirInfo in destFolder.GetDirectories())
                {
                    // Add if the folder doesn't exist on the source.
                    if (!CheckPathExists(Path.Combine(srcFolder.FullName, dirInfo.Name)))
                    {
                        string strRelativePath = ExtractRelativePath(dirInfo.FullName, m_strDestFolderPath);
                        m_lstDeletedFolders.Add(strRelativePath);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the subfolders in the base folder paths to see which folders the 
        /// source contains that the destination doesn't -  this implies that the 
        /// a new folder needs to be copied over.
        /// </summary>
        /// <param name="srcFolder">Source folder.</param>
        /// <param name="destFolder">Destination folder.</param>
        private void FindCreatedFolders(DirectoryInfo srcFolder,
            DirectoryInfo destFolder)
        {
            // If the source doesn't exist, there is nothing to do.
            if (CheckPathExists(srcFolder.FullName))
            {
                foreach (DirectoryInfo dirInfo in srcFolder.GetDirectories())
                {
                    // Add if the folder doesn't exist on the destination.
                    if (!CheckPathExists(Path.Combine(destFolder.FullName, dirInfo.Name)))
                    {
                        string strRelativePath = ExtractRelativePath(dirInfo.FullName, m_strSrcFolderPath);
                        m_lstCreatedFolders.Add(strRelativePath);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the subfiles in the base folder paths to see which files the 
        /// destination contains that the source doesn't - this implies that the 
        /// destination file is obsolete and needs to be deleted.
        /// </summary>
        /// <param name="srcFolder">Source folder.</param>
        /// <param name="destFolder">Destination folder.</param>
        private void FindDeletedFiles(DirectoryInfo srcFolder,
            DirectoryInfo destFolder)
        {
            // If the destination doesn't exist, there is nothing to do.
            if (CheckPathExists(destFolder.FullName))
            {
                foreach (FileInfo fileInfo in destFolder.GetFiles())
                {
                    // Excluded files in the destination are never listed for deletion, even when
                    // the source lacks them.
                    if (!ShouldExcludeFile(fileInfo.Name))
                    {
                        // Add if the file doesn't exist in the source
                        // but does exist in the destination folder.
                        if (!CheckPathExists(Path.Combine(srcFolder.FullName, fileInfo.Name)))
                        {
                            string strRelativePath = ExtractRelativePath(fileInfo.FullName, m_strDestFolderPath);
                            m_lstDeletedFiles.Add(strRelativePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the subfiles in the base folder paths to see which files the 
        /// source contains that the destination doesn't - this implies that the 
        /// source file is new/modified and needs to be copied over.
        /// </summary>
        /// <param name="srcFolder">Source folder.</param>
        /// <param name="destFolder">Destination folder.</param>
        private void FindModifiedFiles(DirectoryInfo srcFolder,
            DirectoryInfo destFolder)
        {
            // If the source doesn't exist, there is nothing to do.
            if (CheckPathExists(srcFolder.FullName))
            {
                foreach (FileInfo srcFileInfo in srcFolder.GetFiles())
                {
                    if (!ShouldExcludeFile(srcFileInfo.Name))
                    {
                        // The destination file or folder may not exist; AreFilesIdentical then
                        // returns false and the file is listed.
                        string strDestFileName = Path.Combine(destFolder.FullName, srcFileInfo.Name);

                        // If the files are not identical, 
                        // add the source file to the modified list (but not the destination file
                        // since the log is a reflection of the diff to go from the destination 
                        // folder to the source folder).
                        if (!AreFilesIdentical(srcFileInfo, new FileInfo(strDestFileName)))
                        {
                            string strRelativePath = ExtractRelativePath(srcFileInfo.FullName, m_strSrcFolderPath);
                            m_lstModifiedFiles.Add(strRelativePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the path (either filename or foldername) exists.
        /// </summary>
        /// <param name="strPath">Path to check.</param>
        /// <returns>True if the path exists; false otherwise.</returns>
        private bool CheckPathExists(string strPath)
        {
            try
            {
                // GetAttributes works for both files and folders. Only the two not-found
                // exceptions count as absent; others, such as UnauthorizedAccessException or
                // IOException, reach the caller.
                File.GetAttributes(strPath);
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (DirectoryNotFoundException)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
