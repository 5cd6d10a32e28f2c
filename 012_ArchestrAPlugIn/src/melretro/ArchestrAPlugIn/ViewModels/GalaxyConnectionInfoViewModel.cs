/*
 * Lets a user pick a node and one of the galaxies that node hosts. The model is immutable, so each
 * edit replaces it with a new instance. Until Initialize runs, NodeName is the local machine name,
 * GalaxyName is empty and Galaxies is empty. Initialize stores the owner window used by the
 * listing task and does the first listing. After that, every node change, whether typed or chosen
 * in the computer browser, re-queries the node and reconciles the galaxy choice with the new list.
 */
using ArchestrA.Configuration.Internal;
using ArchestrA.Core;
using ArchestrA.UI.CommonControls;
using GalaSoft.MvvmLight.Command;
using MVVMHelper;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;

namespace melretro.ArchestrAPlugIn.ViewModels
{
  public class GalaxyConnectionInfoViewModel : ViewModelGeneric<GalaxyConnectionInfo>
  {
    public const string NodeNamePropertyName = "NodeName";
    public const string GalaxyNamePropertyName = "GalaxyName";

    public GalaxyConnectionInfoViewModel() : base(null)
    {
      Model = new GalaxyConnectionInfo(System.Environment.MachineName, string.Empty);
      _galaxies = new ReadOnlyCollection<string>(new List<string>());
    }

    public Window OwnerWindow => _ownerWindow;

    private void SetOwnerWindow(Window ownerWindow)
    {
      _ownerWindow = ownerWindow;
    }

    public string NodeName
    {
      get
      {
        return Model.NodeName;
      }
      set
      {
        if (Model.NodeName == value)
        {
          return;
        }

        RaisePropertyChanging(() => NodeName);
        Model = new GalaxyConnectionInfo(value, Model.GalaxyName);

        RaisePropertyChanged(() => NodeName);

        // The listing runs inside the setter, which waits until Execute returns.
        GetAvailableGalaxies();
      }
    }

    private void GetAvailableGalaxies()
    {
      var executor = new TaskExecutorBaseClass();

      executor.TaskLabel = Localization.Resources.msgListingGalaxies;
      executor.OwnerWindow = OwnerWindow;
      executor.Task = ListGalaxies;
      // The executor runs ListGalaxies as a labelled task owned by OwnerWindow; its result is cast
      // back to the string[] that ListGalaxies returns.
      _galaxies = new ReadOnlyCollection<string>(new List<string>((string[])executor.Execute(null)));
      // A galaxy that is still listed is kept; otherwise the first listed one is chosen, so a list
      // {A, B} with current C gives A. An empty list leaves the name untouched.
      if (!_galaxies.Contains(GalaxyName) && _galaxies.Count > 0)
      {
        GalaxyName = _galaxies[0];
      }
      RaisePropertyChanged(() => Galaxies);
    }

    public string GalaxyName
    {
      get
      {
        return Model.GalaxyName;
      }
      set
      {
        if (Model.GalaxyName == value)
        {
          return;
        }

        RaisePropertyChanging(() => GalaxyName);
        Model = new GalaxyConnectionInfo(Model.NodeName, value);

        RaisePropertyChanged(() => GalaxyName);
      }
    }

    public void Initialize(Window owner)
    {
      SetOwnerWindow(owner);
      GetAvailableGalaxies();
    }

    public RelayCommand BrowseComputer
    {
      get
      {
        // Created on first access and reused afterwards.
        return _browseComputerCommand ?? (_browseComputerCommand = new RelayCommand(ExecuteBrowseComputer));
      }
    }

    public ReadOnlyCollection<string> Galaxies => _galaxies;

    private object ListGalaxies(object noOption)
    {
      EPACKAGEOPERATIONSTATUS status = EPACKAGEOPERATIONSTATUS.EPACKAGEOPERATIONSTATUS_Succeeded;
      ERRORCODE iLicense = default(ERRORCODE);
      string strErrorMessage = string.Empty;


      var processLocale = new ProcessLocaleClass();

      // Sets the process locale to the current culture's LCID before the configuration objects are
      // used.
      processLocale.SetDefaultLocale(CultureInfo.CurrentCulture.LCID);

      // Create a PackageManager object from the Configuration DLL to talk to the node.
      IGalaxyManager packageManager = new PackageManagerClass();

      (packageManager as PackageManagerClass).AcquireLicense(out iLicense, out strErrorMessage);

      // Any status other than Succeeded returns an empty array instead of throwing, and the COM
      // object is released either way.
      packageManager.ConnectToGRNode(NodeName, out status, out strErrorMessage);

      // Connected, get a list of all the galaxies hosted by the node
      string[] galaxies = new string[0];

      if (status == EPACKAGEOPERATIONSTATUS.EPACKAGEOPERATIONSTATUS_Succeeded)
      {
        galaxies = packageManager.ListGalaxies();
      }

      // Clean up
      if (Marshal.IsComObject(packageManager))
        Marshal.ReleaseComObject(packageManager);
      packageManager = null;

      return galaxies;
    }

    private void ExecuteBrowseComputer()
    {
      aaComputerBrowser computerBrowser = new aaComputerBrowser();
      var result = ((System.Windows.Forms.Form)computerBrowser).ShowDialog();
      // Any result other than Cancel counts as acceptance. An empty selection is ignored, and a
      // new node goes through NodeName, so the galaxies are listed again.
      if (result != System.Windows.Forms.DialogResult.Cancel)
      {
        string node = computerBrowser.SelComputer;
        if (!string.IsNullOrEmpty(node))
        {
          NodeName = node;
        }
      }
    }

    private ReadOnlyCollection<string> _galaxies;
    RelayCommand _browseComputerCommand;
    private Window _ownerWindow;
  }
}
