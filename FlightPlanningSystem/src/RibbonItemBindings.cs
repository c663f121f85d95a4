using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using SelnoTix.UIInfrastructure.Ribbon;

namespace FlightPlanningSystem
{
    /// <summary>
    /// Applies a ribbon item's Binding members to the control that its template in
    /// ResourceDictionaries/Ribbon.xaml makes for it: CommandBinding, CommandParameterBinding and
    /// IsEnabledBinding, and a check box's IsCheckedBinding. A member left null keeps the template's binding.
    /// </summary>
    public static class RibbonItemBindings
    {
        public static readonly DependencyProperty ItemProperty = DependencyProperty.RegisterAttached(
            "Item", typeof(ARibbonBase), typeof(RibbonItemBindings), new PropertyMetadata(null, OnItemChanged));

        public static ARibbonBase GetItem(DependencyObject element) => (ARibbonBase)element.GetValue(ItemProperty);

        public static void SetItem(DependencyObject element, ARibbonBase value) => element.SetValue(ItemProperty, value);

        private static void OnItemChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is ARibbonBase item))
                return;
            Apply(element, ButtonBase.CommandProperty, item.CommandBinding);
            Apply(element, ButtonBase.CommandParameterProperty, item.CommandParameterBinding);
            Apply(element, UIElement.IsEnabledProperty, item.IsEnabledBinding);
            Apply(element, ToggleButton.IsCheckedProperty, (item as ASRibbonCheckBoxItem)?.IsCheckedBinding);
        }

        private static void Apply(DependencyObject element, DependencyProperty property, Binding binding)
        {
            if (binding != null)
                BindingOperations.SetBinding(element, property, binding);
        }
    }
}
