/*
 * Hosts a child window where equipment items are ticked, shows a live code preview for the ticks,
 * and writes that code to EquipmentsCode only when the selection is committed. Setting
 * EquipmentsSource hooks change handlers on the collection and its items, so each change
 * regenerates the preview through ASEquipmentsUtility. Setting EquipmentsCode, and showing the
 * window, both parse the code back into item ticks. After Loaded, a column map of the wrapped
 * checkboxes lets the Left and Right keys move focus between columns. A 'no equipment' checkbox
 * disables the items and gives the code N.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SelnoTix.UIUtilities.ASChildWindowBase;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.ASEquipmentsSelector
{
    public partial class ASEquipmentsSelector : ASChildWindowBase.ASChildWindowBase
    {
        #region Dependency Properties
        public static readonly DependencyProperty EquipmentsProperty =
        DependencyProperty.Register("EquipmentsSource", typeof(ObservableCollection<ASEquipSelectorItem>),
        typeof(ASEquipmentsSelector), new FrameworkPropertyMetadata(default(ObservableCollection<ASEquipSelectorItem>),
            OnEquipmentsChanged));

        public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register("Title", typeof(string),
        typeof(ASEquipmentsSelector), new FrameworkPropertyMetadata(default(string)));

        public static readonly DependencyProperty EquipmentsCodeProperty =
        DependencyProperty.Register("EquipmentsCode", typeof(string),
        typeof(ASEquipmentsSelector), new FrameworkPropertyMetadata(default(string),
            OnEquipmentsCodeChanged));

        /// <summary>
        /// Starts Hidden, so showing the window is a change that runs OnVisibilityChanged.
        /// </summary>
        public static readonly DependencyProperty SelectorVisibilityProperty =
        DependencyProperty.Register("SelectorVisibility", typeof(Visibility),
        typeof(ASEquipmentsSelector), new FrameworkPropertyMetadata(Visibility.Hidden,
            OnVisibilityChanged));
        #endregion

        /// <summary>
        /// Last committed state of the 'no equipment' checkbox: SelectEquipments writes it and
        /// Cancel restores it.
        /// </summary>
        private bool? noEquipsPreviouslyCheckedVal = false;
        /// <summary>
        /// Maps each column index to a map from Y offset inside the wrap panel to checkbox, and is
        /// read by the arrow-key navigation.
        /// </summary>
        private Dictionary<int, Dictionary<double, CheckBox>> checkBoxMatrix;

        public ASEquipmentsSelector()
        {
            InitializeComponent();

            InitializeShortcuts();
        }

        /// <summary>
        /// Ctrl+Enter commits without closing, and Escape cancels and closes. The bare Right and
        /// Left keys are taken by the window to jump between checkbox columns.
        /// </summary>
        private void InitializeShortcuts()
        {
            ICommand selectEquipments = new RelayCommand(() => SelectEquipments());
            ICommand cancel = new RelayCommand(() => Cancel());
            ICommand focusNabourRight = new RelayCommand(() => FocusNabourCheckBox(Key.Right));
            ICommand focusNabourLeft = new RelayCommand(() => FocusNabourCheckBox(Key.Left));
            KeyBinding selectEquipmentsCombination = new KeyBinding(selectEquipments, new KeyGesture(Key.Return, ModifierKeys.Control));
            KeyBinding escape = new KeyBinding(cancel, new KeyGesture(Key.Escape));
            KeyBinding nabourRight = new KeyBinding(focusNabourRight, new KeyGesture(Key.Right));
            KeyBinding nabourLeft = new KeyBinding(focusNabourLeft, new KeyGesture(Key.Left));
            InputBindings.Add(selectEquipmentsCombination);
            InputBindings.Add(escape);
            InputBindings.Add(nabourRight);
            InputBindings.Add(nabourLeft);
        }

        private void equipSelector_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCheckBoxMatrix();
        }

        /// <summary>
        /// Groups the checkboxes into the columns the wrap panel forms by adding up item heights
        /// and starting a new column when the sum passes the panel height. Example: a panel 100
        /// high with items 30 high gives sums 30, 60 and 90 in column 0; the fourth item reaches
        /// 120, so the sum resets to 30 and column 1 begins. It runs on Loaded because it needs
        /// laid-out sizes, and with no wrap panel the map stays empty.
        /// </summary>
        public void InitializeCheckBoxMatrix()
        {
            checkBoxMatrix = new Dictionary<int, Dictionary<double, CheckBox>>();
            WrapPanel equipsWrapPanel = GetControlObject<WrapPanel>(equipmentsContainer);
            if (equipsWrapPanel == null)
                return;
            
            double containerHeight = equipsWrapPanel.ActualHeight;
            int equipsColumn = 0;
            double depthCounter = 0;
            int itemsCount = VisualTreeHelper.GetChildrenCount(equipsWrapPanel);
            checkBoxMatrix[0] = new Dictionary<double, CheckBox>();
            for (int i = 0; i < itemsCount; i++)
            {
                ContentPresenter equipContainer = GetControlObject<ContentPresenter>(VisualTreeHelper.GetChild(equipsWrapPanel, i));
                depthCounter += equipContainer.ActualHeight;
                CheckBox itemCheckBox = GetControlObject<CheckBox>(equipContainer);
                // The offset is relative to the panel, so each key is the item's Y position.
                Point offset = equipContainer.TranslatePoint(new Point(0, 0), equipsWrapPanel);
                if (depthCounter > containerHeight)
                {
                    depthCounter = equipContainer.ActualHeight;
                    ++equipsColumn;
                    checkBoxMatrix[equipsColumn] = new Dictionary<double, CheckBox>();
                }
                checkBoxMatrix[equipsColumn][offset.Y] = itemCheckBox;
            }
        }

        /// <summary>
        /// Moves focus to the checkbox at the nearest height in the column to the right or left of
        /// the focused one. It returns early when no mapped checkbox has focus or that column does
        /// not exist.
        /// </summary>
        private void FocusNabourCheckBox(Key arrowKey)
        {
            int? focusedColumn;
            double? focusedDepth = GetFocusedCheckBoxDepth(out focusedColumn);

            if (!focusedDepth.HasValue)
                return;

            int chosenColumn = -1;
            if (arrowKey == Key.Right)
            {
                chosenColumn = focusedColumn.Value + 1;
            }
            if (arrowKey == Key.Left)
            {
                chosenColumn = focusedColumn.Value - 1;
            }

            if (!checkBoxMatrix.ContainsKey(chosenColumn))
                return;

            int nextColumnItemsCount = checkBoxMatrix[chosenColumn].Count;
            if (nextColumnItemsCount > 1)
            {
                // closestItem is set from the first entry and then kept. The first later entry at
                // or below the focused offset is weighed against it, and the nearer one gets
                // focus, with ties going to the first entry; if no entry lies at or below, the
                // last entry gets focus. Example: offsets 0, 30 and 60 with focus at 25 compare 0
                // (distance 25) with 30 (distance 5), so 30 is focused.
                KeyValuePair<double, CheckBox>? closestItem = null;
                KeyValuePair<double, CheckBox>[] arr = checkBoxMatrix[chosenColumn].ToArray();
                for (int i = 0; i < arr.Length; ++i)
                {
                    if (closestItem == null)
                        closestItem = arr[i];
                    else
                    if (focusedDepth.Value <= arr[i].Key)
                    {
                        double minDistanceFromPreviousItem = Math.Abs(focusedDepth.Value - closestItem.Value.Key);
                        double minDistanceFromCurrentItem = Math.Abs(focusedDepth.Value - arr[i].Key);
                        if (Math.Min(minDistanceFromPreviousItem, minDistanceFromCurrentItem) == minDistanceFromPreviousItem)
                            closestItem.Value.Value.Focus();
                        else
                            arr[i].Value.Focus();
                        return;
                    }
                    else
                    if (i == arr.Length - 1)
                        arr.Last().Value.Focus();
                }
                return;
            }
            // A single-item column is focused directly, and an empty one leaves focus unchanged.
            if (nextColumnItemsCount == 1)
            {
                checkBoxMatrix[chosenColumn].First().Value.Focus();
            }
        }

        /// <summary>
        /// Returns the offset key of the first focused checkbox found, with its column in the out
        /// parameter, or null for both when none has focus.
        /// </summary>
        private double? GetFocusedCheckBoxDepth(out int? column)
        {
            foreach (KeyValuePair<int, Dictionary<double, CheckBox>> item in checkBoxMatrix)
            {
                var focusedCheckBoxes = item.Value.Where(x => x.Value.IsFocused);
                if (focusedCheckBoxes.Count() > 0)
                {
                    column = item.Key;
                    var firstFocused = focusedCheckBoxes.First();
                    return firstFocused.Key;
                }
            }
            column = null;
            return null;
        }

        /// <summary>
        /// Returns parent if it is a T; otherwise it follows only the first visual child at each
        /// level until a T appears, and gives null at a leaf.
        /// </summary>
        private T GetControlObject<T>(DependencyObject parent)
        where T : DependencyObject
        {
            if (!(parent is T))
            {
                if (VisualTreeHelper.GetChildrenCount(parent) == 0)
                    return null;

                DependencyObject child = VisualTreeHelper.GetChild(parent, 0);
                if (!(child is T))
                {
                    return GetControlObject<T>(child);
                }
                else
                    return child as T;
            }
            else
                return parent as T;
        }

        public ObservableCollection<ASEquipSelectorItem> EquipmentsSource
        {
            get => (ObservableCollection<ASEquipSelectorItem>)GetValue(EquipmentsProperty);
            set => SetValue(EquipmentsProperty, value);
        }

        /// <summary>
        /// Moves handlers from the old collection to the new one: the collection's change event,
        /// each item's PropertyChanged and, for items whose type is exactly
        /// ASEquipMultipleChoiceItem, each radio choice's PropertyChanged. The preview is rebuilt
        /// afterwards, also when the new value is null.
        /// </summary>
        private static void OnEquipmentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ASEquipmentsSelector owner = d as ASEquipmentsSelector;
            if (owner == null) return;

            if (e.OldValue is ObservableCollection<ASEquipSelectorItem> oldEquipments)
            {
                oldEquipments.CollectionChanged -= owner.OnEquipmentsCollectionChanged;
                foreach(ASEquipSelectorItem item in oldEquipments)
                {
                    item.PropertyChanged -= owner.OnEquipmentItemChanged;
                    if (item.GetType() == typeof(ASEquipMultipleChoiceItem))
                    {
                        (item as ASEquipMultipleChoiceItem).RadioButtonChoices.ToList().ForEach(x => x.PropertyChanged -= owner.OnEquipmentItemChanged);
                    }
                }
            }
            if (e.NewValue is ObservableCollection<ASEquipSelectorItem> newEquipments)
            {
                newEquipments.CollectionChanged += owner.OnEquipmentsCollectionChanged;
                foreach (ASEquipSelectorItem item in newEquipments)
                {
                    item.PropertyChanged += owner.OnEquipmentItemChanged;
                    if (item.GetType() == typeof(ASEquipMultipleChoiceItem))
                    {
                        (item as ASEquipMultipleChoiceItem).RadioButtonChoices.ToList().ForEach(x => x.PropertyChanged += owner.OnEquipmentItemChanged);
                    }
                }

            }

            owner.equipCodePreviewTxtBox.Text = ASEquipmentsUtility.Instance.GenerateEquipmentsCode(owner.EquipmentsSource, owner.NoEquipsChecked);
        }

        private void OnEquipmentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The sender is the bound collection itself and already holds the change, so only the
            // item handlers and the preview are updated here.
            if (e.NewItems != null)
                foreach (ASEquipSelectorItem item in e.NewItems)
                {
                    item.PropertyChanged += OnEquipmentItemChanged;
                }
            if (e.OldItems != null)
                foreach(ASEquipSelectorItem item in e.OldItems)
                {
                    item.PropertyChanged -= OnEquipmentItemChanged;
                }
            equipCodePreviewTxtBox.Text = ASEquipmentsUtility.Instance.GenerateEquipmentsCode(EquipmentsSource, NoEquipsChecked);
        }

        /// <summary>
        /// Any property change on a hooked item or radio choice rebuilds the preview from the whole
        /// collection, while EquipmentsCode waits for a commit.
        /// </summary>
        private void OnEquipmentItemChanged(object sender, EventArgs e)
        {
            equipCodePreviewTxtBox.Text = ASEquipmentsUtility.Instance.GenerateEquipmentsCode(EquipmentsSource, NoEquipsChecked);    
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string EquipmentsCode
        {
            get => (string)GetValue(EquipmentsCodeProperty);
            set => SetValue(EquipmentsCodeProperty, value);
        }
        
        public Visibility SelectorVisibility
        {
            get => (Visibility)GetValue(SelectorVisibilityProperty);
            set => SetValue(SelectorVisibilityProperty, value);
        }

        /// <summary>
        /// Loads the new code into the item ticks. The parse result and the 'no equipment' flag are
        /// dropped here; OnVisibilityChanged syncs them to the controls.
        /// </summary>
        private static void OnEquipmentsCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ASEquipmentsSelector owner = d as ASEquipmentsSelector;
            if (owner == null) return;
            bool noEquipParsed = false;
            ASEquipmentsUtility.Instance.TryParseEquipmentsCode(owner.EquipmentsCode, owner.EquipmentsSource, ref noEquipParsed);
        }

        /// <summary>
        /// Acts only on the change to Visible: it reparses EquipmentsCode so the ticks match the
        /// committed code, then syncs the 'no equipment' checkbox and the container's enabled
        /// state. A failed parse clears the preview and a parsed N shows N; otherwise the preview
        /// text is not set here.
        /// </summary>
        private static void OnVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (((Visibility)e.NewValue) == Visibility.Visible)
            {
                ASEquipmentsSelector owner = d as ASEquipmentsSelector;
                if (owner == null) return;
                bool noEquipParsed = false;
                var parseResult = ASEquipmentsUtility.Instance.TryParseEquipmentsCode(owner.EquipmentsCode, owner.EquipmentsSource, ref noEquipParsed);
                owner.noEquipsChkBox.IsChecked = noEquipParsed;
                owner.equipmentsContainer.IsEnabled = !noEquipParsed;
                if (!parseResult)
                    owner.equipCodePreviewTxtBox.Text = "";
                else if(noEquipParsed)
                    owner.equipCodePreviewTxtBox.Text = "N";
            }
        }

        private bool NoEquipsChecked
        {
            get { return noEquipsChkBox.IsChecked.Value; }
        }

        /// <summary>
        /// Resets the dialog to nothing selected, while EquipmentsCode keeps its value until the
        /// next commit.
        /// </summary>
        private void ClearSelectedEquipments_Click(object sender, RoutedEventArgs e)
        {
            EquipmentsSource.ToList().ForEach(x => x.IsSelected = false);
            noEquipsChkBox.IsChecked = false;
            equipmentsContainer.IsEnabled = true;
            equipCodePreviewTxtBox.Text = "";
        }

        /// <summary>
        /// Commits and closes; the Ctrl+Enter shortcut commits without this Close call.
        /// </summary>
        private void SelectEquipments_Click(object sender, RoutedEventArgs e)
        {
            SelectEquipments();
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Only the 'no equipment' checkbox rolls back. Item ticks are reloaded from EquipmentsCode
        /// the next time the window becomes visible.
        /// </summary>
        private void Cancel()
        {
            noEquipsChkBox.IsChecked = noEquipsPreviouslyCheckedVal;
            equipmentsContainer.IsEnabled = !NoEquipsChecked;
            Close();
        }

        /// <summary>
        /// Writes the generated code to the bound EquipmentsCode and records the checkbox state
        /// that Cancel restores. When the new value differs, the write also runs
        /// OnEquipmentsCodeChanged, which parses it back into the items.
        /// </summary>
        private void SelectEquipments()
        {
            EquipmentsCode = ASEquipmentsUtility.Instance.GenerateEquipmentsCode(EquipmentsSource, NoEquipsChecked);
            noEquipsPreviouslyCheckedVal = noEquipsChkBox.IsChecked;
            equipmentsContainer.IsEnabled = !NoEquipsChecked;
        }

        /// <summary>
        /// The HasValue guard skips the indeterminate state, because NoEquipsChecked reads the
        /// state with .Value. Ticking the checkbox disables the items and makes the preview N.
        /// </summary>
        private void NoEquips_Clicked(object sender, RoutedEventArgs e)
        {
            if (noEquipsChkBox.IsChecked.HasValue)
            {
                equipmentsContainer.IsEnabled = !NoEquipsChecked;
                equipCodePreviewTxtBox.Text = ASEquipmentsUtility.Instance.GenerateEquipmentsCode(EquipmentsSource, NoEquipsChecked);
            }
        }
    }
}
