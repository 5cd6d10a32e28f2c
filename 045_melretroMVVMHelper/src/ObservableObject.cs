/*
 * Adds a PropertyChanging event to the MVVM Light observable base. It can be raised with a
 * property name, or with a lambda such as () => Name, whose name PropertyNames.Of reads from the
 * expression tree.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace melretro.MVVMHelper
{
    /// <summary>
    /// An MVVM Light ObservableObject that also raises PropertyChanging before a property changes
    /// (the MVVM Light 4 member the product's models call; 5.x dropped it).
    /// </summary>
    public class ObservableObject : GalaSoft.MvvmLight.ObservableObject, INotifyPropertyChanging
    {
        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void RaisePropertyChanging(string propertyName)
        {
            // With no handlers attached, the event is null and nothing is raised.
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void RaisePropertyChanging<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanging(PropertyNames.Of(propertyExpression));
        }
    }

    internal static class PropertyNames
    {
        public static string Of<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException(nameof(propertyExpression));
            // For () => Name, the body is a member access, so this yields "Name". A field access
            // also passes, while a constant or method-call body throws.
            var member = propertyExpression.Body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression is not a property access.", nameof(propertyExpression));
            return member.Member.Name;
        }
    }
}
