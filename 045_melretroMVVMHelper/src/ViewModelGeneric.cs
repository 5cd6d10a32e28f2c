/*
 * Wraps one model object of type T in an MVVM Light view model and adds a selection flag. For each
 * real change of Model or IsSelected it raises PropertyChanging before the field is written and
 * PropertyChanged after it.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;

namespace melretro.MVVMHelper
{
    /// <summary>
    /// A view model wrapping one model object of type T, selectable in lists, that raises
    /// PropertyChanging as well as PropertyChanged.
    /// </summary>
    public class ViewModelGeneric<T> : ViewModelBase, Interfaces.IViewModelGeneric<T>, INotifyPropertyChanging
    {
        private T _model;
        private bool _isSelected;

        public ViewModelGeneric()
        {
        }

        public ViewModelGeneric(T model)
        {
            _model = model;
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public virtual T Model
        {
            get { return _model; }
            set
            {
                // This is the static object.Equals, so null set to null or an equal value raises
                // neither event; for types without an Equals override, only the same instance
                // counts as equal.
                if (Equals(_model, value))
                    return;
                // Raised while the field still holds the old value, so handlers can read it before
                // it is replaced.
                RaisePropertyChanging(nameof(Model));
                _model = value;
                RaisePropertyChanged(nameof(Model));
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;
                RaisePropertyChanging(nameof(IsSelected));
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        protected virtual void RaisePropertyChanging(string propertyName)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Passes the lambda, such as () =&gt; IsSelected, to PropertyNames.Of and raises the
        /// string overload with the name it returns.
        /// </summary>
        protected virtual void RaisePropertyChanging<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            RaisePropertyChanging(PropertyNames.Of(propertyExpression));
        }
    }
}

namespace melretro.MVVMHelper.Interfaces
{
    /// <summary>A view model exposing the model it wraps.</summary>
    public interface IViewModelGeneric<T>
    {
        T Model { get; set; }
    }
}
