/*
 * Holds a default acknowledgement comment and a flag for whether to use it, as a serializable,
 * cloneable value.
 */
using System;
using ElleLix.AlarmGrid.UI.Grid;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinGrid;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Security;
using System.Windows.Forms;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    [Serializable()]
    public class AckComment : IDisposable,ICloneable
    {
        private string m_DefaultValue = "";
        private Boolean m_UseDefault;

        public String DefaultValue 
        {
            // A null stored value reads back as an empty string, so Clone and other callers get ""
            // instead of null.
            get { return m_DefaultValue==null? "" : m_DefaultValue; }
            set
            {
                m_DefaultValue = value;
            } 
        }

        public Boolean UseDefault 
        {
            get { return m_UseDefault; }
            set
            {
                m_UseDefault = value;
            } 
        }

        public void Dispose()
        {
            // After Dispose the text field is null, but the getter still returns an empty string.
            m_DefaultValue = null;
            m_UseDefault = false;
        }

        public object Clone()
        {
            AckComment ack = new AckComment();
            ack.DefaultValue = this.DefaultValue;
            ack.UseDefault = this.UseDefault;
            return ack;
        }
    }
}
