/*
 * Keeps a timestamped log of the flight's calculation events for a preview pane. The constructor
 * subscribes to the controller's start, end and error events, and each handler passes a fixed text
 * to AddMessage. AddMessage stamps the text, appends it on the UI thread and flags the preview as
 * having new data. OnClose removes the three handlers so the controller no longer references this
 * view model.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.FlightPlanning.View;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.Preview_Control;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>The message log of the flight: its calculations' starts, ends and errors, with their times.</summary>
    public class FlightMessageLogViewModel : ASViewModelBase, IPreviewEnabledViewModel
    {
        private CFlightDataController m_FlightDataController;
        private ASPreviewItem m_PreviewItem;

        public FlightMessageLogViewModel(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController ?? throw new ArgumentNullException(nameof(flightDataController));
            m_FlightDataController.CalculationStarted += OnCalculationStarted;
            m_FlightDataController.CalculationEnded += OnCalculationEnded;
            m_FlightDataController.CalculationError += OnCalculationError;
        }

        public ObservableCollection<string> Messages { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Created once, on first access. RefreshContent only re-raises PropertyChanged for
        /// Messages, because the collection itself already notifies on each add.
        /// </summary>
        public ASPreviewItem PreviewItem => m_PreviewItem ?? (m_PreviewItem = new ASPreviewItem
        {
            Header = "Messages",
            RefreshContent = () => RaisePropertyChanged(() => Messages),
            GenerateUIElement = () => new FlightMessageLogView { DataContext = this }
        });

        private void OnCalculationStarted(object sender, EventArgs e) => AddMessage("Calculation started");

        private void OnCalculationEnded(object sender, EventArgs e) => AddMessage("Calculation ended");

        private void OnCalculationError(object sender, EventArgs e) => AddMessage("Calculation failed");

        public void AddMessage(string message)
        {
            // The stamp is UTC time taken when AddMessage is called, not when the dispatcher runs
            // the add. For example, 14:05:09 UTC gives "14:05:09Z Calculation started".
            string line = DateTime.UtcNow.ToString("HH:mm:ss") + "Z " + message;
            // Messages is bound to the UI, so the add must run on the dispatcher thread. This runs
            // inline when already on it and queues otherwise, so events raised from a calculation
            // thread are appended asynchronously.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                Messages.Add(line);
                // This also creates the preview item if nothing has asked for it yet.
                PreviewItem.SignalNewDataAvailable();
            });
        }

        public override void OnClose()
        {
            // The guard makes a second OnClose do nothing beyond base.OnClose.
            if (m_FlightDataController != null)
            {
                m_FlightDataController.CalculationStarted -= OnCalculationStarted;
                m_FlightDataController.CalculationEnded -= OnCalculationEnded;
                m_FlightDataController.CalculationError -= OnCalculationError;
                m_FlightDataController = null;
            }
            base.OnClose();
        }
    }
}
