using System;
using System.IO;
using System.Linq;
using System.Windows;
using melretro.GraphicsBulkImport.ViewModels;

namespace melretro.GraphicsBulkImport
{
    /// <summary>
    /// What the main window does once it is shown: it comes to the front and, when the wizard was
    /// started with file names, the selected source opens those files without its file dialog.
    /// </summary>
    public static class Startup
    {
        public static void InitMainWindow()
        {
            var window = Application.Current.MainWindow;
            if (window == null)
                return;
            window.Activate();
            var files = Environment.GetCommandLineArgs().Skip(1).Where(File.Exists).Select(Path.GetFullPath).ToList();
            var main = window.DataContext as MainViewModel;
            if (files.Count > 0 && main != null)
                main.OpenSourceFiles(files);
        }
    }
}
