using GalaSoft.MvvmLight;

namespace melretro.AutoCadPlugin.ViewModels
{
    /// <summary>
    /// The export size asked for before an export (the ImportSettings dialog): a square of
    /// ImportedWidth pixels, as the dialog computes it from its text box.
    /// </summary>
    public class ImportSettingsViewModel : ViewModelBase
    {
        private int importedWidth;

        public int ImportedWidth
        {
            get { return importedWidth; }
            set
            {
                if (importedWidth == value)
                    return;
                importedWidth = value;
                RaisePropertyChanged(() => ImportedWidth);
                RaisePropertyChanged(() => ImportedSize);
            }
        }

        public System.Drawing.Size ImportedSize
        {
            get { return new System.Drawing.Size(ImportedWidth, ImportedWidth); }
        }
    }
}
