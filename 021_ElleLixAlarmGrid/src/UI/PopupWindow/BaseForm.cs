using System;
using System.Windows.Forms;

namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    ///<summary>
    ///Attribute and methods that will apply to all Forms creates;
    ///</summary>
    public partial class BaseForm:Form
    {
        #region Private Properties
        private Grid.AlarmClient m_gridControl;
        #endregion

        public BaseForm()
        {
            InitializeComponent();
        }

        #region Protect Properties

        /// <summary>
        /// The popup forms reach the owning alarm grid through this property, and it stays null
        /// until a caller assigns it.
        /// </summary>
        protected ElleLix.AlarmGrid.UI.Grid.AlarmClient GridControl
        {
            get { return m_gridControl; }
            set { m_gridControl = value; }
        } 
        #endregion
    }
}
