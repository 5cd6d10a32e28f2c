/*
 * Opens the compiled help file in a Documentation folder beside the executing assembly, either at
 * a given topic ID or at its default page.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace melretro.GBI.Common.ViewModels
{
    public class HelpViewModel: ViewModelBase
    {
        #region Members
        private RelayCommand<string> m_help;
        private string m_documentationPath;
        #endregion

        #region Constructor

        public HelpViewModel()
        {
            // The path is resolved once, from the assembly's location at construction.
            m_documentationPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Documentation", "GalaxyToolbox.chm");
        }
        #endregion

        #region Properties
        
        /// <summary>
        /// Returns a RelayCommand which can Show Help according to the given string
        /// The string must match the Helptopic in the GalaxyToolbox.chm
        /// </summary>
        public RelayCommand<string> ShowHelp
        {
            get
            {
                return m_help ?? (m_help = new RelayCommand<string>((topic) =>
                {
                    // A null, empty or whitespace topic opens the file without navigation; any
                    // other string is passed as a TopicId.
                    if (!string.IsNullOrWhiteSpace(topic))
                        Help.ShowHelp(null, m_documentationPath, HelpNavigator.TopicId, topic);
                    else
                        Help.ShowHelp(null, m_documentationPath);
                }));
            }
        }
        #endregion
    }
}
