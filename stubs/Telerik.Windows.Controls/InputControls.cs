// Stands in for Telerik UI for WPF: RadWatermarkTextBox, RadMaskedTextInput, RadToggleButton and
// RadComboBox (with its multiple selection), on the stock TextBox, ToggleButton and ComboBox.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    /// <summary>A TextBox that shows WatermarkContent while it is empty (template in Themes/Generic.xaml).</summary>
    public class RadWatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkContentProperty = DependencyProperty.Register(
            "WatermarkContent", typeof(object), typeof(RadWatermarkTextBox));

        static RadWatermarkTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadWatermarkTextBox), new FrameworkPropertyMetadata(typeof(RadWatermarkTextBox)));
        }

        public object WatermarkContent
        {
            get { return GetValue(WatermarkContentProperty); }
            set { SetValue(WatermarkContentProperty, value); }
        }

        /// <summary>The text as typed now, whatever the Text binding has pushed yet.</summary>
        public string CurrentText
        {
            get { return Text; }
        }
    }

    /// <summary>A text input for masked values (time, duration); edits as a TextBox.</summary>
    public class RadMaskedTextInput : TextBox
    {
    }

    public class RadToggleButton : ToggleButton
    {
    }

    /// <summary>
    /// A ComboBox whose SelectedItems can hold several items. Adding to or removing from
    /// SelectedItems raises SelectionChanged; with several selected, picking an item in the
    /// drop-down toggles it, and the box shows the selection joined by MultipleSelectionSeparator.
    /// </summary>
    public class RadComboBox : ComboBox
    {
        public static readonly DependencyProperty MultipleSelectionSeparatorProperty = DependencyProperty.Register(
            "MultipleSelectionSeparator", typeof(char), typeof(RadComboBox), new PropertyMetadata(','));

        public static readonly DependencyProperty AllowMultipleSelectionProperty = DependencyProperty.Register(
            "AllowMultipleSelection", typeof(bool), typeof(RadComboBox), new PropertyMetadata(false, (d, e) =>
            {
                // Several items are shown as text, so the box turns into a read-only editable one.
                ((RadComboBox)d).IsEditable = (bool)e.NewValue;
                ((RadComboBox)d).IsReadOnly = (bool)e.NewValue;
            }));

        private bool m_Syncing;
        private List<object> m_Previous = new List<object>();

        public RadComboBox()
        {
            SelectedItems = new ObservableCollection<object>();
            ((ObservableCollection<object>)SelectedItems).CollectionChanged += SelectedItems_CollectionChanged;
        }

        public char MultipleSelectionSeparator
        {
            get { return (char)GetValue(MultipleSelectionSeparatorProperty); }
            set { SetValue(MultipleSelectionSeparatorProperty, value); }
        }

        public bool AllowMultipleSelection
        {
            get { return (bool)GetValue(AllowMultipleSelectionProperty); }
            set { SetValue(AllowMultipleSelectionProperty, value); }
        }

        public IList SelectedItems { get; private set; }

        private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (m_Syncing) return;
            // Clear reports no old items, so the change is taken against the selection before it.
            IList removed = m_Previous.Where(i => !SelectedItems.Contains(i)).ToList();
            IList added = SelectedItems.Cast<object>().Where(i => !m_Previous.Contains(i)).ToList();
            m_Previous = SelectedItems.Cast<object>().ToList();
            m_Syncing = true;
            try
            {
                if (AllowMultipleSelection)
                {
                    SelectedIndex = -1;
                    Text = string.Join(MultipleSelectionSeparator.ToString(), SelectedItems.Cast<object>());
                }
                else
                    SelectedItem = SelectedItems.Count > 0 ? SelectedItems[SelectedItems.Count - 1] : null;
            }
            finally { m_Syncing = false; }
            RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, removed, added));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (m_Syncing) return;
            if (AllowMultipleSelection)
            {
                // A pick in the drop-down toggles the item in the multiple selection.
                foreach (object item in e.AddedItems)
                {
                    if (SelectedItems.Contains(item)) SelectedItems.Remove(item);
                    else SelectedItems.Add(item);
                }
                return;
            }
            m_Syncing = true;
            try
            {
                SelectedItems.Clear();
                if (SelectedItem != null) SelectedItems.Add(SelectedItem);
                m_Previous = SelectedItems.Cast<object>().ToList();
            }
            finally { m_Syncing = false; }
            base.OnSelectionChanged(e);
        }
    }
}
