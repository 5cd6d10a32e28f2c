/*
 * Describes an options page for a configuration editor. Its text and icons come from resources,
 * and its page control and error state come from the trend client given to the constructor.
 */
using System.Drawing;
using ElleLix.Visualization.GraphicLibraryPublic;


namespace ElleLix.HistClient.UI
{
   public class aaTrendOptionEditorData : ICustomConfigurationData
   {

      public aaTrendOptionEditorData(TrendClient control)
      {
         m_control = control;
      }

      #region ICustomConfigurationData Members

      public ICustomConfigurationControl Control
      {
         // Each read of Control builds a new page, and every page is bound to the same client.
         get { return new aaTrendOptionEditorPage(m_control); }
      }

      public string Description
      {
         get { return ElleLix.HistClient.UI.Resources.Options_Description; }
      }

      public string DisplayName
      {
         get { return ElleLix.HistClient.UI.Resources.Options_Name; }
      }

      public bool HasErrors
      {
         // Reads the client's option data on each call, so the flag is never cached and always
         // follows the data's current state.
         get { return m_control.TrendOptionData.HasErrors; }
      }

      public Image LargeIcon
      {
         get { return ElleLix.HistClient.UI.Resources.Options_large; }
      }

      public Image LargeIcon_Error
      {
         get { return ElleLix.HistClient.UI.Resources.Options_error_large; }
      }

      public Image SmallIcon
      {
         get { return ElleLix.HistClient.UI.Resources.Options; }
      }

      public Image SmallIcon_Error
      {
         get { return ElleLix.HistClient.UI.Resources.Options_error; }
      }
      #endregion

      private TrendClient m_control;
   }
}
