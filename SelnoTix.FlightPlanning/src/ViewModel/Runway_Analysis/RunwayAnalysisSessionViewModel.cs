using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRWAnalysis.Entity;
using SelnoTix.Domain.ASRWAnalysis.Entity.Aircraft_Extension;
using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.FlightPlanning.ViewModel.Runway_Analysis
{
    /// <summary>
    /// The runway analysis of one airport of the flight (departure: take-off, the others: landing):
    /// its runways, the aircraft's analysis options and flaps settings as the provider holds them, the
    /// airport's current conditions, and the last analysis.
    /// </summary>
    public class RunwayAnalysisSessionViewModel : ViewModelBase
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RunwayAnalysisSessionViewModel));
        private readonly CFlightDataController r_FlightDataController;
        private ERunwayAnalysisResult m_Result;

        public RunwayAnalysisSessionViewModel(CFlightDataController flightDataController, RunwayAnalysisSessionType sessionType, IAirport airport)
        {
            r_FlightDataController = flightDataController;
            SessionType = sessionType;
            Airport = airport;
            Phase = sessionType == RunwayAnalysisSessionType.Departure ? RunwayAnalysisFlightPhase.Takeoff : RunwayAnalysisFlightPhase.Landing;
            DataController = new CRunwayAnalysisDataController(flightDataController, Phase, airport?.Identifier) { Airport = airport };
            AircraftOptions = new ObservableCollection<ACOptionViewItems>();
            Flaps = new ObservableCollection<FlapsViewItems>();
        }

        public RunwayAnalysisSessionType SessionType { get; }
        public RunwayAnalysisFlightPhase Phase { get; }
        public IAirport Airport { get; }
        public CRunwayAnalysisDataController DataController { get; }
        public ObservableCollection<ACOptionViewItems> AircraftOptions { get; }
        public ObservableCollection<FlapsViewItems> Flaps { get; }
        public IList<IEAnalysisEnabledRunway> Runways => DataController.Runways;

        /// <summary>The aircraft and the airport are known to the provider and the account is licensed.</summary>
        public bool IsSupported => Airport != null && DataController.AircraftIsSupported && DataController.AirportIsSupported;

        public ERunwayAnalysisResult Result
        {
            get { return m_Result; }
            private set { Set(() => Result, ref m_Result, value); }
        }

        /// <summary>
        /// Loads the airport's runways and current conditions and the aircraft's options (pre-selected as
        /// the provider's defaults) and flaps settings of this phase; false when the airport or the
        /// aircraft is not supported.
        /// </summary>
        public bool Load()
        {
            if (Airport == null || !DataController.AircraftIsSupported || !DataController.PreloadAirportData(Airport))
            {
                return false;
            }
            var conditions = DataController.LoadConditions(Airport) as EAirportMetCondition;
            if (conditions != null)
            {
                DataController.Temperature = conditions.Temperature;
                DataController.Pressure = conditions.Pressure;
                DataController.WindString = conditions.WindString;
            }
            AircraftOptions.Clear();
            if (DataController.PreloadAircraftData())
            {
                var options = Phase == RunwayAnalysisFlightPhase.Takeoff ? DataController.TakeoffAircraftContaminationOptions : DataController.LandingAircraftContaminationOptions;
                foreach (var option in options.Item2.Values)
                {
                    AircraftOptions.Add(new ACOptionViewItems(this, option, option.IsDefault));
                }
            }
            Flaps.Clear();
            if (EAircraftFlapsExtension.TryGetFlapsConfigurations(r_FlightDataController.Aircraft, DataController.User, out List<EAircraftFlapsConfiguration> flaps))
            {
                foreach (var setting in flaps.Where(f => f.FlightPhase == Phase))
                {
                    Flaps.Add(new FlapsViewItems(this) { OriginalItem = setting, FlapSetting = setting.Setting, IsSelected = setting.IsDefault });
                }
            }
            RaisePropertyChanged(() => Runways);
            RaisePropertyChanged(() => IsSupported);
            return true;
        }

        /// <summary>
        /// Asks the provider for the analysis of every runway with the selected flaps setting (the
        /// provider's default when none is selected) and the selected options.
        /// </summary>
        public ERunwayAnalysisResult RequestAnalysis()
        {
            try
            {
                IEAircraftFlapsConfiguration flaps = Flaps.FirstOrDefault(f => f.IsSelected)?.OriginalItem;
                var selections = (Runways ?? new List<IEAnalysisEnabledRunway>()).OfType<IERunway>()
                    .Select(r => new KeyValuePair<IERunway, IEAircraftFlapsConfiguration>(r, flaps)).ToList();
                int[] options = AircraftOptions.Where(o => o.IsSelected).Select(o => o.ID).ToArray();
                DataController.IsCalculating = true;
                Result = DataController.RequestRunwayAnalysis(r_FlightDataController.Aircraft, options, selections) as ERunwayAnalysisResult;
            }
            catch (Exception ex)
            {
                s_Log.CriticalError("Runway analysis of " + Airport?.Identifier + " failed", ex);
                Result = null;
            }
            return Result;
        }

        public override void Cleanup()
        {
            DataController.CleanUp();
            base.Cleanup();
        }
    }
}
