/*
 * Base editor for one element of a concatenated value. It keeps a back-reference to the owning
 * ConcatenatedValueViewModel for preview refreshes.
 */
using melretro.GBI.Common.Models;
using GalaSoft.MvvmLight;

namespace melretro.GBI.Common.ViewModels
{
    public class ConcatenationElementViewModel : MVVMHelper.ViewModelGeneric<ConcatenationElement>
    {
        public ConcatenationElementViewModel(ConcatenatedValueViewModel parent) : base()
        {
            Parent = parent;
        }

        public ConcatenatedValueViewModel Parent { get; private set; }

        public string Text
        {
            get
            {
                return Model == null ? "" : Model.Text;
            }
            set
            {
                // Without a model, or with an unchanged value, nothing is written or raised.
                if (Model == null || Model.Text == value)
                    return;

                RaisePropertyChanging(() => Text);
                Model.Text = value;
                RaisePropertyChanged(() => Text);
                // Text edits bypass the parent's collection, so the parent's preview has to be
                // refreshed explicitly.
                Parent.UpateValuePreview();
            }
        }
    }
}
