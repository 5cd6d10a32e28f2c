/*
 * Describes a TrendClient's appearance settings as a configuration entry, with a display name, a
 * description, and normal and error icon pairs taken from resources. Its error state is read from
 * the control's appearance data on each access. Each request for the editing control builds a new
 * page bound to the TrendClient given to the constructor.
 */
using ElleLix.Visualization.GraphicLibraryPublic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleLix.HistClient.UI
{
    public class aaTrendAppearanceEditorData : ICustomConfigurationData
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every page this object creates shares
        /// the same TrendClient.
        /// </summary>
        private TrendClient m_control;

        public aaTrendAppearanceEditorData(TrendClient control)
        {
            m_control = control;
        }

        #region ICustomConfigurationData Members

        public ICustomConfigurationControl Control
        {
            get 
            {
                // No page is cached: each read returns a separate new instance.
                return new aaTrendAppearanceEditorPage(m_control);
            }
        }

        public string Description
        {
            get { return Resources.Appearance_Description; }
        }

        public string DisplayName
        {
            get { return Resources.Appearance_Name; }
        }

        public bool HasErrors
        {
            // Not stored, so the value always reflects the appearance data at the moment of the
            // read.
            get { return m_control.TrendAppearanceData.HasErrors; }
        }
        public Image LargeIcon
        {
            get 
            {
                return Resources.Appearance_large;
            }
        }

        public Image LargeIcon_Error
        {
            get 
            {
                return Resources.Appearance_error_large;
            }
        }

        public Image SmallIcon
        {
            get
            {
                return Resources.Appearance;
            }
        }

        public Image SmallIcon_Error
        {
            get
            {
                return Resources.Appearance_error;
            }
        }

        #endregion
    }
}
