using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace ElleLix.AlarmGrid.UI.CommonControl
{
    #region Api [StructLayout... Class] for AddFolderWindow
    /// <summary>
    /// The AddonWindowLocation enum type is used to indicate the add-on controls location 
    /// in the AlarmSelectServersForm. The add-on controls can appear on the
    /// right-bottom of the AlarmSelectServersForm. Now we only support right side,
    /// but bottom is to be supported.
    /// </summary>
    public enum AddonWindowLocation
    {
        /// <summary>
        /// No add-on control now
        /// </summary>
        None = 0,

        /// <summary>
        /// Add-on controls appear on the right side
        /// </summary>
        Right,

        /// <summary>
        /// Add-on controls appear on the bottom. Not supported yet.
        /// </summary>
        Bottom
    }


    /// <summary>
    /// The ControlsID enum type is used to indicate the standard file dialog
    /// controls' IDs, and is used when we use spy++ to easily locate a control.
    /// </summary>
    public enum ControlsID
    {
        /// <summary>
        /// The Open button's id
        /// </summary>
        ButtonOpen = 1,

        /// <summary>
        /// The Cancel button's id
        /// </summary>
        ButtonCancel = 2,

        /// <summary>
        /// The Help button's id
        /// </summary>
        ButtonHelp = 1038,

        /// <summary>
        /// The group folder's id
        /// </summary>
        GroupFolder = 1088,

        /// <summary>
        /// The Label FileType's id
        /// </summary>
        LabelFileType = 1089,

        /// <summary>
        /// The LabelFileName's id
        /// </summary>
        LabelFileName = 1090,

        /// <summary>
        /// The LoadIn label's id
        /// </summary>
        LabelLookIn = 1091,

        /// <summary>
        /// The DefaultView's id
        /// </summary>
        DefaultView = 1121,

        /// <summary>
        /// The LeftToolBar's id
        /// </summary>
        LeftToolBar = 1184,

        /// <summary>
        /// The FileName combo's id
        /// </summary>
        ComboFileName = 1148,

        /// <summary>
        /// The FileType combo's id
        /// </summary>
        ComboFileType = 1136,

        /// <summary>
        /// The Folder combo's id
        /// </summary>
        ComboFolder = 1137,

        /// <summary>
        /// The ReadOnly check box's id
        /// </summary>
        CheckBoxReadOnly = 1040
    }


    /// <summary>
    /// The DefaultViewType enum type is used to indicate the default view of the file list
    /// </summary>
    public enum DefaultViewType
    {
        /// <summary>
        /// Use the icons view
        /// </summary>
        Icons = 28713,

        /// <summary>
        /// Use the list view
        /// </summary>
        List = 28715,

        /// <summary>
        /// Use the details view
        /// </summary>
        Details = 28716,

        /// <summary>
        /// Use the thumbnails view
        /// </summary>
        Thumbnails = 28717,

        /// <summary>
        /// Use the tiles view
        /// </summary>
        Tiles = 28718
    }


    /// <summary>
    /// The FolderViewMode enum type is used to indicate how to view the folders
    /// </summary>
    public enum FolderViewMode
    {
        /// <summary>
        /// Use the default view mode
        /// </summary>
        Default = 28712,

        /// <summary>
        /// Use the icon view mode
        /// </summary>
        Icon = 28713,

        /// <summary>
        /// Use the small icon view mode
        /// </summary>
        SmallIcon = 28714,

        /// <summary>
        /// Use the list view mode
        /// </summary>
        List = 28715,

        /// <summary>
        /// Use the details view mode
        /// </summary>
        Details = 28716,

        /// <summary>
        /// Use the thumbnails view mode
        /// </summary>
        Thumbnails = 28717,

        /// <summary>
        /// Use the title view mode
        /// </summary>
        Title = 28718,

        /// <summary>
        /// Use the thumbstrip view mode
        /// </summary>
        Thumbstrip = 28719
    }

     /// <summary>
     /// Mirrors the native NCCALCSIZE_PARAMS passed with WM_NCCALCSIZE when wParam is TRUE. The
     /// layout follows declaration order, so the fields must not be reordered.
     /// </summary>
     [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct NCCALCSIZE_PARAMS
    {
        /// <summary>
        /// On input this holds the proposed new window rectangle. On return it becomes the new
        /// client rectangle.
        /// </summary>
        public RECT rgrc1;

        /// <summary>
        /// The window rectangle before the move or resize.
        /// </summary>
        public RECT rgrc2;

        /// <summary>
        /// The client rectangle before the move or resize.
        /// </summary>
        public RECT rgrc3;

        /// <summary>
        /// Native pointer to a WINDOWPOS structure; read it with Marshal.PtrToStructure, since it
        /// is not a managed object.
        /// </summary>
        public IntPtr lppos;
    }

     /// <summary>
     /// Arrives as the lParam of WM_NOTIFY sent to a file-dialog hook. hdr must stay first so the
     /// header can be read before the rest.
     /// </summary>
     [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
     public struct OFNOTIFY
     {
         public NMHDR hdr;
         /// <summary>
         /// Native pointer to the dialog's OPENFILENAME structure.
         /// </summary>
         public System.IntPtr OPENFILENAME;
         /// <summary>
         /// Native pointer to a file name, only meaningful with CDN_SHAREVIOLATION.
         /// </summary>
         public System.IntPtr fileNameShareViolation;
     }
 
    /// <summary>
    /// The common header at the start of every WM_NOTIFY payload.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
     public struct NMHDR
     {
         /// <summary>
         /// Handle of the window that sent the notification.
         /// </summary>
         public System.IntPtr hwndFrom;
         public System.UIntPtr idFrom;
         /// <summary>
         /// Holds CDN_ codes as unsigned values. CDN_INITDONE is 0xFFFFFDA7, which is 4294966695
         /// unsigned or -601 as a signed int, so compare against DialogChangeStatus members cast to
         /// uint.
         /// </summary>
         public uint code;
     }
    
    

    
    /// <summary>
    /// The DialogChangeProperties enum type indicates the CDM_ messages. We can
    /// change the file dialog's appearence with the CDM_ messages.
    /// </summary>
    public enum DialogChangeProperties
    {
        /// <summary>
        /// The minimum 'changed' value
        /// </summary>
        CDM_FIRST = 0x464,

        /// <summary>
        /// This message will be sent by our code to get the file name
        /// of the current selected file
        /// </summary>
        CDM_GETSPEC = 0x464,

        /// <summary>
        /// This message will be sent by our code to get the current
        /// selected file's path
        /// </summary>
        CDM_GETFILEPATH = 0x465,

        /// <summary>
        /// Gets the current folder’s path;
        /// this message will be sent by our code to get the curret selected folder's path.
        /// </summary>
        CDM_GETFOLDERPATH = 0x466,

        /// <summary>
        /// This message will be sent by our code to get the current selected folder's
        /// item identifier list       
        /// </summary>
        CDM_GETFOLDERIDLIST = 0x467,

        /// <summary>
        /// The message will be sent by our code to change a dialog control's text
        /// </summary>
        CDM_SETCONTROLTEXT = 0x468,

        /// <summary>
        /// This message will be sent by our code to hide a dialog control
        /// </summary>
        CDM_HIDECONTROL = 0x469,

        /// <summary>
        /// This message will be sent by our code to set the default extension of our
        /// open dialog
        /// </summary>
        CDM_SETDEFEXT = 0x46A
    }


    /// <summary>
    /// The DialogChangeStatus enum type indicates the CDN_ messages. When the
    /// user changes something on the file dialog, it sends the such
    /// messages to us. We can change the file dialog's appearence with the CDM_ messages.
    /// </summary>
    public enum DialogChangeStatus:long
    {
        /// <summary>
        /// The minimum 'changed' value
        /// </summary>
        CDN_FIRST = 0xfffffda7,

        /// <summary>
        /// This message will be sent when the dialog has finished its initialization.
        /// All of the dialog's controls have been created at this point. This is our chance
        /// to handle our changes.
        /// </summary>
        CDN_INITDONE = 0xfffffda7,

        /// <summary>
        /// This message will be sent when the user changes the current selection in the
        /// list of files or folders.       
        /// </summary>
        CDN_SELCHANGE = 0xfffffda6,

        /// <summary>
        /// This message will be sent when the Open dialog needs to notify the hook procedure
        /// that the user has changed folders.
        /// </summary>
        CDN_FOLDERCHANGE = 0xfffffda5,

        /// <summary>
        /// This message will be sent when a sharing violation occurs for the
        /// selected file.
        /// </summary>
        CDN_SHAREVIOLATION = 0xfffffda4,

        /// <summary>
        /// This message will be sent when the user requests help
        /// </summary>
        CDN_HELP = 0xfffffda3,

        /// <summary>
        /// This message will be sent to our code when the user clicks the dialog's
        /// OK button.
        /// </summary>
        CDN_FILEOK = 0xfffffda2,

        /// <summary>
        /// This message will be sent when the user changes the file type in the dialog.
        /// </summary>
        CDN_TYPECHANGE = 0xfffffda1
    }


    /// <summary>
    /// The ChildFromPointFlags enum type is used to indicate where a point we send using the
    /// ChildWindowFromPointEx api function locates.
    /// </summary>
    public enum ChildFromPointFlags
    {
        /// <summary>
        /// The point is a really point (not a window) and it isn't discarded
        /// because it is invisible, disabled or transparent
        /// </summary>
        CWP_ALL = 0,

        /// <summary>
        /// The point is really a point(not a window) and it is discarded because
        /// it is invisible
        /// </summary>
        CWP_SKIPINVISIBLE = 1,

        /// <summary>
        /// The point is really a point(not a window) and it is discarded because
        /// it is disabled
        /// </summary>
        CWP_SKIPDISABLED = 2,

        /// <summary>
        /// The point is really a point(not a window) and it is discarded because
        /// it is transparent
        /// </summary>
        CWP_SKIPTRANSPARENT = 4,
    }
    #endregion
}
