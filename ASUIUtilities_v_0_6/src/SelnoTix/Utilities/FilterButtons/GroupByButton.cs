/*
 * A toggle button whose popup lists one check box per ItemsSource item, each labelled from the
 * item's Header, with a "Clear all" button below. The popup's IsOpen is bound two-way to
 * IsChecked. Toggling the button therefore opens and closes the popup, and closing the popup by
 * clicking elsewhere unchecks the button. Check box changes are passed on through the button's own
 * events, so listeners decide what grouping means.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace SelnoTix.Utilities.FilterButtons
{
    /// <summary>
    /// A "Group by" toggle button that drops down a check box for every item (grid column) of
    /// its ItemsSource and a "Clear all" button. Checking or unchecking a box raises
    /// CheckBoxChecked/CheckBoxUnChecked with the check box as sender (its DataContext is the
    /// item); "Clear all" unchecks every box and raises ClearAllClicked.
    /// </summary>
    public class GroupByButton : ToggleButton
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(GroupByButton), new PropertyMetadata(null));

        private readonly ItemsControl m_Items;
        private readonly Popup m_Popup;

        public GroupByButton()
        {
            Content = "Group by";
            var template = new DataTemplate();
            var checkBox = new FrameworkElementFactory(typeof(CheckBox));
            // Each item needs a Header property, because the binding resolves against the item as
            // the data context.
            checkBox.SetBinding(ContentControl.ContentProperty, new Binding("Header"));
            // The handlers are attached in the template, so every generated check box gets them,
            // with the check box as sender.
            checkBox.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler((s, e) => CheckBoxChecked?.Invoke(s, EventArgs.Empty)));
            checkBox.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler((s, e) => CheckBoxUnChecked?.Invoke(s, EventArgs.Empty)));
            template.VisualTree = checkBox;
            m_Items = new ItemsControl { ItemTemplate = template };
            // The inner list follows the button's ItemsSource through this binding, including
            // later replacements of the whole collection.
            m_Items.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ItemsSource)) { Source = this });

            var clearAll = new Button { Content = "Clear all" };
            clearAll.Click += (s, e) => ClearAll();

            var panel = new StackPanel();
            panel.Children.Add(m_Items);
            panel.Children.Add(clearAll);
            // Setting StaysOpen to false makes a click outside the popup close it.
            m_Popup = new Popup { Child = new Border { Child = panel, Background = SystemColors.WindowBrush, BorderBrush = SystemColors.ActiveBorderBrush, BorderThickness = new Thickness(1) }, PlacementTarget = this, StaysOpen = false };
            m_Popup.SetBinding(Popup.IsOpenProperty, new Binding(nameof(IsChecked)) { Source = this, Mode = BindingMode.TwoWay });
        }

        public event EventHandler ClearAllClicked;

        public event EventHandler CheckBoxChecked;

        public event EventHandler CheckBoxUnChecked;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        private void ClearAll()
        {
            // Raises CheckBoxUnChecked for each box that was checked, then ClearAllClicked once.
            // Boxes that were already clear raise nothing.
            foreach (var item in m_Items.Items)
            {
                // ItemsControl wraps each item in a ContentPresenter whose first visual child is
                // the templated check box. Items with no generated container or no child are
                // skipped.
                var presenter = m_Items.ItemContainerGenerator.ContainerFromItem(item) as ContentPresenter;
                if (presenter != null && VisualTreeHelperChild(presenter) is CheckBox box)
                {
                    box.IsChecked = false;
                }
            }
            ClearAllClicked?.Invoke(this, EventArgs.Empty);
        }

        private static object VisualTreeHelperChild(DependencyObject parent)
        {
            // Returns the first visual child, or null when there is none.
            return System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent) > 0 ? System.Windows.Media.VisualTreeHelper.GetChild(parent, 0) : null;
        }
    }
}
