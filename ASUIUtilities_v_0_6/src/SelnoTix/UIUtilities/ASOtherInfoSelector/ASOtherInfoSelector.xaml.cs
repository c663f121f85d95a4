/*
 * Code-behind for a child window where check boxes laid out in a WrapPanel select
 * other-information items, and the Left and Right arrow keys move focus between columns of check
 * boxes. The constructor sizes the window from the primary screen height, hides the inner dialog
 * and registers the arrow key bindings. Once the window has loaded and laid out,
 * InitializeCheckBoxMatrix groups the check boxes into columns by their measured heights and
 * positions. FocusNabourCheckBox reads that matrix through GetFocusedCheckBoxDepth to find the
 * current column and vertical offset, then focuses the nearest check box by height in the next
 * column. OK waits for the view model's DialogResultChanged event and closes only when the result
 * is Ok and no selected item has an empty value, unless the no-other-info option is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using GalaSoft.MvvmLight.Command;

using Telerik.Windows.Controls;

using SelnoTix.UIUtilities.ASChildWindowBase;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    /// <summary>
    /// Interaction logic for ASOtherInfoSelector.xaml
    /// </summary>
    public partial class ASOtherInfoSelector : ASChildWindowBase.ASChildWindowBase
    {
        private ObservableCollection<ASOtherInfoItem> itemsSnapshot;

        /// <summary>
        /// Maps a column index to a map from each check box's Y offset inside the WrapPanel to that
        /// check box; it is rebuilt from scratch on each Loaded.
        /// </summary>
        private Dictionary<int, Dictionary<double, CheckBox>> checkBoxMatrix;

        /// <summary>
        /// Checked state of noItemsChkBox, captured right after InitializeComponent.
        /// </summary>
        private bool? prevNoItemsChecked;

        public ASOtherInfoSelector(object dataContext) : base(dataContext)
        {
            this.InitializeComponent();
            InitializeDimensions();

            // DialogBoxVisibility defaults to Visible (default(Visibility)), so setting Hidden
            // here is a real change that fires DialogBoxVisibilityChanged and closes
            // testChildWindow.
            this.DialogBoxVisibility = Visibility.Hidden;
            prevNoItemsChecked = noItemsChkBox.IsChecked;

            InitializeShortcuts();
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The matrix needs measured ActualHeight values and positions, which exist only after
            // layout, so it is built here rather than in the constructor.
            this.InitializeCheckBoxMatrix();
        }


        /// <summary>
        /// Binds the Right and Left arrow gestures on the window itself, so either key moves focus
        /// across check box columns wherever focus sits in the window.
        /// </summary>
        private void InitializeShortcuts()
        {
            //shortcuts
            KeyBinding arrowRightKeyBinding = new KeyBinding(new RelayCommand(() =>
            {
                FocusNabourCheckBox(Key.Right);
            }), new KeyGesture(Key.Right));

            KeyBinding arrowLeftKeyBinding = new KeyBinding(new RelayCommand(() =>
            {
                FocusNabourCheckBox(Key.Left);
            }), new KeyGesture(Key.Left));

            this.InputBindings.Add(arrowRightKeyBinding);
            this.InputBindings.Add(arrowLeftKeyBinding);
        }

        public string OtherInfoCode
        {
            get { return (string)GetValue(OtherInfoCodeProperty); }
            set{ SetValue(OtherInfoCodeProperty, value); }
        }
        public static readonly DependencyProperty OtherInfoCodeProperty =
            DependencyProperty.Register("OtherInfoCode", typeof(string), typeof(ASOtherInfoSelector),
                new FrameworkPropertyMetadata(null));

        public Visibility SelectorVisibility
        {
            get { return (Visibility)GetValue(SelectorVisibilityProperty); }
            set { SetValue(SelectorVisibilityProperty, value); }
        }
        public static readonly DependencyProperty SelectorVisibilityProperty =
            DependencyProperty.Register("SelectorVisibility", typeof(Visibility), typeof(ASOtherInfoSelector),
                new FrameworkPropertyMetadata(null));

        public double ItemsContainerHeight
        {
            get { return (double)GetValue(ItemsContainerHeightProperty); }
            set { SetValue(ItemsContainerHeightProperty, value); }
        }
        public static readonly DependencyProperty ItemsContainerHeightProperty =
            DependencyProperty.Register("ItemsContainerHeight", typeof(double), typeof(ASOtherInfoSelector),
                new FrameworkPropertyMetadata(null));
        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(ASOtherInfoSelector),
                new FrameworkPropertyMetadata(null));
        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(ASOtherInfoSelector),
                new FrameworkPropertyMetadata(null));


        public Visibility DialogBoxVisibility
        {
            get { return (Visibility)GetValue(DialogBoxVisibilityProperty); }
            set { SetValue(DialogBoxVisibilityProperty, value); }
        }
        public static readonly DependencyProperty DialogBoxVisibilityProperty =
            DependencyProperty.Register("DialogBoxVisibility", typeof(Visibility), typeof(ASOtherInfoSelector),
                new FrameworkPropertyMetadata(DialogBoxVisibilityChanged));

        public string DialogBoxMessage
        {
            get { return (string)GetValue(DialogBoxMessageProperty); }
            set { SetValue(DialogBoxMessageProperty, value); }
        }
        public static readonly DependencyProperty DialogBoxMessageProperty =
            DependencyProperty.Register("DialogBoxMessage", typeof(string), typeof(ASOtherInfoSelector),
                new FrameworkPropertyMetadata(null));

        #region ChangedCallbacks
        /// <summary>
        /// Maps Visible to an open testChildWindow, and any other value, Hidden or Collapsed, to a
        /// closed one.
        /// </summary>
        public static void DialogBoxVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ASOtherInfoSelector asOtherInfoSelector)
            {
                if (asOtherInfoSelector.DialogBoxVisibility == Visibility.Visible)
                {
                    asOtherInfoSelector.testChildWindow.WindowState = Microsoft.Windows.Controls.WindowState.Open;
                }
                else
                {
                    asOtherInfoSelector.testChildWindow.WindowState = Microsoft.Windows.Controls.WindowState.Closed;
                }
            }
        }
        #endregion

        /// <summary>
        /// Shrinks the height by 100 units for every 312 pixels the primary screen falls below
        /// 1080, while the width stays 615. For a 768-pixel screen, (1080 - 768) / 312 * 100 = 100,
        /// which gives Height 500 and ItemsContainerHeight 310. Screens that are 1080 or taller
        /// keep 600 and 410.
        /// </summary>
        private void InitializeDimensions()
        {
            var screenHeight = SystemParameters.PrimaryScreenHeight;
            double decreaseParameter = 0;
            if (screenHeight < 1080)
                decreaseParameter = ((1080 - screenHeight) / 312) * 100;

            this.Height = 600 - decreaseParameter;
            this.Width = 615;

            this.ItemsContainerHeight = 410 - decreaseParameter;
        }

        /// <summary>
        /// Walks the WrapPanel's children in order and sums their heights; when the running sum
        /// passes the panel's ActualHeight, the child starts a new column and the sum restarts at
        /// its own height. Example: in a panel 400 high with children 100 each, four children total
        /// 400, which is not greater, so they stay in column 0; the fifth makes 500 and opens
        /// column 1. Within a column each check box is keyed by its Y offset in the panel, so two
        /// check boxes at the same offset in one column keep only the later one.
        /// </summary>
        private void InitializeCheckBoxMatrix()
        {
            checkBoxMatrix = new Dictionary<int, Dictionary<double, CheckBox>>();
            // GetControlObject follows first children down from otherInfoContainer to the first
            // WrapPanel it meets.
            var wrapPanel = this.GetControlObject<WrapPanel>(otherInfoContainer);

            double actualHeight = wrapPanel.ActualHeight;

            double accumulatedHeight = 0;

            int rowIndex = 0;

            int childrenCount = VisualTreeHelper.GetChildrenCount(wrapPanel);

            // Column 0 is created before the loop, so a panel with no children still yields one
            // empty column.
            checkBoxMatrix[rowIndex] = new Dictionary<double, CheckBox>();

            for (int i = 0; i < childrenCount; i++)
            {
                var contentPresenter = this.GetControlObject<ContentPresenter>(VisualTreeHelper.GetChild(wrapPanel, i));
                accumulatedHeight += contentPresenter.ActualHeight;

                var checkBox = this.GetControlObject<CheckBox>(contentPresenter);
                Point pt = contentPresenter.TranslatePoint(new Point(0, 0), wrapPanel);

                if (accumulatedHeight > actualHeight)
                {
                    accumulatedHeight = contentPresenter.ActualHeight;
                    rowIndex += 1;
                    checkBoxMatrix[rowIndex] = new Dictionary<double, CheckBox>();
                }

                checkBoxMatrix[rowIndex][pt.Y] = checkBox;
            }
        }

        /// <summary>
        /// Moves focus one column right or left, to the check box in that column whose Y offset is
        /// nearest the focused one's. Nothing happens when no check box in the matrix has focus,
        /// when the target column does not exist (past either edge), or when it is empty.
        /// </summary>
        private void FocusNabourCheckBox(Key arrowKey)
        {
            var currentFocusedCheckBoxDepth = GetFocusedCheckBoxDepth(out int? column);

            if (currentFocusedCheckBoxDepth != null)
            {
                int nabourColumn = -1;

                if (arrowKey == Key.Right)
                {
                    nabourColumn = column.Value + 1;
                }
                else if (arrowKey == Key.Left)
                {
                    nabourColumn = column.Value - 1;
                }

                if (checkBoxMatrix.ContainsKey(nabourColumn))
                {
                    int depthMembersCount = checkBoxMatrix[nabourColumn].Count;

                    if (depthMembersCount > 1)
                    {
                        // Walks the target column's entries in the order ToArray returns them and
                        // keeps the previous entry. The first entry whose offset is at or below
                        // the focused depth is compared with the previous one, and the nearer
                        // wins, with a tie going to the previous. Example: focused at 120 with
                        // column offsets 0, 100 and 200, the walk passes 100 and stops at 200; the
                        // distances are 20 and 80, so the check box at 100 gets focus.
                        KeyValuePair<double, CheckBox>? fromWhichCheckBoxUp = null;

                        var dictionaryItems = checkBoxMatrix[nabourColumn].ToArray();

                        for (int i = 0; i < dictionaryItems.Length; i++)
                        {
                            if (!fromWhichCheckBoxUp.HasValue)
                            {
                                fromWhichCheckBoxUp = dictionaryItems[i];
                            }
                            else
                            {
                                if (currentFocusedCheckBoxDepth <= dictionaryItems[i].Key)
                                {
                                    //Compare to the closest by height
                                    var from1 = Math.Abs(currentFocusedCheckBoxDepth.Value - fromWhichCheckBoxUp.Value.Key);
                                    var from2 = Math.Abs(currentFocusedCheckBoxDepth.Value - dictionaryItems[i].Key);

                                    if (Math.Min(from1, from2) == from1)
                                        fromWhichCheckBoxUp.Value.Value.Focus();
                                    else
                                        dictionaryItems[i].Value.Focus();

                                    break;
                                }
                                else
                                {
                                    // No entry reached the focused depth, so the deepest entry in
                                    // the column gets focus.
                                    if (i == dictionaryItems.Length - 1)
                                        dictionaryItems.Last().Value.Focus();

                                    fromWhichCheckBoxUp = dictionaryItems[i];
                                }
                            }
                        }
                    }
                    else if (depthMembersCount == 1)
                    {
                        // A lone check box in the target column gets focus wherever it sits.
                        checkBoxMatrix[nabourColumn].First().Value.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Scans the columns in the matrix's order and returns the Y offset of the first focused
        /// check box, with its column in the out parameter; both are null when no check box has
        /// focus.
        /// </summary>
        private double? GetFocusedCheckBoxDepth(out int? column)
        {
            foreach (var kvp in checkBoxMatrix)
            {
                var focusedCheckBoxes = kvp.Value.Where(o => o.Value.IsFocused);

                if (focusedCheckBoxes.Count() > 0)
                {
                    column = kvp.Key;

                    var firstFocusedCheckBoxInRow = focusedCheckBoxes.First();
                    return firstFocusedCheckBoxInRow.Key;
                }
            }

            column = null;
            return null;
        }

        /// <summary>
        /// Returns parent when it is already a T; otherwise it descends through the first visual
        /// child at each level until one is a T. Only first children are checked, so a T under a
        /// later sibling is not found, and VisualTreeHelper.GetChild throws when a level has no
        /// children.
        /// </summary>
        private T GetControlObject<T>(DependencyObject parent) where T : DependencyObject
        {
            if (!(parent is T))
            {
                var firstChild = VisualTreeHelper.GetChild(parent, 0);

                if (!(firstChild is T))
                    return this.GetControlObject<T>(firstChild);

                return firstChild as T;
            }

            return parent as T;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.DataContext is OtherInformationViewModel otherInformationViewModel))
                return;

            // Only subscribes here; the decision to close is made when the view model raises
            // DialogResultChanged.
            otherInformationViewModel.DialogResultChanged += OtherInformationViewModelDialogResultChanged;
        }

        private void OtherInformationViewModelDialogResultChanged(object sender, EventArgs e)
        {
            if (!(sender is OtherInformationViewModel otherInformationViewModel))
                return;

            // Unsubscribes before anything else, so each subscription is handled at most once.
            otherInformationViewModel.DialogResultChanged -= OtherInformationViewModelDialogResultChanged;

            if (otherInformationViewModel.DialogResult != SelnoTix.UIUtilities.ASOtherInfoSelector.DialogResult.Ok)
                return;

            // Blank values among the selected items block closing with an alert unless the
            // no-other-info option is selected, and the window stays open for editing.
            if (otherInformationViewModel.BlankSelectedItemsExists() && !otherInformationViewModel.IsNoOtherInfoSelected)
            {
                var dialogParams = new DialogParameters
                {
                    Header = new ContentPresenter { Content = "Empty fields" },
                    Content = "Some of the selected items' values are empty.",
                    DialogStartupLocation = WindowStartupLocation.CenterOwner,
                    Owner = this,
                    Theme = new Telerik.Windows.Controls.Office_SilverTheme(),
                    ModalBackground = GetModalBackgroundBrush()
                };
                RadWindow.Alert(dialogParams);
                return;
            }

            this.Close();
        }

        private Brush GetModalBackgroundBrush()
        {
            // Semi-transparent gray shown behind the modal alert.
            return new SolidColorBrush(Colors.Gray) { Opacity = 0.3 };
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without consulting the view model or its dialog result.
            this.Close();
        }
    }
}
