// Stand-in for the visualization host's public library (ElleLix.Visualization.GraphicLibraryPublic):
// the contract between the host and a client control (well-known control, runtime events, undo/redo,
// custom configuration pages, toolbox entry, status and compile services).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace ElleLix.Visualization.GraphicLibraryPublic
{
    /// <summary>A control the host creates, configures, saves, loads and runs.</summary>
    public interface IWellKnownClientControl
    {
        void Initialize(IGraphicSite site);
        void Load(XmlNode node);
        void Load(IBinaryReader reader);
        void Save(XmlDocument doc, XmlNode nodeIn);
        void Save(IBinaryWriter writer);
        ICustomConfigurationData[] CustomConfigurations { get; }
        void GetExpressions(out List<IExpression> expressions);
        void Compile(ICompiledData compiledData);
        bool HasErrors { get; }
        bool HasLocalizableContent { get; }
        void GetLocalizedContent(out Dictionary<int, string> content);
        void SetLocalizedContent(Dictionary<int, string> content);
        void GetStringsForSubstitution(out List<int> content);
    }

    /// <summary>Run-time notifications from the host.</summary>
    public interface IRuntimeEvents
    {
        void OnStartup();
        void OnShutDown();
        void OnShow();
        void OnHide();
        void OnOwningObjectChange(string newOwningObject);
    }

    /// <summary>The control's place in the host: services and design mode.</summary>
    public interface IGraphicSite : IServiceProvider
    {
        bool DesignMode { get; }
    }

    /// <summary>Undo/redo entry target: the host calls back with the stored value.</summary>
    public interface IUndoRedo
    {
        void ProcessUndoRedo(object property, object value);
        void Dispose(object property, object value);
    }

    /// <summary>Host service that records undo/redo entries.</summary>
    public interface IUndoRedoService
    {
        void AddUndoRedo(object property, object value, string description, IUndoRedo target);
    }

    /// <summary>Host service told when the control's error state changed.</summary>
    public interface IUpdateErrorStatus
    {
        void Update();
    }

    /// <summary>The host's compile pass over a control's expressions.</summary>
    public interface ICompiledData
    {
    }

    /// <summary>One configuration page of a control, as listed by the host's editor.</summary>
    public interface ICustomConfigurationData
    {
        ICustomConfigurationControl Control { get; }
        string Description { get; }
        string DisplayName { get; }
        bool HasErrors { get; }
        Image LargeIcon { get; }
        Image LargeIcon_Error { get; }
        Image SmallIcon { get; }
        Image SmallIcon_Error { get; }
    }

    /// <summary>The page control itself (a WinForms control) that the editor hosts: set up with
    /// the editor, then committed (OK/Apply), cancelled or reset to the control's values.</summary>
    public interface ICustomConfigurationControl
    {
        void Initialize(ICustomConfigurationSite editorSite);
        void Commit();
        void Cancel();
        void Clear();
        void UpdateThemeColors();
    }

    /// <summary>The editor that hosts a configuration page.</summary>
    public interface ICustomConfigurationSite
    {
        bool IsReadOnly { get; }
        void ErrorStateChanged();
    }

    /// <summary>A control's entry in the editor's toolbox.</summary>
    public interface IaaToolBoxItem
    {
        string DisplayName { get; }
        Image DisabledImage { get; }
        Image EnabledImage { get; }
    }

    /// <summary>Release of COM-held resources when the host drops the control.</summary>
    public interface ICOMDisposable
    {
        void COMDispose();
    }
}
