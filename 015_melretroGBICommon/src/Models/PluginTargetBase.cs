/*
 * Declares the target side of a plugin pair: importing graphics, checking whether bindings exist,
 * and browsing for graphics and attributes, with its own thumbnail and key. HandleError adds a
 * LogError call when LogTarget is set. PluginTargetDefault implements every member as a no-op that
 * finds nothing.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using MVVMHelper;

namespace melretro.GBI.Common.Models
{
    public abstract class PluginTargetBase : PluginBase, ITarget
    {
        /// <summary>
        /// maxElementsPerGraphics is passed to implementations; this class sets no limit itself.
        /// </summary>
        public abstract void Import(IEnumerable<IGalaxyGraphic> graphics, CancellationTokenSource cancellationTokenSource, int maxElementsPerGraphics);

        public abstract bool CheckExistence(IEnumerable<IGalaxyBindable> bindingsCollection);

        public abstract string BrowseGraphic();
        public abstract string BrowseAttribute(IGalaxyGraphicRule graphicRule, IGalaxyAttributeRule attributeRule);

        #region ITarget members
        public virtual IDialogService ImportDialogService { get; set; }
        public IDialogService GalaxyBindingEditorDialogService { get; set; }
        #endregion
        #region IKeyed members

        public override string Key
        {
            get { return Resources.lblTargetBaseKey; }
        }

        #endregion

        protected override ImageSource getImageSource()
        {
            return Properties.Resources.plugin_target.ToImageSource();
        }

        /// <summary>
        /// Runs the base dialog and event-log handling first. errorInfo must not be null, since its
        /// flags are read afterwards.
        /// </summary>
        public override void HandleError(ExceptionInfo errorInfo)
        {
            base.HandleError(errorInfo);
            if ((errorInfo.ExceptionAction & ErrorHandlingAction.LogTarget) == ErrorHandlingAction.LogTarget)
            {
                this.LogError(errorInfo);
            } 
        }

        /// <summary>
        /// Returns bindings unchanged unless overridden.
        /// </summary>
        public virtual IGalaxyBindable EditBindings(IGalaxyBindable bindings, ISource source)
        {
            return bindings;
        } 

    }

    public class PluginTargetDefault : PluginTargetBase
    {
        public override void Import(IEnumerable<IGalaxyGraphic> graphics, CancellationTokenSource cancellationTokenSource, int maxElementsPerGraphic)
        { }

        public override bool CheckExistence(IEnumerable<IGalaxyBindable> bindingsCollection)
        {
            return false;
        }

        /// <summary>
        /// Returns an empty string rather than null, as BrowseAttribute does.
        /// </summary>
        public override string BrowseGraphic()
        {
            return "";
        }

        public override string BrowseAttribute(IGalaxyGraphicRule graphicRule, IGalaxyAttributeRule attributeRule)
        {
            return "";
        }

        public override void LogError(ExceptionInfo errorInfo)
        { }
    }
}
