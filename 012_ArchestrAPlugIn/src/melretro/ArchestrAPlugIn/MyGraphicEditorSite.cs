/*
 * Adapts a configuration-access object to the graphic editor's site interface, so an embedded
 * editor reads and writes attributes, runs actions and commits changes through that one object.
 * Most members forward straight to it, while service lookups go to the separate provider passed
 * in. The site owns the access object: disposing the site disposes it.
 */
using ArchestrA.Configuration.GalaxyGraphics;
using ElleLix.IDE.Extensibility;
using IaaEditorFormLib;
using System;
using System.Windows.Forms;

namespace melretro.ArchestrAPlugIn
{
  public class MyGraphicEditorSite : IGraphicEditorSite, IDisposable
  {
    private IConfigurationAccess _cas;
    private IGalaxyGraphics _galaxyGraphics;
    private IaaServiceProvider _serviceContainer;
    private int _applicationGObjectID;

    public MyGraphicEditorSite(IConfigurationAccess cas, IaaServiceProvider serviceContainer, int applicationGObjectID)
    {
      _cas = cas;
      _serviceContainer = serviceContainer;
      _applicationGObjectID = applicationGObjectID;
    }

    public IConfigurationAccess CAS => _cas;

    /// <summary>
    /// Pending edits are applied first, then committed; if the commit fails, its error text is
    /// reported and Cancel is returned so the caller can tell the save did not go through.
    /// </summary>
    public DialogResult CommitChanges(IGraphicEditor graphicEditor)
    {
      DialogResult result = DialogResult.OK;
      string err = string.Empty;

      _cas.Apply(null);
      if (!_cas.Commit(out err))
      {
        //display error message if save failed
        ErrorReporter.Report(err);

        result = DialogResult.Cancel;
      }

      return result;
    }

    public Form EditorForm => null;

    public void Execute(string action, object options) => _cas.Execute(action, options);

    public object GalaxyBrowser => _cas.GalaxyBrowser;

    public IGalaxyGraphics GalaxyGraphics
    {
      get
      {
        // Fetched once and cached; if the lookup yields no IGalaxyGraphics, the field stays null
        // and the next access tries again.
        if (_galaxyGraphics == null)
        {
          _galaxyGraphics = _cas.get_Data("Library", "GalaxyGraphics") as IGalaxyGraphics;
        }
        return _galaxyGraphics;
      }
    }

    public object GetAttribute(string attribute, string property) => _cas.get_Data(attribute, property);

    public object GetService(Type serviceType) => _serviceContainer.GetService(serviceType);

    public INamedColorProvider NamedColorProvider => null;

    public bool ReadOnly => false;

    public void SetAttribute(string attribute, string property, object val) => _cas.set_Data(attribute, property, val);

    public void Dispose() => ((IDisposable)_cas).Dispose();

    public int ApplicationGObjectID => _applicationGObjectID;

    public string ShapeInfo => _cas.ShapeInfo;
  }
}
