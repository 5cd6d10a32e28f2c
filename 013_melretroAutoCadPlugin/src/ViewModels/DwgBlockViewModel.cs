/*
 * Wraps a DWG block for the navigation tree and exposes its instances as child view models. The
 * constructor subscribes to messenger notifications. When this block's Bindings report that their
 * attribute list changed, the view reraises Instances, so the tree rebuilds the instance wrappers.
 */
using melretro.AutoCadPlugin.Models;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.Generic;
using System.Linq;

namespace melretro.AutoCadPlugin.ViewModels
{
    public class DwgBlockViewModel : GraphicViewModel<DwgBlock>
    {
        public DwgBlockViewModel(ITarget target, ISource source)
            : base(target, source)
        {
            MessengerInstance.Register<NotificationMessage>(this, (msg) =>
            {
                // The sender is compared by reference with this block's Bindings, so notifications
                // about other blocks are ignored.
                if (Model != null && msg.Notification == NotificationConstants.GalaxyGraphicAttributesListChanged && msg.Sender == Model.Bindings)
                {
                    RaisePropertyChanged(() => Instances);
                }
            });
        }

        public IEnumerable<DwgInstanceViewModel> Instances
        {
            get
            {
                // Select runs lazily, so each enumeration creates fresh instance view models, each
                // pointing back at this block. This yields null, not an empty sequence, when no
                // model is set.
                return (Model != null) ? Model.Instances.Values.Select((item) => new DwgInstanceViewModel(this) { Model = item as DwgInstance }) : null;
            }
        }

        public virtual new DwgBlock Model
        {
            get
            {
                return (base.Model != null) ? base.Model as DwgBlock : null;
            }
            set
            {
                // Only an exact DwgBlock or null is stored; a subclass of DwgBlock or any other
                // type is dropped silently and the previous model stays.
                if (value == null || value.GetType() == typeof(DwgBlock))
                {
                    base.Model = value;
                }
            }
        }
    }
}
