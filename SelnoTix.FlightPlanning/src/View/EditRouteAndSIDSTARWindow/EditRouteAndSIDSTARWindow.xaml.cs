/*
 * Keeps the Apply button of the route and SID/STAR editor enabled only while the save command can
 * execute, and checks this again whenever the nested edit-route view model raises PropertyChanged.
 * When the Information text becomes non-empty, a five-second timer restarts, and its tick or a
 * click on the information element clears the text. Apply asks for a Yes/No answer when the
 * current route will be cloned, then saves and closes. Cancel runs the view model's cancel
 * command.
 */
using SelnoTix.FlightPlanning.ViewModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using WpfMessageBox = SelnoTix.UIUtilities.ASMessageBox.WpfMessageBox;

namespace SelnoTix.FlightPlanning.View.EditRouteAndSIDSTARWindow
{
    public partial class EditRouteAndSIDSTARWindow : SelnoTix.UIUtilities.ASChildWindowBase.ASChildWindowBase
    {
        /// <summary>
        /// The Information handler and the hide routine share this timer.
        /// </summary>
        private readonly DispatcherTimer timer;

        public EditRouteAndSIDSTARWindow(EditRouteAndSIDSTARWindowViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            viewModel.EditRouteViewModel.PropertyChanged += EditRouteViewModel_PropertyChanged;
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            // Sets the initial enabled state, because no property change has fired yet.
            this.UpdateApplyButton();

            timer = new DispatcherTimer(
                TimeSpan.FromSeconds(5),
                DispatcherPriority.Normal,
                OnTimerTick,
                Dispatcher.CurrentDispatcher);
            // This DispatcherTimer constructor starts the timer, so the timer is stopped here
            // until a message arrives.
            timer.Stop();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var vm = this.DataContext as EditRouteAndSIDSTARWindowViewModel;
            if (e.PropertyName == nameof(EditRouteAndSIDSTARWindowViewModel.Information))
            {
                this.HideInformationBoxAfterInterval(vm);
            }
        }

        private void HideInformationBoxAfterInterval(EditRouteAndSIDSTARWindowViewModel vm)
        {
            // Empty text, such as the value that HideInformationBox writes, returns here and does
            // not restart the timer.
            if (string.IsNullOrEmpty(vm.Information))
            {
                return;
            }

            // Stopping and then starting resets the interval. A message that arrives 3 s after
            // another is therefore shown for a full 5 s from its own arrival.
            timer.Stop();
            timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            HideInformationBox();
        }

        private void InformationButton_Click(object sender, MouseButtonEventArgs e)
        {
            HideInformationBox();
        }

        private void HideInformationBox()
        {
            this.timer.Stop();
            (this.DataContext as EditRouteAndSIDSTARWindowViewModel).Information = "";
        }

        private void EditRouteViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.UpdateApplyButton();
        }

        private void UpdateApplyButton()
        {
            // When the view model or its command is missing, the result is false and Apply stays
            // disabled.
            ApplyButton.IsEnabled = (this.DataContext as EditRouteAndSIDSTARWindowViewModel)
                ?.SaveRouteSIDAndSTARCommand
                ?.CanExecute(null) ?? false;
        }

        public void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as EditRouteAndSIDSTARWindowViewModel;
            if (viewModel == null)
                return;

            if (viewModel.CurrentRouteWillBeCloned())
            {
                var clonedRouteWarningResult = WpfMessageBox.Show(
                    $"The changes to the ATC route will result in a new custom route being created.\n\nDo you wish to continue?",
                    "Company route changed",
                    MessageBoxButton.YesNo);

                // Any answer other than Yes returns without saving and leaves the window open.
                if (clonedRouteWarningResult != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            viewModel.SaveRouteSIDAndSTARCommand.Execute(null);

            this.Close();
        }

        protected override void CancelClick()
        {
            // Overrides the base cancel handling so that edits are discarded through the view
            // model's command.
            var vm = (this.DataContext as EditRouteAndSIDSTARWindowViewModel);
            if (vm != null)
                vm.CancelEditCommand.Execute(null);
        }
    }
}
