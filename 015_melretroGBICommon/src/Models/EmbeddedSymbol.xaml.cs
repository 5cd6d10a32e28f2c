/*
 * A WPF element that carries a symbol name and a list of attribute info as dependency properties,
 * which makes both usable as binding targets. It renders nothing of its own.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace melretro.GBI.Common.Models
{
    public class EmbeddedSymbol : FrameworkElement
    {
        #region Dependency Property AASymbol
        public string AASymbol
        {
            get { return (string)GetValue(AASymbolProperty); }
            set { SetValue(AASymbolProperty, value); }
        }

        public static readonly DependencyProperty AASymbolProperty =
            DependencyProperty.Register("AASymbol", typeof(string),
            typeof(EmbeddedSymbol), new PropertyMetadata(""));
        #endregion

        #region Dependency Property Attributes
        public List<GalaxyAttributeInfo> Attributes
        {
            get { return (List<GalaxyAttributeInfo>)GetValue(AttributesProperty); }
            set { SetValue(AttributesProperty, value); }
        }

        /// <summary>
        /// This default list is a single object shared by all instances whose value has not been
        /// set.
        /// </summary>
        public static readonly DependencyProperty AttributesProperty =
            DependencyProperty.Register("Attributes", typeof(List<GalaxyAttributeInfo>),
            typeof(EmbeddedSymbol), new PropertyMetadata(new List<GalaxyAttributeInfo>()));
        #endregion

        public EmbeddedSymbol()
        {
            // Assigning a new list here gives each instance its own list, so adding to one
            // symbol's attributes does not change the shared default.
            this.Attributes = new List<GalaxyAttributeInfo>();
        }
    }
}
