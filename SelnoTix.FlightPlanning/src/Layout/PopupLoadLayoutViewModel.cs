/*
 * Shows a list of layouts so the user can pick one to load, and reports the choice through the
 * Closing event. The list is sorted so the most recently activated layout comes first, and that
 * layout is preselected. The view binds to Layouts and SelectedLayout. The cancel command raises
 * Closing with Cancelled and no layout; the confirm command raises it with Confirmed and the
 * current selection.
 */
using SelnoTix.FlightPlanning.Layout.DataModel;
using SelnoTix.FlightPlanning.Layout.Delegates;
using SelnoTix.FlightPlanning.Layout.Resources;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SelnoTix.FlightPlanning.Layout
{
    public class PopupLoadLayoutViewModel : ObservableObject
    {
        #region Attributes.

        private Layout.DataModel.Layout _selectedLayout;
        private ObservableCollection<Layout.DataModel.Layout> _layouts;
        
        #endregion Attributes.

        #region Constructors.

        /// <summary>
        /// The caller must pass at least one layout, because First throws on an empty sequence.
        /// OrderByDescending is stable, so layouts with equal LatestActivation keep their input
        /// order. For example, activations A=3, B=7, C=3 become B, A, C, and B is preselected.
        /// </summary>
        public PopupLoadLayoutViewModel(IReadOnlyList<Layout.DataModel.Layout> layouts)
        {
            Layouts         = new ObservableCollection<Layout.DataModel.Layout>(
                                    layouts.OrderByDescending(x => x.LatestActivation));
            SelectedLayout  = Layouts.First();
        }

        #endregion Constructors.

        #region MainProperties.

        public string Title { get { return TextResources.Load; } }
        public event PopupLoadLayoutClosingEventDelegate Closing;

        #endregion MainProperties.

        #region Closing.

        public Layout.DataModel.Layout SelectedLayout
        {
            get
            {
                return _selectedLayout;
            }
            set
            {
                // Set stores the value and raises PropertyChanged for SelectedLayout only when the
                // new value differs from the current one.
                Set(() => SelectedLayout, ref _selectedLayout, value);
            }
        }

        public ObservableCollection<Layout.DataModel.Layout> Layouts
        {
            get
            {
                return _layouts;
            }
            set
            {
                Set(() => Layouts, ref _layouts, value);
            }
        }

        public RelayCommand CommandCancelAndClose
        {
            get
            {
                return new RelayCommand(CommandCancelAndCloseExecute, CommandCancelAndCloseCanExecute);
            }
        }

        private bool CommandCancelAndCloseCanExecute()
        {
            return true;
        }

        private void CommandCancelAndCloseExecute()
        {
            // With no handler attached the null-conditional call raises nothing. Cancelled is
            // always paired with a null layout.
            Closing?.Invoke(EPopupResult.Cancelled, null);
        }

        public RelayCommand CommandConfirmAndClose
        {
            get
            {
                return new RelayCommand(CommandConfirmAndCloseExecute, CommandConfirmAndCloseCanExecute);
            }
        }

        private bool CommandConfirmAndCloseCanExecute()
        {
            // Confirm is enabled only while a layout is selected, whereas cancel is always
            // enabled.
            return SelectedLayout != null;
        }

        private void CommandConfirmAndCloseExecute()
        {
            Closing?.Invoke(EPopupResult.Confirmed, SelectedLayout);
        }

        #endregion Closing.
    }
}
