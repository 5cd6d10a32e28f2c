/*
 * Exposes an attribute's Value for binding. It reads as an empty string without a model, and a
 * write is ignored without a model or when unchanged.
 */
using melretro.GBI.Common.Interfaces;
using GalaSoft.MvvmLight;

namespace melretro.GBI.Common.ViewModels
{
    public class AttributeViewModel : MVVMHelper.ViewModelGeneric<IAttribute>
    {
        public virtual string Value
        {
            get 
            { 
                return Model == null ? "" : Model.Value; 
            }
            set 
            {
                if (Model == null || Model.Value == value)
                    return;

                RaisePropertyChanging(() => Value);
                Model.Value = value;
                RaisePropertyChanged(() => Value);
            }
        }
    }
}
