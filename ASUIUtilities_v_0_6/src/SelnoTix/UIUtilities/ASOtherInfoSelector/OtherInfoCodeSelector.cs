/*
 * Keeps a multi-select combo box and a text property in step. The codes of the selected
 * OtherInfoCode items are written into CodeText, ordered by Order and joined with
 * MultipleSelectionSeparator, and a CodeText set from outside is parsed back into selected items.
 * CodeTextSource supplies the items and, once set, re-applies the current CodeText. When the first
 * item's code is the STS None value, it is kept apart from the other codes, behind a Yes/No
 * prompt. The selection handler is detached around some selection edits made in code, so those
 * edits don't rebuild CodeText or prompt again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.ASMessageBox;
using Telerik.Windows.Controls;
using Selnotix.Domain.Item18.Entries;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class OtherInfoCodeSelector : RadComboBox
    {
        /// <summary>
        /// Holds the separator-joined codes of the selected items; its change callback reselects
        /// items to match, so the text can drive the selection as well as follow it.
        /// </summary>
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register(
            name: "CodeText",
            propertyType: typeof(string),
            ownerType: typeof(OtherInfoCodeSelector),
            typeMetadata: new PropertyMetadata(defaultValue: null, propertyChangedCallback: CodeTextChanged)
            );
        /// <summary>
        /// The choices offered; its callback copies them into ItemsSource and then re-applies
        /// CodeText.
        /// </summary>
        public static readonly DependencyProperty CodeTextSourceProperty = DependencyProperty.Register(
            name: "CodeTextSource",
            propertyType: typeof(ICollection<OtherInfoCode>),
            ownerType: typeof(OtherInfoCodeSelector),
            typeMetadata: new PropertyMetadata(defaultValue: null, propertyChangedCallback: CodeTextSourceChanged)
            );

        public OtherInfoCodeSelector()
        {
            
            SelectionChanged += OnSelectionChanged;

        }

        /// <summary>
        /// Applies the None rule first, then rebuilds CodeText from the whole selection; it runs on
        /// user picks and also on the additions made by UpdateSelectedItems.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // The None rule applies only when the items arrived as an ObservableCollection; any
            // other ICollection skips straight to rebuilding CodeText.
            ObservableCollection<OtherInfoCode> itembasecickk = ItemsSource as ObservableCollection<OtherInfoCode>;

            if (itembasecickk != null)
            {
                
                if (itembasecickk[0].Code == STSCodes.None.ToString())
                {

                    OtherInfoCodeSelector s = sender as OtherInfoCodeSelector;
                    
                    if (s != null)
                    {

                        // Skips the rule when CodeText already holds None and it is the only
                        // selection, which is the state UpdateSelectedItems creates when it adds
                        // None from a CodeText of None, so no prompt appears then.
                        if (CodeText == null || !CodeText.Contains(STSCodes.None.ToString()) || s.SelectedItems.Count > 1)
                        {

                            // None was just picked: Yes leaves only the first added item selected,
                            // No takes None back out.
                            if (e.AddedItems.Contains(itembasecickk[0]))
                            {
                                // Detached so the Clear, Add and Remove below don't re-enter this
                                // handler; it is reattached on both answers.
                                s.SelectionChanged -= OnSelectionChanged;
                                var mb = WpfMessageBox.Show("Are you sure you want to disable STS settings?", "18 OTHER INFORMATION", MessageBoxButton.YesNo);
                                if (mb == MessageBoxResult.Yes)
                                {
                                    s.SelectedItems.Clear();
                                    s.SelectedItems.Add(e.AddedItems[0]);
                                }
                                if(mb == MessageBoxResult.No)
                                {
                                    s.SelectedItems.Remove(itembasecickk[0]);
                                }
                                s.SelectionChanged += this.OnSelectionChanged;
                            }

                            else if (s.SelectedItems.Contains(itembasecickk[0]))
                            {
                                // None was already selected and another code was added, so None is
                                // dropped.
                                s.SelectionChanged -= OnSelectionChanged;
                                s.SelectedItems.Remove(itembasecickk[0]);
                                s.SelectionChanged += this.OnSelectionChanged;
                            }

                        }

                    }

                }

            }
            
            // Example: with separator ',' and selected codes B (Order 2) and A (Order 1), this
            // sets "A,B"; the assignment fires CodeTextChanged, which finds the selection already
            // matching.
            CodeText = String.Join
                ( MultipleSelectionSeparator.ToString()
                , from c
                  in SelectedItems.OfType<OtherInfoCode>().OrderBy(c => c.Order)
                  select c.Code
                );
        }

        /// <summary>
        /// Re-applying CodeText here restores a selection whose text was set before the items
        /// existed.
        /// </summary>
        private static void CodeTextSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OtherInfoCodeSelector selector = d as OtherInfoCodeSelector;
            if (selector == null)
            {
                return;
            }

            ICollection<OtherInfoCode> newItems = e.NewValue as ICollection<OtherInfoCode>;
            selector.ItemsSource = newItems;
            UpdateSelectedItems(selector, selector.CodeText);
        }

        private static void CodeTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OtherInfoCodeSelector selector = d as OtherInfoCodeSelector;
            if (selector == null)
            {
                return;
            }

            // A null or non-string value parses to no items, so the whole selection is cleared.
            UpdateSelectedItems(selector, e.NewValue as String);

        }
        /// <summary>
        /// Codes in the selection that are missing from codeText are removed, and codes already
        /// selected are matched by Code so they are not added twice.
        /// </summary>
        private static void UpdateSelectedItems(OtherInfoCodeSelector selector, string codeText)
        {
            if (selector == null)
            {
                return;
            }

            // Codes are matched only against the items loaded in the box, so codes that aren't
            // among them are dropped without notice.
            List<OtherInfoCode> availableItems = GetAvailableItems(selector.Items);
            List<OtherInfoCode> newItems = GetItemsFromString(codeText, availableItems, selector.MultipleSelectionSeparator);
            List<OtherInfoCode> selectedItems = selector.SelectedItems.OfType<OtherInfoCode>().ToList();

            // Removals run with the handler detached so they don't rewrite CodeText partway; the
            // additions below run attached, so OnSelectionChanged handles each one.
            selector.SelectionChanged -= selector.OnSelectionChanged;
            foreach (OtherInfoCode stale in selectedItems.Where(s => !newItems.Any(n => n.Code == s.Code)).ToList())
            {
                selector.SelectedItems.Remove(stale);
            }
            selector.SelectionChanged += selector.OnSelectionChanged;

            foreach (OtherInfoCode i in
                from newItem in newItems
                where !selectedItems.Any(i => i.Code == newItem.Code)
                select newItem)
            {
                selector.SelectedItems.Add(i);
            }
        }

        /// <summary>
        /// Turns a code string into items: empty gives none, text without the separator is matched
        /// by substring, and anything else is split and matched exactly in string order.
        /// </summary>
        private static List<OtherInfoCode> GetItemsFromString(string stringValue, List<OtherInfoCode> availableItems, Char separator)
        {
            List<OtherInfoCode> items = new List<OtherInfoCode>();

            if (String.IsNullOrEmpty(stringValue))
            {
                return items;
            }

            if (!String.IsNullOrEmpty(stringValue) && !stringValue.Contains(separator))
            {
                // Substring test: for "AB", both a code "A" and a code "AB" would be selected, in
                // the order of availableItems.
                foreach(OtherInfoCode codeItem in availableItems)
                {
                    if (stringValue.Contains(codeItem.Code))
                    {
                        items.Add(codeItem);
                    }
                }

                return items;
            }

            // Example: "X,Y,Q" with no item Q gives [X, Y]; a code repeated in the string yields
            // its item twice.
            foreach (string value in stringValue.Split(separator).ToList())
            {
                OtherInfoCode item = availableItems.FirstOrDefault(i => i.Code == value);
                if (item != null)
                {
                    items.Add(item);
                }
            }

            return items;
        }

        /// <summary>
        /// Keeps only the OtherInfoCode entries of Items and skips anything else.
        /// </summary>
        private static List<OtherInfoCode> GetAvailableItems(ItemCollection selectorItems)
        {
            List<OtherInfoCode> items = new List<OtherInfoCode>();
            foreach (object item in selectorItems)
            {
                OtherInfoCode infoItem = item as OtherInfoCode;
                if (infoItem != null)
                {
                    items.Add(infoItem);
                }
            }
            return items;

        }

        public String CodeText
        {
            get { return (String)GetValue(CodeTextProperty); }
            set { SetValue(CodeTextProperty, value); }
        }

        public ICollection<OtherInfoCode> CodeTextSource
        {
            get { return (ICollection<OtherInfoCode>)GetValue(CodeTextSourceProperty); }
            set { SetValue(CodeTextSourceProperty, value); }
        }

    }
}
