/*
 * Presents a TrendClient's server-list settings as one configuration entry. It supplies the name,
 * the description and the normal and error icons from resources, plus a page control bound to the
 * same client.
 */
using System.Drawing;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{
    public class aaServerListConfigurationData : ICustomConfigurationData
    {
        TrendClient m_control;

        public aaServerListConfigurationData(TrendClient control)
        {
            m_control = control;
           
        }

     #region ICustomConfigurationData members

        public ICustomConfigurationControl Control
        {
            // Each read builds a new page bound to the stored client.
            get { return new aaServerListConfigurationPage(m_control); }
        }

        public string Description
        {
            get { return Resources.Options_Description; }
        }

        public string DisplayName
        {
            get { return Resources.ServerListConfiguration_Name; }
        }

        public bool HasErrors
        {
            // Reports the client's TrendOptionData error flag; this class stores no error state of
            // its own.
            get { return m_control.TrendOptionData.HasErrors; }
        }

        public Image LargeIcon
        {
            get { return Resources.SrvrListConfig_large; }
        }

        public Image LargeIcon_Error
        {
            get { return Resources.SrvrListConfig_large_error; }
        }

        public Image SmallIcon
        {
            get { return Resources.SrvrListConfig; }
        }

        public Image SmallIcon_Error
        {
            get { return Resources.SrvrListConfig_error; }
        }

    #endregion
  

    }
}
