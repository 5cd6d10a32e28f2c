/*
 * Makes the plugin base a source that exports graphics to a target and keeps its bindings checked
 * against that target. Assigning Target moves the ConnectionChanged subscription from the old
 * target to the new one and checks bindings at once. Later connection changes on either side
 * re-run CheckBindables, which asks the target whether the source's bindable list exists.
 * PluginSourceDefault is an inert source that returns empty lists.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using MVVMHelper;

namespace melretro.GBI.Common.Models
{
    public abstract class PluginSourceBase : PluginBase, ISource
    {
        private UserControl m_control;

        #region members

        private ITarget m_target;

        #endregion

        public PluginSourceBase()
            : base()
        {
            // getSourceUI is virtual and runs inside the constructor, before derived constructor
            // bodies; the default supplies no UI.
            m_control = this.getSourceUI();
        }

        public virtual int HelpTopicIndex
        {
            get
            {
                return 82;
            }
        }

        protected virtual UserControl getSourceUI()
        {
            return null;
        }

        protected override ImageSource getImageSource()
        {
            return Properties.Resources.plugin_source.ToImageSource();
        }

        public override string Key
        {
            get { return Resources.lblSourceBaseKey; }
        }

        #region ISource Members

        public UserControl SourceUI { get { return m_control; } }

        public ITarget Target
        {
            get
            {
                return m_target;
            }
            // Unsubscribing first stops a replaced target from still calling this handler, and
            // stops a reassigned target from calling it twice.
            set
            {
                if (m_target != null)
                {
                    m_target.ConnectionChanged -= TargetConnectionChanged;
                }

                m_target = value;

                if (m_target != null)
                {
                    CheckBindables();
                    m_target.ConnectionChanged += TargetConnectionChanged;
                }
            }
        }

        public abstract void Export(IEnumerable<IGalaxyGraphic> exportedGraphics, CancellationTokenSource cancellationTokenSource);

        public abstract IEnumerable<IGalaxyBindable> GetBindableList();

        public abstract IEnumerable<IGalaxyGraphic> GetImportedGraphicsList();

        #endregion

        public override string ConnectString
        {
            get { return Resources.lblOpen; }
        }

        public override string DisconnectString
        {
            get { return Resources.lblClose; }
        }

        public override void OnConnectionChanged(object sender, EventArgs e)
        {
            // Bindings are re-checked only when both sides are connected, and this happens before
            // listeners are notified.
            if ((this.Target != null) && (this.Target.Connected) && (Connected))
            {
                CheckBindables();
            }

            base.OnConnectionChanged(sender, e);
        }

        void TargetConnectionChanged(object sender, EventArgs e)
        {
            CheckBindables();
        }

        /// <summary>
        /// Returns false without contacting the target while this source is disconnected. When
        /// Connected is true, Target must be set or this throws.
        /// </summary>
        public bool CheckBindables()
		{
            bool result = false;
            if (Connected)
            {
                result = Target.CheckExistence(this.GetBindableList());
            }

            return result;
		}

        public virtual IDialogService ExportDialogService { get; set; }

        /// <summary>
        /// errorInfo must not be null, since its flags are read after the base call. LogSource logs
        /// through this source. LogTarget calls the target's LogError directly rather than its
        /// HandleError, so there is no second dialog or event-log entry.
        /// </summary>
        public override void HandleError(ExceptionInfo errorInfo)
        {
            base.HandleError(errorInfo);
            if ((errorInfo.ExceptionAction & ErrorHandlingAction.LogSource) == ErrorHandlingAction.LogSource)
            {
                this.LogError(errorInfo);
            }
            if (Target is PluginTargetBase && (errorInfo.ExceptionAction & ErrorHandlingAction.LogTarget) == ErrorHandlingAction.LogTarget)
            {
                (Target as PluginTargetBase).LogError(errorInfo);
            } 
        }
    }

    /// <summary>
    /// Connected stays false here, so CheckBindables always returns false.
    /// </summary>
    public class PluginSourceDefault : PluginSourceBase
    {
        public override IEnumerable<IGalaxyBindable> GetBindableList()
        {
            return new List<IGalaxyBindable>();
        }

        public override IEnumerable<IGalaxyGraphic> GetImportedGraphicsList()
        {
            return new List<IGalaxyGraphic>();
        }

        public override void Export(IEnumerable<IGalaxyGraphic> exportedGraphics, CancellationTokenSource cancellationTokenSource)
        { }

        public override void LogError(ExceptionInfo errorInfo)
        { }
    }
}
