using System;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASEnrouteTerrainAnalysis;
using SelnoTix.FlightPlanning.View;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The en-route terrain (drift-down) analysis of the flight: its result comes with the flight
    /// calculation (the report the FLT file carries as DRIFTDOWN) and is shown in the drift-down
    /// view; the advanced view needs the AeroData drift-down licence.
    /// </summary>
    public class DriftdownViewModel : ASViewModelBase
    {
        private readonly CFlightDataController m_FlightDataController;
        private bool m_IsCalculating;
        private bool m_ShowAdvanced;

        public DriftdownViewModel(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController ?? throw new ArgumentNullException(nameof(flightDataController));
        }

        public bool IsCalculating
        {
            get { return m_IsCalculating; }
            private set { Set(() => IsCalculating, ref m_IsCalculating, value); }
        }

        public EnrouteTerrainAnalysisResult Result => m_FlightDataController.FlightSpec?.EnrouteTerrainAnalysisReport;

        /// <summary>A passed or manually added analysis counts as success.</summary>
        public bool IsCalculatedWithSuccees =>
            Result != null && (Result.State == EnrouteTerrainAnalysisResultStateTypes.Passed || Result.State == EnrouteTerrainAnalysisResultStateTypes.ManuallyAdded);

        public string Header => Result?.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Header);

        public string Conclusion => Result?.GetMessage(EnrouteTerrainAnalysisResultMessageTypes.Conclusion);

        /// <summary>The full report and error text; only the advanced view shows them.</summary>
        public string Report => m_ShowAdvanced ? Result?.Report + Environment.NewLine + Result?.Error : null;

        /// <summary>Waits for the running flight calculation, which makes the analysis, then shows its outcome.</summary>
        public async Task ShowDefaultDriftdown()
        {
            IsCalculating = true;
            try
            {
                await Task.Run(async () =>
                {
                    while (m_FlightDataController.IsAwaitingFlightCalculation)
                    {
                        await Task.Delay(200).ConfigureAwait(false);
                    }
                }).ConfigureAwait(false);
            }
            finally
            {
                IsCalculating = false;
            }
            m_ShowAdvanced = false;
            ShowView();
        }

        public void ShowAdvancedDriftdown()
        {
            if (!m_FlightDataController.IsAeroDataDriftdownLicenseEnabled())
            {
                return;
            }
            m_ShowAdvanced = true;
            ShowView();
        }

        private void ShowView()
        {
            RaisePropertyChanged(() => Result);
            RaisePropertyChanged(() => IsCalculatedWithSuccees);
            RaisePropertyChanged(() => Report);
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (Application.Current == null)
                {
                    return;
                }
                new Window
                {
                    Title = "Enroute Terrain Analysis",
                    Content = new DriftdownView { DataContext = this },
                    Width = 600,
                    Height = 400,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                }.ShowDialog();
            });
        }
    }
}
