using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.FlightPlanning.ViewModel.Runway_Analysis;
using SelnoTix.FlightPlanningViewBaseClasses.Messages;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis
{
    /// <summary>
    /// The flight's runway analysis: one session per airport of the flight (departure take-off,
    /// destination and alternates landing) on the licensed provider; the preview shows the provider's
    /// report of the flight, else the analyses made here.
    /// </summary>
    public abstract class RunwayAnalysisViewModel : PdfPreviewViewModelBase
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RunwayAnalysisViewModel));
        private bool m_IsCalculating;
        private byte[] m_Report;

        protected RunwayAnalysisViewModel(CFlightDataController flightDataController) : base(flightDataController, "Runway Analysis")
        {
            Sessions = new List<RunwayAnalysisSessionViewModel>();
        }

        public event EventHandler RWACalculationStarted;
        public event EventHandler RWACalculationCompleted;

        public IList<RunwayAnalysisSessionViewModel> Sessions { get; private set; }

        public bool IsCalculating
        {
            get { return m_IsCalculating; }
            private set { Set(() => IsCalculating, ref m_IsCalculating, value); }
        }

        /// <summary>A session for each airport the flight has.</summary>
        public virtual void InitializeRunwayAnalysisViewModel()
        {
            var flightSpec = FlightDataController?.FlightSpec;
            if (flightSpec == null)
            {
                return;
            }
            Sessions = new[]
            {
                new { Type = RunwayAnalysisSessionType.Departure, Airport = flightSpec.DepartureAirport },
                new { Type = RunwayAnalysisSessionType.Destination, Airport = flightSpec.DestinationAirport },
                new { Type = RunwayAnalysisSessionType.Alt1, Airport = flightSpec.ALT1 },
                new { Type = RunwayAnalysisSessionType.Alt2, Airport = flightSpec.ALT2 },
                new { Type = RunwayAnalysisSessionType.DAlt, Airport = flightSpec.DALT },
            }.Where(s => s.Airport != null).Select(s => new RunwayAnalysisSessionViewModel(FlightDataController, s.Type, s.Airport)).ToList();
            RaisePropertyChanged(() => Sessions);
        }

        /// <summary>
        /// After a change of the flight: when its airports are no longer those of the sessions, the
        /// old sessions are cleaned up and a session is made for each airport the flight has now.
        /// </summary>
        public virtual void Update(EFlightSpecification flightSpec)
        {
            var airports = new[] { flightSpec.DepartureAirport, flightSpec.DestinationAirport, flightSpec.ALT1, flightSpec.ALT2, flightSpec.DALT }
                .Where(a => a != null).Select(a => a.Identifier);
            if (airports.SequenceEqual(Sessions.Select(s => s.Airport.Identifier)))
            {
                return;
            }
            foreach (var session in Sessions)
            {
                session.Cleanup();
            }
            InitializeRunwayAnalysisViewModel();
        }

        protected RunwayAnalysisSessionViewModel DepartureSession => Sessions.FirstOrDefault(s => s.SessionType == RunwayAnalysisSessionType.Departure);

        /// <summary>The provider knows the aircraft (and the account is licensed).</summary>
        protected bool IsAircraftSupported => Sessions.Any(s => s.DataController.AircraftIsSupported);

        public virtual bool CanExecuteRWASinglePoint => !IsCalculating && IsAircraftSupported;

        /// <summary>
        /// Analyses every supported airport of the flight on the provider in the background and shows
        /// the analyses in the preview.
        /// </summary>
        public virtual void DoSinglePointRunwayAnalysis()
        {
            RunInBackground(() =>
            {
                m_Report = null;
                foreach (var session in Sessions)
                {
                    if (session.Load())
                    {
                        session.RequestAnalysis();
                    }
                }
            });
        }

        /// <summary>Shows the provider's report of the flight for the departure (take-off) in the preview.</summary>
        protected void FetchTakeoffReport()
        {
            var session = DepartureSession;
            var flightSpec = FlightDataController?.FlightSpec;
            if (session == null || flightSpec == null)
            {
                return;
            }
            RunInBackground(() => m_Report = session.DataController.FetchReport(FlightDataController.User, flightSpec.Gufi, RunwayAnalysisReportType.TakeoffASR));
        }

        /// <summary>Asks the flight view to open the provider's web analysis; a completed one brings its report.</summary>
        protected void OpenRunwayAnalysisWeb()
        {
            Messenger.Default.Send(new NotificationMessageAction<OpenRunwayAnalysisWebMessage>(this, "", message =>
            {
                if (message.Result == MessageResult.Save)
                {
                    FetchTakeoffReport();
                }
            }));
        }

        private void RunInBackground(Action work)
        {
            IsCalculating = true;
            RWACalculationStarted?.Invoke(this, EventArgs.Empty);
            Task.Run(() =>
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    s_Log.CriticalError("Runway analysis failed", ex);
                }
                finally
                {
                    var controller = FlightDataController;
                    if (controller != null)
                    {
                        // A report or an analysis of the flight is there to be shown and uploaded.
                        controller.IsReadyForRWAReport = m_Report != null || Sessions.Any(s => s.Result != null);
                    }
                    IsCalculating = false;
                    RWACalculationCompleted?.Invoke(this, EventArgs.Empty);
                    RefreshPdf();
                }
            });
        }

        protected override byte[] CreatePdf(EFlightSpecification flightSpec)
        {
            if (m_Report != null && m_Report.Length > 0)
            {
                return m_Report;
            }
            var text = new StringBuilder();
            foreach (var result in Sessions.Select(s => s.Result).Where(r => r != null))
            {
                text.AppendLine(result.AirportIdentifier);
                if (result.TakeoffAnalysis != null) text.AppendLine("Take-off:").AppendLine(result.TakeoffAnalysis);
                if (result.LandingAnalysis != null) text.AppendLine("Landing:").AppendLine(result.LandingAnalysis);
                text.AppendLine();
            }
            return CreateTextPdf("Runway analysis " + flightSpec.DepartureAirport?.Identifier + " - " + flightSpec.DestinationAirport?.Identifier, text.ToString());
        }

        public override void OnClose()
        {
            foreach (var session in Sessions)
            {
                session.Cleanup();
            }
            base.OnClose();
        }
    }

    /// <summary>Runway analysis with APG: single point analysis on the provider, or on its web page when the crew briefing service allows it.</summary>
    public class APGRunwayAnalysisViewModel : RunwayAnalysisViewModel
    {
        public APGRunwayAnalysisViewModel(CFlightDataController flightDataController, bool isWebEnabled) : base(flightDataController)
        {
            IsWebEnabled = isWebEnabled;
        }

        public bool IsWebEnabled { get; }

        public override void DoSinglePointRunwayAnalysis()
        {
            if (IsWebEnabled)
            {
                OpenRunwayAnalysisWeb();
                return;
            }
            base.DoSinglePointRunwayAnalysis();
        }
    }

    /// <summary>Runway analysis with AeroData: single point analysis, the advanced analysis on its web page and the take-off report (TLR).</summary>
    public class AeroDataRunwayAnalysisViewModel : RunwayAnalysisViewModel
    {
        public AeroDataRunwayAnalysisViewModel(CFlightDataController flightDataController) : base(flightDataController)
        {
        }

        public bool CanExecuteTLRReport => !IsCalculating && DepartureSession != null && IsAircraftSupported;

        public bool CanExecuteAdvancedAnalysis => !IsCalculating && IsAircraftSupported;

        public void CreateTLReport() => FetchTakeoffReport();

        public void DoAdvancedRWAnalysis() => OpenRunwayAnalysisWeb();
    }

    /// <summary>No runway analysis module is licensed: nothing to analyse.</summary>
    public class NoRunwayAnalysisViewModel : RunwayAnalysisViewModel
    {
        public NoRunwayAnalysisViewModel(CFlightDataController flightDataController) : base(flightDataController)
        {
        }

        public override void InitializeRunwayAnalysisViewModel()
        {
        }

        public override bool CanExecuteRWASinglePoint => false;

        public override void DoSinglePointRunwayAnalysis()
        {
        }
    }
}
