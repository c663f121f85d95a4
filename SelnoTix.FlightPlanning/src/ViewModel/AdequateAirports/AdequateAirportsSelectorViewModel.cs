/*
 * Backs a window where the user picks adequate airports for the current flight and views their
 * weather and NOTAMs. Opening the window builds the list from the controller's flight
 * specification, filtered by minimum runway length and ordered by distance from departure and
 * destination. Selected entries are queued into a weather fetcher and a NOTAM fetcher. The
 * fetchers report batches through events; the results are cached by airport identifier, and the
 * display lists are rebuilt on the UI dispatcher from those caches for the selected airports only.
 * Applying writes the selected airports, and the driftdown airports when licensed, back to the
 * flight specification.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using AirportWXFetcher = SelnoTix.FlightPlanning.ViewModel.EtopsAirportWXFetcher;
using AirportWXFetcherItem = SelnoTix.FlightPlanning.ViewModel.EtopsAirportWXFetcherItem;
using AirportNOTAMFetcher = SelnoTix.FlightPlanning.ViewModel.EtopsAirportNOTAMFetcher;
using AirportNOTAMFetcherItem = SelnoTix.FlightPlanning.ViewModel.EtopsAirportNOTAMFetcherItem;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASUnits.Length;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.FlightPlanning.ViewModel.AdequateAirports
{
    public class AdequateAirportsSelectorViewModel : ASViewModelBase
    {
        #region Member Variables
        /// <summary>
        /// Raised last by CloseAdequateAirportSelector, after both fetchers have been told to
        /// cancel.
        /// </summary>
        public event EventHandler CloseAdequateAirportSelectorExecuted;

        private ASInterfaces.UserInterfaces.IUser m_User;

        private ObservableCollection<AdequateAirportDefinition> m_AdequateAirportList;
        /// <summary>
        /// Identifiers of the entries in m_AdequateAirportList, kept in step with it.
        /// AddAdequateAirport checks this list to skip a second entry with the same identifier, so
        /// the two must be cleared together.
        /// </summary>
        private List<string> m_AdequateAirportKeyList;

        private bool m_ShowAdequateAirportSelectorWindow;

        private string m_AirportId;

        private string m_SelectedAirportsWxText;
        private string m_SelectedAirportsNotamText;

        private List<AirportNOTAMFetcherItem> m_SelectedAirportsNotams;
        private List<AirportNOTAM> _selectedFlattenedDisplayNotams;
        /// <summary>
        /// NOTAMs per airport identifier, already split into single NOTAMs. It is written from
        /// fetcher batch events and read when the display list is built, so it is a concurrent
        /// dictionary. Entries are replaced per airport and are never cleared here.
        /// </summary>
        private ConcurrentDictionary<string, List<AirportNOTAM>> _allFlattendAirportNotamsDict = new ConcurrentDictionary<string, List<AirportNOTAM>>();

        /// <summary>
        /// Latest weather fetcher item per airport identifier, filled the same way as the NOTAM
        /// cache.
        /// </summary>
        private ConcurrentDictionary<string, AirportWXFetcherItem> _airportWxFetcherItems = new ConcurrentDictionary<string, AirportWXFetcherItem>();
        private Guid _lastNotamBatchJobId = Guid.Empty;
        private Guid _lastWxBatchJobId = Guid.Empty;
        private List<AirportWXFetcherItem> m_SelectedAirportsWx = new List<AirportWXFetcherItem>();

        private CFlightDataController m_FlightDataController;

        /// <summary>
        /// MinimumRunwayLength is the filter, in feet, that GetOrderedAirportList applies.
        /// AircraftMinimumRunwayLength holds the aircraft type's own value.
        /// </summary>
        private int m_MinimumRunwayLength;
        private int m_AircraftMinimumRunwayLength;

        /// <summary>
        /// Both intervals are handed to the fetchers once, at initialisation; changing these fields
        /// later does not reach the fetchers.
        /// </summary>
        private int m_WXRefreshIntervalMinutes = 10;
        private int m_NOTAMRefreshIntervalMinutes = 10;

        private AirportWXFetcher m_AirportWXFetcher;
        private AirportNOTAMFetcher m_AirportNOTAMFetcher;

        /// <summary>
        /// Guards the list rebuild in ApplyRunwayLengthFilter and the recomputation of both display
        /// lists, which read the selected airports and the caches.
        /// </summary>
        private readonly object m_syncRoot = new object();

        // this regular expression is used to split up single airport NOTAM strings used to create an individual NOTAM list 
        // (the current NOTAM struct stores multiple NOTAMs per airport NOTAM instance).
        private static Regex m_NotamSplit = new Regex(@"(\r\n){2,}", RegexOptions.Compiled);
        #endregion

        #region Constructors
        public AdequateAirportsSelectorViewModel(CFlightDataController flightDataController)
        {
            // Every later step reads the controller's user, flight specification or aircraft, so
            // construction fails at once without a controller.
            if (flightDataController == null)
            {
                throw new ArgumentNullException();
            }

            m_FlightDataController = flightDataController;

            InitializeAdequateAirportsSelectorViewModel();
        }

        private void InitializeAdequateAirportsSelectorViewModel()
        {
            // The user is read once here and shared by both fetchers and, later, by the airport
            // manager.
            m_User = m_FlightDataController.User;

            // wx
            m_AirportWXFetcher = new AirportWXFetcher()
            {
                WXRefreshIntervalMinutes = m_WXRefreshIntervalMinutes,
                User = m_User,
                BatchSize = 10,
            };
            // Subscribed before anything is queued, so no weather batch is reported before the
            // handler is in place.
            m_AirportWXFetcher.BatchUpdated += AirPortWXFetcherBatchUpdated;

            // NOTAMS
            m_AirportNOTAMFetcher = new AirportNOTAMFetcher()
            {
                NOTAMRefreshIntervalMinutes = m_NOTAMRefreshIntervalMinutes,
                User = m_User,
                BatchSize = 10,
            };
            m_AirportNOTAMFetcher.BatchUpdated += AirportNOTAMFetcherBatchUpdated;

            // AdequateAirport
            m_AdequateAirportList = new ObservableCollection<AdequateAirportDefinition>();
            m_AdequateAirportKeyList = new List<string>();

            // Selected Airport NOTAMS
            m_SelectedAirportsNotams = new List<AirportNOTAMFetcherItem>();
            // Each command pairs an action with a CanExecute check. The add and apply actions
            // repeat their own check, so invoking them directly while not allowed does nothing.
            AddAirportCommand = new RelayCommand(AddAirport, AddAirportCanExecute);
            ApplyAdequateAirportsToFlightCommand = new RelayCommand(ApplyAdequateAirportsToFlight, ApplyAdequateAirportsToFlightCanExecute);
            CloseAdequateAirportSelectorCommand = new RelayCommand(CloseAdequateAirportSelector, CloseAdequateAirportSelectorCanExecute);
            ApplyRunwayLengthFilterCommand = new RelayCommand(ApplyRunwayLengthFilter, ApplyRunwayLengthFilterCanExecute);
        }

        /// <summary>
        /// Handles a NOTAM batch. Each item's text is split into single NOTAMs and stored under its
        /// airport identifier, replacing any older ones. The display list is then rebuilt on the UI
        /// thread; Dispatcher.Invoke blocks the caller until that rebuild finishes.
        /// </summary>
        private void AirportNOTAMFetcherBatchUpdated(List<AirportNOTAMFetcherItem> notamFetcherItems, Guid batchJobId)
        {
            foreach (var item in notamFetcherItems)
            {
                _allFlattendAirportNotamsDict[item.Airport.Identifier] = FlattenAirportNotamsBasedOnNewLines(item);
            }

            Application.Current.Dispatcher.Invoke(SetSelectedFlattenedDisplayNotams);
        }

        /// <summary>
        /// Same flow as the NOTAM handler, but the fetcher items are stored unchanged.
        /// </summary>
        private void AirPortWXFetcherBatchUpdated(List<AirportWXFetcherItem> wxFetcherItems, Guid batchJobId)
        {
            foreach (var item in wxFetcherItems)
            {
                _airportWxFetcherItems[item.Airport.Identifier] = item;
            }

            // trigger the UI to update
            Application.Current.Dispatcher.Invoke(SetSelectedAirportsWX);
        }

        /// <summary>
        /// Read straight from the fetchers with no change notification; the Rebind methods poll
        /// these values.
        /// </summary>
        public bool IsWXFetcherBusy => m_AirportWXFetcher.IsBusy;
        public bool IsNOTAMFetcherBusy => m_AirportNOTAMFetcher.IsBusy;

        private bool _isNotamBatchProcessing;
        /// <summary>
        /// Raises PropertyChanged only on an actual change. RebindNotams sets it from a background
        /// task while it waits for the fetcher.
        /// </summary>
        public bool IsNOTAMBatchProcessing
        {
            get => _isNotamBatchProcessing;
            set
            {
                if (value == _isNotamBatchProcessing)
                {
                    return;
                }

                _isNotamBatchProcessing = value;
                RaisePropertyChanged(() => IsNOTAMBatchProcessing);
            }
        }

        private bool _isWxBatchProcessing;
        public bool IsWxBatchProcessing
        {
            get => _isWxBatchProcessing;
            set
            {
                if (value == _isWxBatchProcessing)
                {
                    return;
                }

                _isWxBatchProcessing = value;
                RaisePropertyChanged(() => IsWxBatchProcessing);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Formatted with the invariant culture, so the text does not depend on the user's number
        /// settings.
        /// </summary>
        public string MinimumRunwayLengthText => MinimumRunwayLength.ToString(CultureInfo.InvariantCulture);
        public int MinimumRunwayLength
        {
            get { return m_MinimumRunwayLength; }
            set
            {
                m_MinimumRunwayLength = value;
                RaisePropertyChanged(() => MinimumRunwayLength);
                RaisePropertyChanged(() => MinimumRunwayLengthText);
            }
        }

        public int AircraftMinimumRunwayLength
        {
            get { return m_AircraftMinimumRunwayLength; }
            set
            {
                m_AircraftMinimumRunwayLength = value;
                RaisePropertyChanged(() => AircraftMinimumRunwayLength);
            }
        }

        /// <summary>
        /// Rebuilds the list using the current MinimumRunwayLength. The collection and the key list
        /// are emptied first; otherwise AddAdequateAirport would skip every identifier as already
        /// present. Airports that were added by hand and are not in the flight specification do not
        /// return. Nothing happens while there is no flight specification.
        /// </summary>
        private void ApplyRunwayLengthFilter()
        {
            if (m_FlightDataController.FlightSpec == null)
            {
                return;
            }

            m_AdequateAirportList.Clear();
            m_AdequateAirportKeyList.Clear();

            lock (m_syncRoot)
            {
                SetSelectedAdequateAirportsFromFlightSpec(m_FlightDataController.FlightSpec);
            }
        }

        private bool ApplyRunwayLengthFilterCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Opening the window resets both runway lengths to the aircraft type's minimum, converted
        /// to feet and cast to int, so a filter typed earlier is replaced. The list is built only
        /// when it is empty, so reopening keeps the previous selection.
        /// </summary>
        public bool ShowAdequateAirportSelectorWindow
        {
            get { return m_ShowAdequateAirportSelectorWindow; }
            set
            {
                m_ShowAdequateAirportSelectorWindow = value;

                if (m_ShowAdequateAirportSelectorWindow)
                {
                    if (m_FlightDataController?.Aircraft?.Type != null)
                    {
                        AircraftMinimumRunwayLength = (int)m_FlightDataController.Aircraft.Type.MinRunwayLength.In(new Feet());
                        MinimumRunwayLength = (int)m_FlightDataController.Aircraft.Type.MinRunwayLength.In(new Feet());
                    }

                    if (m_AdequateAirportList == null || m_AdequateAirportList.Count == 0)
                    {
                        SetSelectedAdequateAirportsFromFlightSpec(m_FlightDataController.FlightSpec);
                    }
                }

                RaisePropertyChanged(() => ShowAdequateAirportSelectorWindow);
                // The driftdown column depends on the licence check, which is read again each time
                // the window is shown or hidden.
                RaisePropertyChanged(() => ShouldShowDriftdownColumn);
            }
        }

        /// <summary>
        /// Builds the entries from the flight specification. With user-defined airports, those come
        /// first and selected, followed by the remaining available airports unselected; without
        /// them, all available airports are selected. An entry is flagged for driftdown when its
        /// identifier is among the specification's driftdown airports. The caches are filled
        /// synchronously only while empty. Then the entries are added, the displays rebuilt, and
        /// both fetchers given the full list.
        /// </summary>
        private void SetSelectedAdequateAirportsFromFlightSpec(EFlightSpecification flightSpec)
        {
            if (flightSpec == null)
            {
                return;
            }

            // If there are specified driftdown airports, remove them from the adequate airports list as to not display them twice.
            // This will still begin the call to refresh WX and NOTAM information for these airports.
            var listOfSelectedDriftdownAirports = new Dictionary<string, IAirport>();
            // Driftdown airports with a null or empty identifier are skipped; for a repeated
            // identifier the last one wins. Only the keys are used below, for flagging.
            if (flightSpec.DriftdownAirportList != null && flightSpec.DriftdownAirportList.Any())
            {
                foreach (var driftdownAirport in flightSpec.DriftdownAirportList)
                {
                    if (driftdownAirport != null)
                    {
                        var driftdownIdentifier = driftdownAirport.Identifier;
                        if (!string.IsNullOrEmpty(driftdownIdentifier))
                        {
                            if (listOfSelectedDriftdownAirports.ContainsKey(driftdownIdentifier))
                            {
                                // Duplicate objects in the data. Instead of having an override equals comparison, I will just perform a replace.
                                listOfSelectedDriftdownAirports[driftdownIdentifier] = driftdownAirport;
                            }
                            else
                            {
                                listOfSelectedDriftdownAirports.Add(driftdownIdentifier, driftdownAirport);
                            }
                        }
                    }
                }
            }

            // Add the airports that are already in the driftdown and user defined airport lists. Sort the two lists a bit so that
            // the departure and arrival airports are in the front, then add the rest of the available alternates

            var sortedAdequateAirports = new List<AdequateAirportDefinition>();
            // GetOrderedAirportList drops airports below MinimumRunwayLength, but only when
            // departure and destination are both set.
            if (flightSpec.UserDefinedAdequateAirportList?.Any() == true)
            {
                sortedAdequateAirports.AddRange(
                    GetOrderedAirportList(flightSpec.UserDefinedAdequateAirportList,
                                               flightSpec.DepartureAirport, flightSpec.DestinationAirport)
                    .ToList()
                    .Select(item => new AdequateAirportDefinition
                    {
                        Airport = item,
                        IsSelected = true,
                        ShouldBeUsedForDriftdown = listOfSelectedDriftdownAirports.ContainsKey(item.Identifier)
                    }));

                // Exclude user defined alternate airports from the alternates list (the join statement, the where !any filter)
                var filteredUnusedAlternateAirportList =
                    (flightSpec.AvailableAdequateAirportList ?? new List<IAirport>()).GroupJoin(
                        sortedAdequateAirports,
                        aadq => aadq.Identifier,
                        udadq => udadq.Airport.Identifier,
                        (aadq, res) => new {aadq, res}
                    )
                    .Where(a => !a.res.Any())
                    .Select(a => a.aadq).ToList();

                sortedAdequateAirports.AddRange(
                    GetOrderedAirportList(filteredUnusedAlternateAirportList, 
                                          flightSpec.DepartureAirport, flightSpec.DestinationAirport)
                    .ToList()
                    .Select(item => new AdequateAirportDefinition
                    {
                        Airport = item,
                        IsSelected = false,
                        ShouldBeUsedForDriftdown = listOfSelectedDriftdownAirports.ContainsKey(item.Identifier)
                    }));
            }
            else
            {
                sortedAdequateAirports.AddRange(
                    GetOrderedAirportList(flightSpec.AvailableAdequateAirportList ?? new List<IAirport>(),
                                          flightSpec.DepartureAirport, flightSpec.DestinationAirport)
                    .ToList()
                    .Select(item => new AdequateAirportDefinition
                    {
                        Airport = item,
                        IsSelected = true,
                        ShouldBeUsedForDriftdown = listOfSelectedDriftdownAirports.ContainsKey(item.Identifier)
                    }));
            }

            // Only the selected entries get the initial synchronous fetch.
            var selectedAirports = sortedAdequateAirports.Where(item => item.IsSelected).ToList();

            // A synchronous first load happens only while the NOTAM cache is empty, which in
            // practice is the first build. Later builds rely on fetcher batches and on what is
            // already cached.
            if (!_allFlattendAirportNotamsDict.Keys.Any())
            {
                var initialNotamsList = m_AirportNOTAMFetcher.GetNOTAMsForAirportList(selectedAirports.Select(item => item.Airport));
                if (initialNotamsList.Any())
                {
                    foreach (var item in initialNotamsList)
                    {
                        _allFlattendAirportNotamsDict[item.Airport.Identifier] =
                            FlattenAirportNotamsBasedOnNewLines(item);
                    }
                }
            }

            // Same rule as for NOTAMs: weather is fetched synchronously only while the weather
            // cache is empty.
            if (!_airportWxFetcherItems.Any())
            {
                var initialWxList = m_AirportWXFetcher.GetWXForAirportList(selectedAirports.Select(item => item.Airport));
                if (initialWxList.Any())
                {
                    foreach (var item in initialWxList)
                    {
                        _airportWxFetcherItems[item.Airport.Identifier] = item;
                    }
                }
            }

            // AddAdequateAirport drops repeated identifiers, so the first occurrence in this order
            // is the one kept.
            foreach (AdequateAirportDefinition airportDefinition in sortedAdequateAirports)
            {
                AddAdequateAirport(airportDefinition);
            }

            // The displays must be rebuilt after the entries are added, because they are drawn
            // from ResolveSelectedAirports.
            UpdateWXAndNOTAMsForAirports();

            var adequateAirportsMapped = sortedAdequateAirports.Select(item => item.Airport).ToList();

            // Both fetchers receive every listed airport, whether selected or not.
            m_AirportWXFetcher.UpdateAirportsInList(adequateAirportsMapped);
            m_AirportNOTAMFetcher.UpdateAirportsInList(adequateAirportsMapped);

            RaisePropertyChanged(() => AdequateAirportList);
            // Whether the apply command is available depends on there being a selected entry.
            ApplyAdequateAirportsToFlightCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Creates one definition per airport with the given selection. An airport with a null or
        /// empty identifier is never flagged for driftdown.
        /// </summary>
        private void AddAdequateAirports(List<IAirport> airports, bool isSelected, Dictionary<string, IAirport> driftdownAirports)
        {
            foreach (var item in airports)
            {
                var shouldBeUsedForDriftdown = !string.IsNullOrEmpty(item.Identifier) && driftdownAirports.ContainsKey(item.Identifier);

                var airportDefinition = new AdequateAirportDefinition { Airport = item, IsSelected = isSelected, ShouldBeUsedForDriftdown = shouldBeUsedForDriftdown };
                AddAdequateAirport(airportDefinition);
            }
        }

        /// <summary>
        /// Without both a departure and a destination, the input is returned as is, neither
        /// filtered nor ordered. Otherwise, airports whose longest runway is shorter than
        /// MinimumRunwayLength feet are dropped. The rest are sorted by twice the distance to
        /// departure plus the distance to destination. Example: distances 100 and 300 score 500,
        /// while 200 and 50 score 450, so the second airport comes first.
        /// </summary>
        private IEnumerable<IAirport> GetOrderedAirportList(IEnumerable<IAirport> airportList, IAirport departureAirport, IAirport destinationAirport)
        {
            if (departureAirport == null || destinationAirport == null)
            {
                return airportList;
            }

            return (from a in airportList
                        where a.LongestRunwayLength() >= ASLength.Create(new Feet(), MinimumRunwayLength)
                        orderby a.Position.CalcDistanceTo(departureAirport.Position) * 2 + a.Position.CalcDistanceTo(destinationAirport.Position)
                        select a).ToList();
        }

        public bool AreAllAirportsSelected
        {
            // False for an empty list because of the Any check.
            get { return AdequateAirportList.Any() && AdequateAirportList.All(a => a.IsSelected); }
            // Selects or clears every entry. IsBulkSelectionInProgress makes the per-item handler
            // return early, so AddAllAirportsToRefreshQueues updates the fetchers once instead of
            // once per entry.
            set
            {
                IsBulkSelectionInProgress = true;
                foreach (var item in AdequateAirportList)
                {
                    item.IsSelected = value;
                }

                AddAllAirportsToRefreshQueues();
                IsBulkSelectionInProgress = false;

                UpdateWXAndNOTAMsForAirports();
                SetSelectedFlattenedDisplayNotams();

                RaisePropertyChanged(() => AreAllAirportsSelected);
                ApplyAdequateAirportsToFlightCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableCollection<AdequateAirportDefinition> AdequateAirportList
        {
            get { return m_AdequateAirportList; }
            set
            {
                m_AdequateAirportList = value;
                RaisePropertyChanged(() => AdequateAirportList);
            }
        }

        // user interface input items
        public string AirportId
        {
            get { return m_AirportId; }
            set
            {
                m_AirportId = value;
                RaisePropertyChanged(() => AirportId);
                AddAirportCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Adds an entry unless its identifier is already listed. The selection handler is
        /// subscribed only for entries that are added, and selected entries are queued into both
        /// fetchers. A null collection is recreated together with the key list so the two stay in
        /// step.
        /// </summary>
        private void AddAdequateAirport(AdequateAirportDefinition airportItem)
        {
            if (AdequateAirportList == null)
            {
                AdequateAirportList = new ObservableCollection<AdequateAirportDefinition>();
                m_AdequateAirportKeyList = new List<string>();
            }

            // check the dictionary
            var airportKey = airportItem.Airport.Identifier;
            if (!m_AdequateAirportKeyList.Contains(airportKey))
            {
                airportItem.IsSelectedChanged += airportItem_IsSelectedChanged;
                m_AdequateAirportList.Add(airportItem);
                m_AdequateAirportKeyList.Add(airportKey);

                if (airportItem.IsSelected)
                {
                    m_AirportWXFetcher.AddAirport(airportItem.Airport);
                    m_AirportNOTAMFetcher.AddAirport(airportItem.Airport);
                }
            }
        }

        private void UpdateWXAndNOTAMsForAirports()
        {
            SetSelectedAirportsWX();
            SetSelectedFlattenedDisplayNotams();
        }

        /// <summary>
        /// Per-entry selection handler. A newly selected airport is added to both fetchers, and
        /// each fetcher is then given the whole current selection. An airport that is no longer
        /// selected is removed from both. Afterwards the displays, the all-selected flag and the
        /// apply command are refreshed.
        /// </summary>
        private void airportItem_IsSelectedChanged(object sender, EventArgs e)
        {
            if (IsBulkSelectionInProgress)
            {
                return;
            }

            // handle this airport - add or remove it from the wx fetcher instance
            var item = sender as AdequateAirportDefinition;

            // for each newly selected item - we must update WX for all the airports, in case unselected airports have been cycled through and we hit the rate limit
            if (item != null)
            {
                if (item.IsSelected)
                {
                    var resolvedAirports = ResolveSelectedAirports();
                    m_AirportWXFetcher.AddAirport(item.Airport);
                    m_AirportWXFetcher.UpdateAirportsInList(resolvedAirports);
                    m_AirportNOTAMFetcher.AddAirport(item.Airport);
                    m_AirportNOTAMFetcher.UpdateAirportsInList(resolvedAirports);
                }
                else
                {
                    m_AirportWXFetcher.RemoveAirport(item.Airport);
                    m_AirportNOTAMFetcher.RemoveAirport(item.Airport);
                }
            }

            UpdateWXAndNOTAMsForAirports();
            RaisePropertyChanged(() => AreAllAirportsSelected);
            SetSelectedFlattenedDisplayNotams();

            ApplyAdequateAirportsToFlightCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Selected airports in list order. This order sets the order of both display lists and of
        /// the list written to the flight specification.
        /// </summary>
        public List<IAirport> ResolveSelectedAirports()
        {
            // FlightSpec (the driving SPEC for the calculation) doesn't actually do validation on the
            // airport lists, so we can return the definition list.
            return m_AdequateAirportList.Where(item => item.IsSelected).Select(item => item.Airport).ToList();
        }

        /// <summary>
        /// Syncs the fetchers with the current selection in one pass: selected entries are added,
        /// the others removed, and then each fetcher is given the selected list.
        /// </summary>
        private void AddAllAirportsToRefreshQueues()
        {
            foreach (var item in m_AdequateAirportList)
            {
                if (item.IsSelected)
                {
                    m_AirportWXFetcher.AddAirport(item.Airport);
                    m_AirportNOTAMFetcher.AddAirport(item.Airport);
                }
                else
                {
                    m_AirportWXFetcher.RemoveAirport(item.Airport);
                    m_AirportNOTAMFetcher.RemoveAirport(item.Airport);
                }
            }

            var resolvedSelectedAirportList = ResolveSelectedAirports();
            m_AirportWXFetcher.UpdateAirportsInList(resolvedSelectedAirportList);
            m_AirportNOTAMFetcher.UpdateAirportsInList(resolvedSelectedAirportList);
        }

        /// <summary>
        /// While this is true, airportItem_IsSelectedChanged ignores selection changes.
        /// </summary>
        public bool IsBulkSelectionInProgress { get; set; } = false;

        public string SelectedAirportsWXText
        {
            get { return m_SelectedAirportsWxText; }
            set
            {
                m_SelectedAirportsWxText = value;
                RaisePropertyChanged(() => SelectedAirportsWXText);
            }
        }

        public List<AirportWXFetcherItem> SelectedAirportsWX
        {
            get { return m_SelectedAirportsWx; }
            set
            {
                m_SelectedAirportsWx = value;
                RaisePropertyChanged(() => SelectedAirportsWX);
            }
        }

        public string SelectedAirportsNOTAMText
        {
            get { return m_SelectedAirportsNotamText; }
            set
            {
                m_SelectedAirportsNotamText = value;
                RaisePropertyChanged(() => SelectedAirportsNOTAMText);
            }
        }

        /// <summary>
        /// Splits an airport's NOTAM text wherever two or more line breaks occur in a row; a single
        /// line break stays inside a NOTAM. The regex group is capturing, so Regex.Split also
        /// returns the last matched break as its own element, and the loop skips it. Example:
        /// "A\r\n\r\nB" splits into "A", "\r\n" and "B", giving two NOTAMs. Empty or null text
        /// gives an empty list.
        /// </summary>
        public List<AirportNOTAM> FlattenAirportNotamsBasedOnNewLines(AirportNOTAMFetcherItem fetcherItem)
        {
            var list = new List<AirportNOTAM>();

            if (string.IsNullOrEmpty(fetcherItem.NOTAMText))
            {
                return list;
            }

            // then split up the text as needed
            var subItems = m_NotamSplit.Split(fetcherItem.NOTAMText);

            foreach (var item in subItems)
            {
                if (string.IsNullOrWhiteSpace(item) || item == "\r\n")
                {
                    continue;
                }

                // Each piece is trimmed and carries the fetcher item's airport.
                var newNotam = new AirportNOTAM { Airport = fetcherItem.Airport, NOTAMText = item.Trim() };
                list.Add(newNotam);
            }

            return list;
        }

        public List<AirportNOTAM> SelectedFlattenedDisplayNotams
        {
            get => _selectedFlattenedDisplayNotams;
            set
            {
                _selectedFlattenedDisplayNotams = value;
                RaisePropertyChanged("SelectedFlattenedDisplayNotams");
            }
        }

        public List<AirportNOTAMFetcherItem> SelectedAirportsNOTAMs
        {
            get { return m_SelectedAirportsNotams; }
            set
            {
                m_SelectedAirportsNotams = value;
                RaisePropertyChanged(() => SelectedAirportsNOTAMs);
            }
        }
        #endregion

        #region Commands

        public RelayCommand AddAirportCommand { get; set; }
        public RelayCommand ApplyAdequateAirportsToFlightCommand { get; set; }
        public RelayCommand CloseAdequateAirportSelectorCommand { get; set; }
        public RelayCommand ApplyRunwayLengthFilterCommand { get; set; }

        /// <summary>
        /// Resolves the typed identifier, adds it as a new entry and clears the input.
        /// </summary>
        private void AddAirport()
        {
            if (!AddAirportCanExecute())
            {
                return;
            }

            var airport = GetAirportFromStringID(AirportId);

            if (airport != null)
            {
                var airportDefinition = new AdequateAirportDefinition { Airport = airport };

                // added the airport, needs to be auto-selected
                AddAdequateAirport(airportDefinition);
                // The selection is set after the add, once airportItem_IsSelectedChanged has been
                // subscribed to this definition.
                airportDefinition.IsSelected = true;
                AirportId = string.Empty;

                UpdateWXAndNOTAMsForAirports();
            }
        }

        /// <summary>
        /// Enabled only for a 3- or 4-character identifier that resolves to an airport. The lookup
        /// runs on every check.
        /// </summary>
        private bool AddAirportCanExecute()
        {
            if (string.IsNullOrWhiteSpace(AirportId))
            {
                return false;
            }

            if (AirportId.Length != 3 && AirportId.Length != 4)
            {
                return false;
            }

            if (GetAirportFromStringID(AirportId) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Three characters are looked up as an IATA code and four as an ICAO code; any other
        /// length gives null.
        /// </summary>
        private IAirport GetAirportFromStringID(string airportID)
        {
            if (string.IsNullOrWhiteSpace(airportID))
            {
                return null;
            }

            if (airportID.Length == 3)
            {
                return AirportManagerInstance.GetAirportByIATA(airportID);
            }

            if (airportID.Length == 4)
            {
                return AirportManagerInstance.GetAirportByICAO(airportID);
            }

            return null;
        }

        /// <summary>
        /// Overwrites the specification's user-defined list with the selected airports, in list
        /// order.
        /// </summary>
        private void ApplyAdequateAirportsToFlight()
        {
            if (!ApplyAdequateAirportsToFlightCanExecute())
            {
                return;
            }

            // selected airports are airports in the list that includes Departure and Destination managed elsewhere
            var selectedAirports = ResolveSelectedAirports();
            m_FlightDataController.FlightSpec.UserDefinedAdequateAirportList = selectedAirports;
            ApplyDriftdownAirportsToFlight();
        }

        /// <summary>
        /// The driftdown list is written only when the licence is enabled. It takes every flagged
        /// entry, whether selected or not.
        /// </summary>
        private void ApplyDriftdownAirportsToFlight()
        {
            if (!IsAerodataDriftdownLicenced())
            {
                return;
            }

            var driftdownAirports = AdequateAirportList
                                         .Where(a => a.ShouldBeUsedForDriftdown)
                                         .Select(airportDefinition => airportDefinition.Airport)
                                         .ToList();

            m_FlightDataController.FlightSpec.DriftdownAirportList = driftdownAirports;
        }

        /// <summary>
        /// Requires a flight specification and at least one selected entry.
        /// </summary>
        private bool ApplyAdequateAirportsToFlightCanExecute()
        {
            if (AdequateAirportList == null)
            {
                return false;
            }

            if (!AdequateAirportList.Any(a => a.IsSelected))
            {
                return false;
            }

            if (m_FlightDataController.FlightSpec == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hiding the window leaves the list intact for the next opening; pending fetches are then
        /// cancelled.
        /// </summary>
        private void CloseAdequateAirportSelector()
        {
            ShowAdequateAirportSelectorWindow = false;
            m_AirportWXFetcher.CancelUpdate();
            m_AirportNOTAMFetcher.CancelUpdate();
            CloseAdequateAirportSelectorExecuted?.Invoke(this, EventArgs.Empty);
        }

        private bool CloseAdequateAirportSelectorCanExecute()
        {
            return true;
        }
        #endregion

        #region Driftdown Column Visibility

        /// <summary>
        /// Computed on each read; change notification for it is raised only from
        /// ShowAdequateAirportSelectorWindow.
        /// </summary>
        public bool ShouldShowDriftdownColumn => IsAerodataDriftdownLicenced();

        private bool IsAerodataDriftdownLicenced()
        {
            if (m_FlightDataController == null)
            {
                return false;
            }

            return m_FlightDataController.IsAeroDataDriftdownLicenseEnabled();
        }

        #endregion

        #region Privates
        private AirportManager m_AirportManagerInstance;
        /// <summary>
        /// Created on first use from the flight specification's departure time and the user, then
        /// kept; later changes to the departure time do not reach it.
        /// </summary>
        private AirportManager AirportManagerInstance
        {
            get
            {
                if (m_AirportManagerInstance == null)
                {
                    m_AirportManagerInstance = AirportManager.GetInstance(m_FlightDataController.FlightSpec.DepartureTime, m_User);
                }
                return m_AirportManagerInstance;

            }
        }

        /// <summary>
        /// Each flag allows only one waiting task per kind. While a flag is set, further calls of
        /// that kind return without running their callback.
        /// </summary>
        private bool _isNotamsRebindQueued;
        private bool _isWxRebindQueued;
        /// <summary>
        /// When the NOTAM fetcher is idle, a background task rebuilds the display on the UI thread,
        /// waits 200 ms and calls notifyBindingDone. When the fetcher is busy, one task polls it
        /// every second, setting IsNOTAMBatchProcessing meanwhile, and then runs the same rebuild
        /// and callback. The callback runs on a pool thread, not on the UI thread.
        /// </summary>
        public void RebindNotams(Action notifyBindingDone)
        {
            if (!IsNOTAMFetcherBusy)
            {
                Task.Run(() =>
                {
                    Application.Current.Dispatcher.Invoke(SetSelectedFlattenedDisplayNotams);
                    // when networking is finished, the binding may not get updated on the same thread that data was pulled on
                    // this is not perfect, it is a hack to wait for UI to update.
                    Thread.Sleep(200);
                    notifyBindingDone();
                });

                return;
            }

            if (!_isNotamsRebindQueued)
            {
                _isNotamsRebindQueued = true;
                Task.Run(
                    () =>
                    {
                        IsNOTAMBatchProcessing = true;
                        while (m_AirportNOTAMFetcher.IsBusy)
                        {
                            Thread.Sleep(1000);
                        }

                        Application.Current.Dispatcher.Invoke(SetSelectedFlattenedDisplayNotams);
                        IsNOTAMBatchProcessing = false;
                        notifyBindingDone();
                        _isNotamsRebindQueued = false;
                    });
            }
        }

        /// <summary>
        /// Concatenates the cached NOTAMs of each selected airport in selection order; an airport
        /// with nothing cached yet contributes nothing. A new list is assigned each time, so
        /// bindings see a new reference.
        /// </summary>
        private void SetSelectedFlattenedDisplayNotams()
        {
            lock (m_syncRoot)
            {
                // This collection accumulates as the user gets and drops supported airports to display,
                // depending on what the user is loading.
                SelectedFlattenedDisplayNotams =
                    ResolveSelectedAirports()
                        .Where(item => _allFlattendAirportNotamsDict.ContainsKey(item.Identifier))
                        .SelectMany(item => _allFlattendAirportNotamsDict[item.Identifier])
                        .ToList();
            }
        }

        /// <summary>
        /// Inner join of the selected airports with the weather cache by identifier. An airport
        /// without cached weather is left out, and the order follows the selection.
        /// </summary>
        private void SetSelectedAirportsWX()
        {
            lock (m_syncRoot)
            {
                SelectedAirportsWX =
                    (from wxSel in ResolveSelectedAirports()
                     join wxItem in _airportWxFetcherItems on wxSel.Identifier equals wxItem.Key
                     select wxItem.Value).ToList();
            }
        }

        /// <summary>
        /// Same flow as RebindNotams, applied to weather, except that the busy wait polls every 200
        /// ms.
        /// </summary>
        public void RebindWxItems(Action notifyBindingDone)
        {
            if (!IsWXFetcherBusy)
            {
                Task.Run(() =>
                {
                    Application.Current.Dispatcher.Invoke(SetSelectedAirportsWX);
                    // when networking is finished, the binding may not get updated on the same thread that data was pulled on
                    // this is not perfect, it is a hack to wait for UI to update.
                    Thread.Sleep(200);
                    notifyBindingDone();
                });

                return;
            }

            if (!_isWxRebindQueued)
            {
                _isWxRebindQueued = true;
                Task.Run(
                    () =>
                    {
                        IsWxBatchProcessing = true;
                        while (IsWXFetcherBusy)
                        {
                            Thread.Sleep(200);
                        }

                        Application.Current.Dispatcher.Invoke(SetSelectedAirportsWX);
                        IsWxBatchProcessing = false;
                        notifyBindingDone();
                        _isWxRebindQueued = false;
                    });
            }
        }
        #endregion
    }
}
