using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI
{
    /// <summary>COM interface of the tag picker: the members in its region of aaTagPicker.</summary>
    [ComVisible(true)]
    [Guid("5B0E1C52-3E4B-4C7A-9F0B-2A55C1E4D101")]
    public interface ITagPickerInterface
    {
        string SelectedPath { get; }
    }

    /// <summary>COM source interface: one method per tag picker event.</summary>
    [ComVisible(true)]
    [Guid("5B0E1C52-3E4B-4C7A-9F0B-2A55C1E4D102")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITagPickerEvents
    {
        void OnTagsPicked();
        void OnTagsSelected();
        void OnServerChanged();
        void OnGroupChanged();
        void OnFilterChanged();
        void OnTagNameChanged(string TagName);
        void OnSelectedTabChanged();
        void OnLogOnThruRTT(IServerInterface server);
        void OnAddReplicatedTag(string server, string tag);
    }

    /// <summary>Raised when a replicated tag was found for the picked source tag.</summary>
    public delegate void AddReplicatedTagEventHandler(string server, string tag);

    public enum aaTagPickerSplitterOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>Tag tabs; combined as flags in TabsVisibility (the summary tabs are 32|64).</summary>
    [Flags]
    public enum aaTagPickerTabsEnumeration
    {
        AllTab = 1,
        AnalogTab = 2,
        DiscreteTab = 4,
        StringTab = 8,
        EventTab = 16,
        AnalogSummaryTab = 32,
        StateSummaryTab = 64
    }

    /// <summary>One saved tag-list column (width and order), serialized to the column settings file.</summary>
    public class ListViewColumn
    {
        public ListViewColumn()
        {
        }

        public ListViewColumn(string columnId, int width, int displayIndex)
        {
            ColumnId = columnId;
            Width = width;
            DisplayIndex = displayIndex;
        }

        [XmlAttribute]
        public string ColumnId { get; set; }

        [XmlAttribute]
        public int Width { get; set; }

        [XmlAttribute]
        public int DisplayIndex { get; set; }
    }
}
