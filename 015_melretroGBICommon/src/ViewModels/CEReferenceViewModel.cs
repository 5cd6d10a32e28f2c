/*
 * Extends the element editor for CEReference elements with substring settings: function, start
 * index and length. Each setter writes through to the model and then asks the parent
 * ConcatenatedValueViewModel to refresh its value preview. The two visibility properties decide
 * which substring inputs the view shows. When Model isn't a CEReference, getters return None or 0
 * and setters do nothing.
 */
using melretro.GBI.Common.Models;
using GalaSoft.MvvmLight;
using System.Windows;

namespace melretro.GBI.Common.ViewModels
{
    public class CEReferenceViewModel : ConcatenationElementViewModel
    {
        public CEReferenceViewModel(ConcatenatedValueViewModel parent) : base(parent)
        {
        }

        public SubstringFunction Function
        {
            get
            {
                return Model is CEReference ? (Model as CEReference).Function : SubstringFunction.None;
            }
            set
            {
                if (Model is CEReference == false || (Model as CEReference).Function == value)
                    return;

                (Model as CEReference).Function = value;
                // Changing the function changes which inputs apply, so both visibility properties
                // are re-raised.
                RaisePropertyChanged(() => StartIndexVisibility);
                RaisePropertyChanged(() => LengthVisibility);
                Parent.UpateValuePreview();
            }
        }

        public int StartIndex
        {
            get
            {
                return Model is CEReference ? (Model as CEReference).StartIndex : 0;
            }
            set
            {
                if (Model is CEReference == false || (Model as CEReference).StartIndex == value)
                    return;

                (Model as CEReference).StartIndex = value;
                Parent.UpateValuePreview();
            }
        }

        public int Length
        {
            get
            {
                return Model is CEReference ? (Model as CEReference).Length : 0;
            }
            set
            {
                if (Model is CEReference == false || (Model as CEReference).Length == value)
                    return;

                (Model as CEReference).Length = value;
                Parent.UpateValuePreview();
            }
        }

        public Visibility StartIndexVisibility
        {
            get
            {
                // Start index is shown only for Middle.
                if (Model is CEReference && (Model as CEReference).Function == SubstringFunction.Middle)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        public Visibility LengthVisibility
        {
            get
            {
                // Length is shown for every function except None. With Middle, both inputs are
                // visible.
                if (Model is CEReference && (Model as CEReference).Function != SubstringFunction.None)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
    }
}
