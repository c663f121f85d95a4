/*
 * Backs the save-layout popup: it holds the layouts that already exist and, whenever the typed
 * name changes, works out whether it clashes with one of them and whether that one may be
 * overwritten. The confirm command is blocked for a blank name or a clash with a read-only layout.
 * Both commands end through the Closing event, which passes the result and the current name to
 * whoever opened the popup.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SelnoTix.FlightPlanning.Layout.DataModel;
using SelnoTix.FlightPlanning.Layout.Delegates;
using SelnoTix.FlightPlanning.Layout.Resources;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.FlightPlanning.Layout
{
    public class PopupSaveLayoutViewModel : ObservableObject
    {
        internal ObservableCollection<DataModel.Layout> ExistingLayouts;

        private EValueClashStatus _nameClash;

        public PopupSaveLayoutViewModel(string layoutName, IReadOnlyList<DataModel.Layout> layouts)
        {
            // Filled before LayoutName is set so that the first clash check runs against the full
            // list.
            ExistingLayouts = new ObservableCollection<DataModel.Layout>(layouts);
            LayoutName = layoutName;
        }

        public string Title => TextResourceStatic.Save;

        public event PopupSaveLayoutClosingEventDelegate Closing;

        public EValueClashStatus NameClash
        {
            get => _nameClash;
            set => Set(() => NameClash, ref _nameClash, value);
        }

        private string _layoutName;
        public string LayoutName
        {
            get => _layoutName;
            set
            {
                // Set returns false when the value is unchanged, so the clash is recomputed only
                // on a real change.
                if (Set(() => LayoutName, ref _layoutName, value))
                {
                    NameClash = EValueClashStatus.NoClash;
                    if (string.IsNullOrWhiteSpace(LayoutName)) return;
                    foreach (var layout in ExistingLayouts)
                    {
                        // Compares ignoring case: "Default" against "default" counts as a clash,
                        // and the first matching layout decides the status.
                        if (string.Compare(layout.Name, LayoutName, true) != 0)
                        {
                            continue;
                        }
                        NameClash = layout.IsReadOnly ? EValueClashStatus.ClashCannotWrite : EValueClashStatus.ClashCanWrite;
                        return;
                    }
                }
            }
        }

        public void TearDownViewModel()
        {
            // Cleared before LayoutName is reset; the empty name hits the whitespace return in the
            // setter, so the null list is never looped over.
            ExistingLayouts = null;
            LayoutName = string.Empty;
            NameClash = EValueClashStatus.NoClash;
        }

        #region Command - CommandCancelAndClose

        /// <summary>
        /// A new RelayCommand is built on every read of the property.
        /// </summary>
        public RelayCommand CommandCancelAndClose => new RelayCommand(CommandCancelAndCloseExecute, CommandCancelAndCloseCanExecute);

        private bool CommandCancelAndCloseCanExecute()
        {
            return true;
        }

        private void CommandCancelAndCloseExecute()
        {
            Closing?.Invoke(EPopupResult.Cancelled, LayoutName);
        }

        #endregion

        #region Command - CommandConfirmAndClose

        public RelayCommand CommandConfirmAndClose => new RelayCommand(CommandConfirmAndCloseExecute, CommandConfirmAndCloseCanExecute);

        private bool CommandConfirmAndCloseCanExecute()
        {
            // A clash with a writable layout is still allowed, which lets confirming overwrite it.
            return !string.IsNullOrWhiteSpace(LayoutName) && NameClash != EValueClashStatus.ClashCannotWrite;
        }

        private void CommandConfirmAndCloseExecute()
        {
            Closing?.Invoke(EPopupResult.Confirmed, LayoutName);
        }

        #endregion
    }
}
