using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SelnoTix.Controller.FlightDataController.Exceptions;
using SelnoTix.Controller.FlightDataController.TelrerexUpload;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>The Guid of one route comparison run of the controller.</summary>
    public class RouteCompareEventArgs : EventArgs
    {
        public RouteCompareEventArgs(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; }
    }

    /// <summary>
    /// Dispatch of the calculated flight (PDF flight log, crew briefing, TELREREX filing, load
    /// sheet, RAIM prediction), the checks before it, and the flight's lookups and map items.
    /// </summary>
    public partial class CFlightDataController : IDisposable
    {
        public event EventHandler<RouteCompareEventArgs> RouteCompareInProgress;
        public event EventHandler<RouteCompareEventArgs> RouteCompareCompleted;
        public event EventHandler TemporaryMapItemsCollectionChanged;
        public event EventHandler ShowRouteOnMapChanged;

        #region Dispatch

        /// <summary>
        /// Makes the PDF flight log, uploads the flight to crew briefing and files it with
        /// TELREREX as asked; a failed upload or filing ends in an ASFlightException with the
        /// service's message. The printed log is announced to the observers; openPDF opens it.
        /// </summary>
        public void DispatchFlight(bool printFlightLog, bool uploadToBraraFen, bool uploadToTELREREX, bool openPDF)
        {
            EFlightLog flightLog = FlightLog ?? throw new ASFlightException("The flight has no calculated flight log to dispatch", SeverityLevel.Error, null);
            if (printFlightLog || openPDF || string.IsNullOrEmpty(PDFFlightLogPath))
            {
                StartPDFGeneration();
            }
            if (uploadToBraraFen)
            {
                var uploader = new PPS8CBFlightlogUploader { CurrentUser = User, IsFMSUploadEnabled = FlightSpec.Aircraft?.FMS != null && FlightSpec.ShouldUploadFMS };
                CBUploadFlightlogResult result = uploader.UploadFlightlog(flightLog);
                if (result.Result != CBUploadResult.Success)
                {
                    throw new ASFlightException("Failed to upload flight to BraraFen.\r\n" + result.ResultMessage + "\r\n" + result.ErrorDescription, SeverityLevel.Error, null);
                }
                FlightSpec.BraraFenId = result.FlightlogIdInt;
                FlightSpec.WasUploadedToBrarafen = true;
            }
            if (uploadToTELREREX)
            {
                var telrerex = new CTelrerexUploadController(new TELREREXUploader()) { CurrentUser = User };
                AFTNAddressesCollection addresses = FlightSpec.UserSpecifiedAFTNAdresses != null && FlightSpec.UserSpecifiedAFTNAdresses.Count > 0
                    ? FlightSpec.UserSpecifiedAFTNAdresses : flightLog.AFTNAddresses;
                TELREREXUploadFlightResult result = telrerex.UploadToTelrerex(flightLog, addresses);
                if (result.Result != CBUploadResult.Success)
                {
                    throw new ASFlightException("An error occurred during upload to TELREREX.\r\n" + result.ResultMessage, SeverityLevel.Error, null);
                }
            }
            if (printFlightLog)
            {
                NotifyObservers(FlightLogReadyForPrint, EventArgs.Empty);
            }
            if (openPDF && File.Exists(PDFFlightLogPath))
            {
                Process.Start(PDFFlightLogPath);
            }
        }

        /// <summary>
        /// Writes the PDF flight log of the flight log's main log (with the flight's signature)
        /// into the user's temp folder; a failure is handed to the registered handlers and
        /// announced as PDFGenerationFailed.
        /// </summary>
        public void StartPDFGeneration()
        {
            try
            {
                string mainLog = FlightLog?.MainLogContent?.MainlogFileContent;
                if (string.IsNullOrEmpty(mainLog))
                {
                    throw new InvalidOperationException("The flight log holds no main log");
                }
                string folder = Path.Combine(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetUserTempDir().Path, "PDF", FlightSpec.Gufi.ToString("N"));
                using (var pdf = new SELNOTIX.AS_PPSToPdf(mainLog, FlightSpec.SignatureAsBase64 ?? string.Empty, string.Empty, folder, false))
                {
                    PDFFlightLogPath = pdf.CreatePdfFile(folder + Path.DirectorySeparatorChar);
                }
            }
            catch (Exception ex)
            {
                m_log.Warning("The PDF flight log could not be made", ex);
                NotifyObservers(PDFGenerationFailed, EventArgs.Empty);
                if (!notifyException(new ASFlightDataControllerPDFFlightLogException("The PDF flight log could not be made: " + ex.Message, ex)))
                {
                    throw;
                }
            }
        }

        /// <summary>The file the dispatcher's signature is read from (the user's temp folder).</summary>
        public string SignatureFileName => Path.Combine(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetUserTempDir().Path, "signature.png");

        /// <summary>Adds the flight log's AFTN addresses that the user's list lacks.</summary>
        public void MergeAFTNAddresses(EFlightLog flightLog)
        {
            if (flightLog?.AFTNAddresses == null)
            {
                return;
            }
            if (FlightSpec.UserSpecifiedAFTNAdresses == null)
            {
                FlightSpec.UserSpecifiedAFTNAdresses = new AFTNAddressesCollection();
            }
            foreach (EAFTNAddress address in flightLog.AFTNAddresses.Where(a => !FlightSpec.UserSpecifiedAFTNAdresses.Contains(a)).ToList())
            {
                FlightSpec.UserSpecifiedAFTNAdresses.Add(address);
            }
        }

        /// <summary>Item 18 of the flight holds no entry the flight plan validation refuses.</summary>
        public bool IsFlightATCItem18NMValid() => FlightSpec?.ATCOtherInfoItem18 == null || FlightSpec.ATCOtherInfoItem18.IsValid();

        /// <summary>
        /// An IFR flight departing or arriving in the network manager's zone (ICAO regions E and
        /// L) is validated by it before filing.
        /// </summary>
        public bool IsFlightSubjectToNMValidation(EFlightLog flightLog)
        {
            EFlightSpecification spec = flightLog?.Parrent as EFlightSpecification ?? FlightSpec;
            if (spec == null || spec.FlightRules?.ShortName == "V")
            {
                return false;
            }
            return new[] { spec.DepartureAirport, spec.DestinationAirport }.Any(a => a?.ICAO != null && a.ICAO.Length == 4 && "EL".IndexOf(char.ToUpperInvariant(a.ICAO[0])) >= 0);
        }

        /// <summary>The take-off mass is within the runway analysis limit (none set: allowed).</summary>
        public bool RWAUploadToCBAllowed => isWithin(AircraftTakeOffMass, FlightSpec?.TakeOffMassLimitRunwayAnalysis);

        /// <summary>The take-off mass is within the en-route terrain analysis limit (none set: allowed).</summary>
        public bool EnrouteTerrainAnalysisUploadToCBAllowed => isWithin(AircraftTakeOffMass, FlightSpec?.TakeOffMassLimitEnrouteTerrainAnalysis);

        /// <summary>
        /// False when the standard atmosphere temperature at a cruise level of the flight log
        /// lies below the aircraft type's lowest outside air temperature (no limit: 0).
        /// </summary>
        public bool IsFlightRouteOATValid
        {
            get
            {
                short limit = FlightSpec?.AircraftType?.LimitOAT ?? 0;
                if (limit == 0 || FlightLog?.NavEvents == null)
                {
                    return true;
                }
                return FlightLog.NavEvents.All(e => isaTemperature(e.FlightLevel) >= limit);
            }
        }

        private static double isaTemperature(int flightLevel) => Math.Max(15.0 - 1.98 * flightLevel / 10.0, -56.5);

        #endregion

        #region Load sheet and RAIM

        /// <summary>True once a load sheet of the flight has been written.</summary>
        public bool LoadSheetCreated => !string.IsNullOrEmpty(LoadSheetFilePath) && File.Exists(LoadSheetFilePath);

        public void OpenLoadSheet()
        {
            if (LoadSheetCreated)
            {
                Process.Start(LoadSheetFilePath);
            }
        }

        public void UploadLoadSheetToBraraFen() => uploadDocument(LoadSheetFilePath, "Loadsheet");

        public void UploadRaimPredictionToBraraFen(string raimPredictionPath) => uploadDocument(raimPredictionPath, "RAIM");

        /// <summary>Uploads a document of the flight to its crew briefing flight log.</summary>
        private void uploadDocument(string path, string documentType)
        {
            if (!File.Exists(path))
            {
                throw new ASFlightException($"No {documentType} document to upload ({path})", SeverityLevel.Error, null);
            }
            if (!SelnoTix.ASDocumentUpload.Mediator.MPPSDocumentUploadManager.UploadDocument(FlightSpec, path, documentType))
            {
                throw new ASFlightException($"The {documentType} document could not be uploaded to BraraFen", SeverityLevel.Error, null);
            }
        }

        #endregion

        #region Lookups

        /// <summary>The user's aircraft.</summary>
        public IEnumerable<Domain.Aircraft.EAircraft> AircraftList =>
            ASConfiguration.EApplication.UserInstance(User).AircraftManager.GetAircraftRepository(false).GetAllAircrafts().OfType<Domain.Aircraft.EAircraft>();

        /// <summary>The SID/STAR availability rules of the user's CSV that apply to the flight.</summary>
        public IEnumerable<IESIDSTARAvailability> GetSIDSTARAvailability(EFlightSpecification flightSpec) =>
            ASConfiguration.EApplication.UserInstance(User).SIDSTARAvailabilityManager.GetSIDSTARAvailability(flightSpec) ?? Enumerable.Empty<IESIDSTARAvailability>();

        /// <summary>The standard alternates of the flight's destination.</summary>
        public IEnumerable<IAirport> GetStandardAlternateList() =>
            (FlightSpec?.StandardAlternateAirportList ?? Enumerable.Empty<IEStandardAlternateAirport>()).Select(a => a.AlternateAirport).Where(a => a != null).ToList();

        private static readonly Dictionary<string, List<IAirport>> s_RecentDepartures = new Dictionary<string, List<IAirport>>();
        private static readonly Dictionary<string, List<IAirport>> s_RecentDestinations = new Dictionary<string, List<IAirport>>();

        /// <summary>The departure (destination) airports of the user's recent flights, newest first.</summary>
        public IEnumerable<IAirport> GetResentDepartureAirports() => recent(s_RecentDepartures, DepartureAirport);

        public IEnumerable<IAirport> GetResentDestinationAirports() => recent(s_RecentDestinations, DestinationAirport);

        private IEnumerable<IAirport> recent(Dictionary<string, List<IAirport>> store, IAirport current)
        {
            lock (store)
            {
                string key = User?.UserNameString ?? string.Empty;
                if (!store.TryGetValue(key, out List<IAirport> airports))
                {
                    store[key] = airports = new List<IAirport>();
                }
                if (current != null)
                {
                    airports.RemoveAll(a => a.Identifier == current.Identifier);
                    airports.Insert(0, current);
                    if (airports.Count > 10)
                    {
                        airports.RemoveAt(10);
                    }
                }
                return airports.ToList();
            }
        }

        /// <summary>The forecast grid winds installed reach the given time.</summary>
        public bool AreForecastedWindsAvailable(DateTime time) => SelnoTix.Legacy.ControlPanelShared.GetLatestGridWindDate() >= time;

        /// <summary>Until when the installed grid winds are valid, as the control panel shows it.</summary>
        public string GetForecastedWindsAvailability() => SelnoTix.Legacy.ControlPanelShared.GetGridWindsStatusText();

        /// <summary>The ATC remarks (item 18) of the flight combined from the user's remark rules.</summary>
        public Selnotix.Domain.Item18.Item18Container GetCombinedATCRemarks(EFlightSpecification flightSpec) =>
            Domain.ASFlight.Mediator.MATCRemarksManager.CreateManagerInstance(ASConfiguration.EApplication.UserInstance(User)).CreateCombinedATCRemarks(flightSpec);

        /// <summary>The additional SID and STAR distances of the flight's airports from the user's airport information.</summary>
        public void UpdateAdditionalSidStarDistances() => MAdditionalAirportInformationManager.CreateManagerInstance(User).Recalculate(FlightSpec);

        /// <summary>The description the single engine operations calculation gave its result, empty when there is none.</summary>
        public string GetSingleEngineOpsCalculationLog() => FlightSpec?.DestinationSingleEngineOpsData?.Description ?? string.Empty;

        #endregion

        #region Calculations

        /// <summary>Calculates the flight again now, whatever changed last.</summary>
        public void ForceRecalculation()
        {
            if (FlightSpec != null && FlightSpec.IsValid)
            {
                State = m_StateFactory.GetNextState();
                ApplyDefaultValues();
            }
        }

        /// <summary>No calculation is started any more: the controller goes idle.</summary>
        public void StopAllCalculations()
        {
            State = m_StateFactory.GetIdleState();
            IsAwaitingGridMoraCalculation = false;
            IsAwaitingPDPPointCalculation = false;
        }

        public void Dispose()
        {
            StopAllCalculations();
            DeattachFlightSpecChanged();
        }

        /// <summary>
        /// Compares the routes on the engine on a worker thread; RouteCompareInProgress and
        /// RouteCompareCompleted carry the run's Guid, a failure goes to the registered handlers.
        /// </summary>
        public void CompareRoutesAsync(IEnumerable<EFlightRoute> routes, bool isDestinationRoute)
        {
            List<EFlightRoute> list = routes?.ToList() ?? new List<EFlightRoute>();
            EFlightSpecification flightSpec = FlightSpec;
            Guid guid = Guid.NewGuid();
            RouteCompareInProgress?.Invoke(this, new RouteCompareEventArgs(guid));
            System.Threading.Tasks.Task.Run(() =>
            {
                bool started = false;
                try
                {
                    using (IFlightCalculator calculator = MFlightCalculatorFactory.Instance.CreateCalculator(FlightCalculatorType.DefaultFlightCalculator, flightSpec))
                    {
                        started = calculator.CompareRoutes(flightSpec, list, ex => notifyException(ex),
                            isDestinationRoute ? EFlightCalculationType.RouteCompareAdvanced : EFlightCalculationType.RouteCompareSimple,
                            g => RouteCompareCompleted?.Invoke(this, new RouteCompareEventArgs(g)), guid);
                    }
                }
                catch (Exception ex)
                {
                    m_log.Warning("Route comparison failed", ex);
                    notifyException(ex);
                }
                if (!started)
                {
                    RouteCompareCompleted?.Invoke(this, new RouteCompareEventArgs(guid));
                }
            });
        }

        #endregion

        #region Map items

        /// <summary>Route points shown on the map for the moment (e.g. the reclearance decision point).</summary>
        public List<IERoutePoint> TemporaryMapItems { get; } = new List<IERoutePoint>();

        /// <summary>The routes drawn on the map besides the selected ones.</summary>
        public List<EFlightRoute> MapVisualisationRoutes { get; } = new List<EFlightRoute>();

        public void AddTemporaryItem(IERoutePoint routePoint, bool clearExisting = true)
        {
            if (clearExisting)
            {
                TemporaryMapItems.Clear();
            }
            if (routePoint != null)
            {
                TemporaryMapItems.Add(routePoint);
            }
            TemporaryMapItemsCollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ClearTemporaryMapItems()
        {
            TemporaryMapItems.Clear();
            TemporaryMapItemsCollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void AddRouteToMapVisualisationRoutes(EFlightRoute route)
        {
            if (!MapVisualisationRoutes.Contains(route))
            {
                MapVisualisationRoutes.Add(route);
                ShowRouteOnMapChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RemoveRouteFromMapVisualisationRoutes(EFlightRoute route)
        {
            if (MapVisualisationRoutes.Remove(route))
            {
                ShowRouteOnMapChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The warning shown with the PDP planning (e.g. after the destination route changed).</summary>
        public string PDPWarning { get; private set; }

        public void SetPDPWarning(string warning)
        {
            PDPWarning = warning;
            OnPropertyChanged(nameof(PDPWarning));
        }

        #endregion
    }
}
