using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ElleLix.AlarmGrid.Common.Log;
using System.Diagnostics;
using System;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.Shared.Util;

namespace ElleLix.AlarmGrid.UI.Grid
{
    public partial class AlarmClient : UserControl, IWellKnownClientControl, IRuntimeEvents, IExpressionDataChangeCallback, IUndoRedo
    {
        #region IWellKnownClientControl Members

        #region IRuntimeEvents Members

        /// <summary>
        /// Notifies the visualization container that we are hiding
        /// </summary>
        void IRuntimeEvents.OnHide()
        {
            if (m_ExpressionDataList == null)
            {
                return;
            }

            #region Suspend all of the expressions that are subscribing currently

            for (int i = 0; i < m_ExpressionDataList.Count; i++)
            {
                if (m_ExpressionDataList[i].SubscriptionHandle > 0)
                {
                    Logger.GetLog().Trace("OnHide: Suspend " + m_ExpressionDataList[i].Expression.ExpressionString
                        + " handle=" + m_ExpressionDataList[i].SubscriptionHandle);
                    m_SubscriptionService.Suspend(m_ExpressionDataList[i].SubscriptionHandle);
                    m_ExpressionDataList[i].IsActivated = false;
                }
            }

            #endregion
            timer3.Enabled = false;
        }
        
        void IRuntimeEvents.OnOwningObjectChange(string newOwningObject)
        {
        }

        /// <summary>
        /// Notifies the container that we are showing
        /// </summary>
        void IRuntimeEvents.OnShow()
        {
            if (m_ExpressionDataList == null)
            {
                return;
            }

            #region Active all of the expressions that are subscribing currently

            for (int i = 0; i < m_ExpressionDataList.Count; i++)
            {
                if (m_ExpressionDataList[i].SubscriptionHandle > 0 && !m_ExpressionDataList[i].IsActivated)
                {
                    Logger.GetLog().Trace("OnShow: Active " + m_ExpressionDataList[i].Expression.ExpressionString
                        + " handle=" + m_ExpressionDataList[i].SubscriptionHandle);
                    m_SubscriptionService.Activate(m_ExpressionDataList[i].SubscriptionHandle);
                    m_ExpressionDataList[i].IsActivated = true;
                }
            }

            #endregion
            StartQueryAlarms();

            if (this.alarmProvider != null && this.alarmProvider.IsSubscriptionFailedDueToFailureToLockAlarmList() == true)
            {
                MessageUtil.LogInfoMessage(FENTEVEX_Error.Warning_ReSubscribe);
                this.timer4.Enabled = true;
                m_ReSubscribeAlarms = true;
            }
            else
            {
                this.timer4.Enabled = false;
                m_ReSubscribeAlarms = false;
            }
            timer3.Enabled = true;
        }

        /// <summary>
        /// Notifies the container that the visualization is being shutdown
        /// </summary>
        void IRuntimeEvents.OnShutDown()
        {
            // The script hears of the shutdown before the grid lets go of its subscriptions.
            ShutDown?.Invoke();
            //set the flag to indicate the control is closed and not paint again
            SetIsClosing();

            #region Unsubscribe all of the expressions that are subscribing currently

            DeSubscribe();

            if (timer4 != null)
            {
                timer4.Enabled = false;
                timer4.Tick -= new EventHandler(timer4_Tick);
                timer4.Dispose();
                timer4 = null;
            }

            #endregion
            StopTimer();
            try
            {
                m_AccessPointProvider.UnRegister();
            }
            catch (Exception)
            {
                //for unittest or some other scenario when not callbacked by IDE, the leftover may still
                //registered even if the graphic disposed, but the graphic disposed, the owningObject
                //here will be NULL, then NULL.UnRegister() will cause exception
            }
        }

        

        /// <summary>
        /// UnSubscribe this control once closed.
        /// </summary>
        private void UnsubscribeExpressions()
        {
            if (m_ExpressionDataList != null)
            {
                try
                {
                    //Unsubscribe all of the expressions that are subscribing currently
                    int listCount = m_ExpressionDataList.Count;
                    for (int i = 0; i < listCount; i++)
                    {
                        if (m_ExpressionDataList[i].SubscriptionHandle > 0)
                        {
                            this.m_SubscriptionService.Unsubscribe(m_ExpressionDataList[i].SubscriptionHandle);
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageUtil.LogErrorMessage(StringUtil.GetErrorMessage(
                        "Error_UnSubscribe_Expression", ex.Message));
                }
            }
        }

        #endregion

        void IRuntimeEvents.OnStartup()
        {
            if (!DesignTimeMode)
            {
                CreateSystemSubscription("Intouch:$Operator");
                CreateSystemSubscription("Intouch:$OperatorName");
                CreateSystemSubscription("Intouch:$OperatorDomain");

                isClosing = false;
                // intouch handles multiple $Operator expression internally and pumps a value on all available handles.
                SubscribeOperator();
            }

            #region Load the runtime/configuration manager

            CreateRuntimeConfigurationManager();

            #endregion
        }

        #endregion
    }
}
