/*
 * Wraps one placed instance of a DWG block. It keeps a back reference to the block view model that
 * created it. It hands out attribute view models that point back to this instance, which lets each
 * attribute reach the block's binding rules for its value preview.
 */
using melretro.AutoCadPlugin.Models;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.ViewModels;
using MVVMHelper;
using System.Collections.Generic;
using System.Linq;

namespace melretro.AutoCadPlugin.ViewModels
{
    public class DwgInstanceViewModel : ViewModelGeneric<DwgInstance>
    {
        DwgBlockViewModel blockViewModel;

        public DwgInstanceViewModel(DwgBlockViewModel blocklViewModel)
            : base(null)
        {
            // The block reference is fixed at construction; Block is read-only, so an instance
            // cannot be moved to another block view model.
            this.blockViewModel = blocklViewModel;
        }

        private DwgAttributeViewModel getViewModel(IAttribute attribute)
        {
            DwgAttributeViewModel vm = new DwgAttributeViewModel(this);
            vm.Model = attribute;

            return vm;
        }

        public DwgBlockViewModel Block
        {
            get
            {
                return blockViewModel;
            }
        }

        public IEnumerable<DwgAttributeViewModel> Attributes
        {
            get
            {
                // With no model, an empty list is returned rather than null, so bindings can
                // always enumerate.
                if (Model == null)
                {
                    return new List<DwgAttributeViewModel>();
                }

                // Lazy Select: each enumeration wraps the attributes again in new
                // DwgAttributeViewModel objects.
                return Model.Attributes.Values.Select(getViewModel);
            }
        }

        public bool HasAttributes
        {
            get
            {
                return Model != null && Model.Attributes.Count > 0;
            }
        }
    }
}
