/*
 * Exposes the departure alternate (DALT) and second alternate (ALT2) selections, the per-column
 * airport search strings, the switches that include VFR airports or airports below the minimum
 * runway length, and the candidate lists for ALT1 and ALT2. Assigning an alternate first clears
 * routes that involve it, then stores the underlying airport in FlightDataController, resets
 * runway analysis, and raises change notifications for every property that depends on that
 * selection. Changing a search string or an include switch raises a notification for the matching
 * Lazy list property. Each read of that Lazy property rebuilds the list by searching airports,
 * removing ones already chosen in other columns, sorting them against the destination and
 * converting them to display items.
 */
using SelnoTix.Domain.Airport.Validation;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASAirportSelector;
using ASAirportSelector = SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using Microsoft.SqlServer.Types;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using log4net;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// ViewModel for flightplanning
    /// </summary>
    public partial class FlightViewModel : ASMainViewModelBase,
        IDataErrorInfo,
        IObserver,
        IGuideEnabledViewModel
    {
        #region Properties

        #region Destination Alternate Airports 
        /// <summary>
        /// The getter builds a new display item from FlightDataController.ALT2 on every read, using
        /// the current user and aircraft, so nothing is cached here.
        /// </summary>
        public NewAirportDisplayItem ALT2
        {
            get
            {
                return ConvertSingleAirportToAirportDisplayItem(user, FlightDataController.ALT2, FlightDataController.Aircraft);
            }
            set
            {
                // An unchanged assignment returns early, so route clearing and runway reset run
                // only on a real change.
                if (this.ALT2 != value)
                {
                    // This runs while FlightDataController still holds the previous ALT2, before
                    // the new airport replaces it.
                    this.ClearRoutesConcerningAlternate2Airport();
                    // A non-null value must be an AirportValidator, because the raw airport comes
                    // from its Airport property; null clears the alternate.
                    FlightDataController.ALT2 = (value == null) ? null : ((AirportValidator)value).Airport;
                    // Runway analysis is reset only after the new airport is stored, so it never
                    // runs between the route clearing and the store.
                    this.ResetRunwayAnalysis();
                    // Notifications go out last, so bindings that re-read these properties see the
                    // stored airport.
                    RaiseAllAlternate2PropertyChangedEvents();
                }
            }
        }


        /// <summary>
        /// Raises the property changed event for all alternate 2 properties
        /// </summary>
        private void RaiseAllAlternate2PropertyChangedEvents()
        {
            // Every property listed here is derived from ALT2, so a binding bound to any of them
            // must re-read after ALT2 changes.
            this.RaisePropertyChanged(() => ALT2);
            this.RaisePropertyChanged(() => FlightlevelAlt2);
            this.RaisePropertyChanged(() => IsAlternate2Selected);
            this.RaisePropertyChanged(() => EnableRouteSelectorRouteToAlternate2);
            this.RaisePropertyChanged(() => IsALT2RunwaySelectionEnabled);
            this.RaisePropertyChanged(() => ALT2Runways);

            // The Lazy runway list is a separate binding path from ALT2Runways, so it needs its
            // own notification.
            this.RaisePropertyChanged(() => LazyALT2Runways);
        }
        #endregion

        #region Departure Alternate Airports
        /// <summary>
        /// Like ALT2, the getter converts FlightDataController.DALT to a display item with the
        /// current user and aircraft each time it is read.
        /// </summary>
        public NewAirportDisplayItem DALT
        {
            get
            {
                return ConvertSingleAirportToAirportDisplayItem(user, FlightDataController.DALT, FlightDataController.Aircraft);
            }
            set
            {
                // An unchanged assignment is skipped, so departure-alternate routes and runway
                // analysis stay untouched.
                if (this.DALT != value)
                {
                    // Routes are cleared while the old DALT is still stored in
                    // FlightDataController.
                    this.ClearRoutesConcerningDepartureAlternateAirport();
                    // A non-null value must be an AirportValidator; null removes the departure
                    // alternate.
                    FlightDataController.DALT = (value == null) ? null : ((AirportValidator)value).Airport;
                    this.ResetRunwayAnalysis();
                    // Raised after the store and the runway reset, so dependent bindings read the
                    // new state.
                    RaiseAllTakeOffAlternatePropertyChangedEvents();
                }
            }
        }

        /// <summary>
        /// Raises the property changed event for all departure alternate properties
        /// </summary>
        private void RaiseAllTakeOffAlternatePropertyChangedEvents()
        {
            // These are the properties that depend on the departure alternate, mirroring the ALT2
            // set above.
            this.RaisePropertyChanged(() => DALT);
            this.RaisePropertyChanged(() => FlightlevelDAlt);
            this.RaisePropertyChanged(() => IsDepartureAlternateSelected);
            this.RaisePropertyChanged(() => EnableRouteSelectorRouteToDepartureAlternate);
            this.RaisePropertyChanged(() => IsDALTRunwaySelectionEnabled);
            this.RaisePropertyChanged(() => DALTRunways);

            // LazyDALTRunways is a separate binding from DALTRunways, so it is raised on its own.
            this.RaisePropertyChanged(() => LazyDALTRunways);
        }
        #endregion

        #region  Search-strings


        /// <summary>
        /// ADEP Search string, modifing this property will refresh the ADEP airport list
        /// </summary>
        public string ADEPSearchString
        {
            get
            {
                return m_ADEPSearchString;
            }
            // The value must not be null, because its Length is read after the field is stored.
            set
            {
                if (value != m_ADEPSearchString)
                {
                    m_ADEPSearchString = value;
                    RaisePropertyChanged(() => ADEPSearchString);

                    // The airport list is refreshed only from two characters upward; shorter text,
                    // such as "E", updates the string but leaves the displayed list as it was.
                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyADEPAirports);
                    }
                }
            }
        }

        /// <summary>
        /// DEST Search string, modifing this property will refresh the DEST airport list
        /// </summary>
        public string DESTSearchString
        {
            get
            {
                return m_DESTSearchString;
            }
            // This uses the same two-character rule as ADEPSearchString before it refreshes
            // LazyDESTAirports.
            set
            {
                if (value != m_DESTSearchString)
                {
                    m_DESTSearchString = value;
                    RaisePropertyChanged(() => DESTSearchString);

                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyDESTAirports);
                    }

                }
            }
        }

        /// <summary>
        /// ALT1 Search string, modifing this property will refresh the ALT1 airport list
        /// </summary>
        public string ALT1SearchString
        {
            get
            {
                return m_ALT1SearchString;
            }
            // Only strings of two or more characters refresh LazyALT1Airports; one character
            // updates only the text.
            set
            {
                if (value != m_ALT1SearchString)
                {
                    m_ALT1SearchString = value;
                    RaisePropertyChanged(() => ALT1SearchString);

                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyALT1Airports);
                    }
                }
            }
        }

        /// <summary>
        /// ALT2 Search string, modifing this property will refresh the ALT2 airport list
        /// </summary>
        public string ALT2SearchString
        {
            get
            {
                return m_ALT2SearchString;
            }
            // The ALT2 list rebuild through LazyALT2Airports is triggered only when the text has
            // at least two characters.
            set
            {
                if (value != m_ALT2SearchString)
                {
                    m_ALT2SearchString = value;

                    RaisePropertyChanged(() => ALT2SearchString);

                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyALT2Airports);
                    }
                }
            }
        }

        /// <summary>
        /// DALT Search string, modifing this property will refresh the DALT airport list
        /// </summary>
        public string DALTSearchString
        {
            get
            {
                return m_DALTSearchString;
            }
            // This uses the same rule as the other columns: store and notify the text, then
            // refresh LazyDALTAirports only for two or more characters.
            set
            {
                if (value != m_DALTSearchString)
                {
                    m_DALTSearchString = value;
                    RaisePropertyChanged(() => DALTSearchString);

                    if (value.Length > 1)
                    {
                        RaisePropertyChanged(() => LazyDALTAirports);
                    }
                }
            }
        }

        public bool ShouldIncludeBelowMinReqRwyLengthAirportsInList
        {
            get
            {
                return m_ShouldIncludeBelowMinReqRwyLengthAirportsInList;
            }
            // There is no equality check, so assigning the same value still triggers a rebuild of
            // all five lists.
            set
            {
                m_ShouldIncludeBelowMinReqRwyLengthAirportsInList = value;

                RaisePropertyChanged(() => ShouldIncludeBelowMinReqRwyLengthAirportsInList);

                // The runway-length switch applies to all five columns, so every search string and
                // every Lazy list is re-raised, including strings shorter than two characters.
                RaisePropertyChanged(() => ADEPSearchString);
                RaisePropertyChanged(() => LazyADEPAirports);
                RaisePropertyChanged(() => DESTSearchString);
                RaisePropertyChanged(() => LazyDESTAirports);
                RaisePropertyChanged(() => ALT1SearchString);
                RaisePropertyChanged(() => LazyALT1Airports);
                RaisePropertyChanged(() => ALT2SearchString);
                RaisePropertyChanged(() => LazyALT2Airports);
                RaisePropertyChanged(() => DALTSearchString);
                RaisePropertyChanged(() => LazyDALTAirports);
            }
        }

        public bool ShouldIncludeVFRAirportsInADEPList
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInADEPList;
            }
            // Each VFR switch refreshes only its own column; this one refreshes only the ADEP
            // search string and list.
            set
            {
                m_ShouldIncludeVFRAirportsInADEPList = value;

                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInADEPList);
                
                RaisePropertyChanged(() => ADEPSearchString);
                RaisePropertyChanged(() => LazyADEPAirports);
            }
        }

        public bool ShouldIncludeVFRAirportsInDESTList
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInDESTList;
            }
            // This refreshes the DEST column only, and it also runs when the value is unchanged.
            set
            {
                m_ShouldIncludeVFRAirportsInDESTList = value;

                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInDESTList);

                RaisePropertyChanged(() => DESTSearchString);
                RaisePropertyChanged(() => LazyDESTAirports);
            }
        }

        public bool ShouldIncludeVFRAirportsInALT1List
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInALT1List;
            }
            // This refreshes only the ALT1 column; other lists keep their current content.
            set
            {
                m_ShouldIncludeVFRAirportsInALT1List = value;

                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInALT1List);

                RaisePropertyChanged(() => ALT1SearchString);
                RaisePropertyChanged(() => LazyALT1Airports);
            }
        }

        public bool ShouldIncludeVFRAirportsInALT2List
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInALT2List;
            }
            // This refreshes only the ALT2 column.
            set
            {
                m_ShouldIncludeVFRAirportsInALT2List = value;

                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInALT2List);

                RaisePropertyChanged(() => ALT2SearchString);
                RaisePropertyChanged(() => LazyALT2Airports);
            }
        }


        public bool ShouldIncludeVFRAirportsInDALTList
        {
            get
            {
                return m_ShouldIncludeVFRAirportsInDALTList;
            }
            // This refreshes only the DALT column.
            set
            {
                m_ShouldIncludeVFRAirportsInDALTList = value;

                RaisePropertyChanged(() => ShouldIncludeVFRAirportsInDALTList);

                RaisePropertyChanged(() => DALTSearchString);
                RaisePropertyChanged(() => LazyDALTAirports);
            }
        }


        /// <summary>
        /// The value is recomputed from DestinationAirport on each read, so it stays correct only
        /// if a change notification is raised for it when the destination changes.
        /// </summary>
        public bool IsDestinationSelected
        {
            get { return this.DestinationAirport != null; }
        }


        public bool IsDepartureSelected
        {
            get { return this.DepartureAirport != null; }
        }


        /// <summary>
        /// This value is raised by RaiseAllAlternate2PropertyChangedEvents whenever ALT2 changes.
        /// </summary>
        public bool IsAlternate2Selected
        {
            get { return this.ALT2 != null; }
        }


        public bool IsAlternate1Selected
        {
            get { return this.ALT1 != null; }
        }

        /// <summary>
        /// This value is raised by RaiseAllTakeOffAlternatePropertyChangedEvents whenever DALT
        /// changes.
        /// </summary>
        public bool IsDepartureAlternateSelected
        {
            get { return this.DALT != null; }
        }
        #endregion

        #region Alt1

        /// <summary>
        /// Each read returns a new Lazy, so nothing is computed until its Value is read, and every
        /// change notification gives the binding a fresh instance that rebuilds ALT1Airports.
        /// </summary>
        public Lazy<ObservableCollection<ASAirportSelector.NewAirportDisplayItem>> LazyALT1Airports
        {
            get
            {
                return new Lazy<ObservableCollection<ASAirportSelector.NewAirportDisplayItem>>(() =>
                {
                    return ALT1Airports;
                });
            }
        }

        public ObservableCollection<ASAirportSelector.NewAirportDisplayItem> ALT1Airports
        {
            // The whole list is recomputed on every read, with no reuse of m_alt1Airports.
            get 
            {
                EAirport destinationAirport = null;

                if (DestinationAirport != null)
                {
                    // The destination must be an AirportValidator whose Airport is an EAirport;
                    // without a destination, the reference airport stays null.
                    destinationAirport = (EAirport)((AirportValidator)DestinationAirport).Airport;
                }

                m_log.Debug("PPS-4252 - Start getting ALT1 airports from AirportController");

                // The time taken by the airport search alone is measured and written to the debug
                // log.
                DateTime start = DateTime.UtcNow;

                //Get airport controller filtered airports
                IDictionary<string, IAirport> airportControllerList = GetALT1Airports(ALT1SearchString, destinationAirport, ShouldIncludeVFRAirportsInALT1List);

                TimeSpan time = DateTime.UtcNow.Subtract(start); 
                m_log.DebugFormat("PPS-4252 - Finished getting ALT1 airports from AirportController in {0} milliseconds", time.TotalMilliseconds);

                //Get Standard Alternate list
                IEnumerable<IAirport> standardAlternateAirports = FlightDataController.GetStandardAlternateList();

                //Get selected airports in column
                List<NewAirportDisplayItem> airportDisplayItems = new List<NewAirportDisplayItem>()
                {
                    DestinationAirport,
                    ALT2,
                    DALT
                };
                //remove all null
                airportDisplayItems = airportDisplayItems.Where(disp => disp != null).ToList();

                //Filter out duplicates from Airport Controller
                filterAirports(airportControllerList, airportDisplayItems);

                // Filter duplicates from additional list
                standardAlternateAirports = standardAlternateAirports.Except(airportDisplayItems.Select(disp => disp.Airport)).ToList();

                //Sort filter airports based on string match and DistanceToRefAirport
                ASLength temp = null;
                // By this point Destination, ALT2 and DALT have been collected, with nulls
                // removed, and handed to filterAirports. The Except call also removes any
                // duplicates within the standard alternate list. The destination is the sorting
                // reference, and temp is passed as null.
                IEnumerable<EAirport> filteredList = sortRefAirports(ALT1SearchString, airportControllerList.Values, destinationAirport, temp);


                // With no aircraft, a null type is passed to GetMinimumRunwayLength.
                ASLength minimumRunwayLength = GetMinimumRunwayLength(Aircraft?.Type);

                // The two branches differ only in the reference position: null without a
                // destination, otherwise the destination's Position.
                if (DestinationAirport == null)
                {
                    m_alt1Airports = ConvertAirportListToAirportDisplayItems(user, Aircraft, filteredList, standardAlternateAirports, null, minimumRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }
                else
                {
                    m_alt1Airports = ConvertAirportListToAirportDisplayItems(user, Aircraft, filteredList, standardAlternateAirports, destinationAirport?.Position, minimumRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }




                // The result is stored in m_alt1Airports and also returned.
                return m_alt1Airports;
            }
        }

        /// <summary>
        /// Without a reference airport this is a plain search; otherwise GetAlternateAirports runs,
        /// which also drops the reference airport from the results.
        /// </summary>
        private IDictionary<string, IAirport> GetALT1Airports(string searchCriteria, EAirport refAirport, bool shouldResultIncludeVFRAirports)
        {
            if (refAirport == null)
            {
                return GetAirports(searchCriteria, shouldResultIncludeVFRAirports);
            }

            return GetAlternateAirports(searchCriteria, refAirport, shouldResultIncludeVFRAirports);
        }

        /// <summary>
        /// The branch depends only on refAirport, so the result is the same as for ALT1 when the
        /// inputs match.
        /// </summary>
        private IDictionary<string, IAirport> GetALT2Airports(string searchCriteria, EAirport refAirport, EAirport alt1Airport, bool shouldResultIncludeVFRAirports)
        {
            if (refAirport == null)
            {
                return GetAirports(searchCriteria, shouldResultIncludeVFRAirports);
            }

            return GetAlternateAirports(searchCriteria, refAirport, shouldResultIncludeVFRAirports);
        }

        /// <summary>
        /// This follows the same rule: no reference gives a plain search, while a reference gives
        /// the alternate search minus that airport.
        /// </summary>
        private IDictionary<string, IAirport> GetDALTAirport(string searchCriteria, EAirport refAirport, bool shouldResultIncludeVFRAirports)
        {
            if (refAirport == null)
            {
                return GetAirports(searchCriteria, shouldResultIncludeVFRAirports);
            }

            return GetAlternateAirports(searchCriteria, refAirport, shouldResultIncludeVFRAirports);
        }

        /// <summary>
        /// Reached through the Get*Airports helpers only when refAirport is non-null, so a null
        /// search string throws here but not in the plain-search branch.
        /// </summary>
        private IDictionary<string, IAirport> GetAlternateAirports(string searchCriteria, EAirport refAirport, bool shouldResultIncludeVFRAirports)
        {
            if (searchCriteria == null || refAirport == null)
            {
                throw new ArgumentNullException();
            }

            // GetAirports is called with the same search string and VFR switch, so filtering
            // matches the plain search.
            IDictionary<string, IAirport> airports = GetAirports(searchCriteria, shouldResultIncludeVFRAirports);

            // The entry removed is the one keyed by the reference airport's Identifier; if there
            // is no such key, Remove returns false and the dictionary is returned unchanged.
            airports.Remove(refAirport.Identifier);

            return airports;
        }
        #endregion


        #region Alt2

        /// <summary>
        /// As with ALT1, a new Lazy is returned on each read and ALT2Airports is evaluated only
        /// when Value is read.
        /// </summary>
        public Lazy<ObservableCollection<ASAirportSelector.NewAirportDisplayItem>> LazyALT2Airports
        {
            get
            {
                return new Lazy<ObservableCollection<ASAirportSelector.NewAirportDisplayItem>>(() =>
                {
                    return ALT2Airports;
                });
            }
        }

        public ObservableCollection<ASAirportSelector.NewAirportDisplayItem> ALT2Airports
        {
            // The list is rebuilt from scratch on each read.
            get 
            {
                EAirport destinationAirport = null;
                // This stays null unless ALT1 is selected; it is passed to GetALT2Airports
                // together with the destination.
                EAirport alt1Airport = null;

                if (DestinationAirport != null)
                {
                    destinationAirport = (EAirport)((AirportValidator)DestinationAirport).Airport;
                }
                // ALT1 must be an AirportValidator wrapping an EAirport when it is set.
                if (ALT1 != null)
                {
                    alt1Airport = (EAirport)((AirportValidator)ALT1).Airport;
                }

                m_log.Debug("PPS-4252 - Start getting ALT2 airports from AirportController");

                // Only the GetALT2Airports call is timed for the debug log.
                DateTime start = DateTime.UtcNow;

                //Get airport controller filtered airports
                IDictionary<string, IAirport> airportsControllerList = GetALT2Airports(ALT2SearchString, destinationAirport, alt1Airport, ShouldIncludeVFRAirportsInALT2List);

                TimeSpan time = DateTime.UtcNow.Subtract(start);
                m_log.DebugFormat("PPS-4252 - Finished getting ALT2 airports from AirportController in {0} milliseconds", time.TotalMilliseconds);


                //Get selected airports in column
                List<NewAirportDisplayItem> airportDisplayItems = new List<NewAirportDisplayItem>()
                {
                    DestinationAirport,
                    ALT1
                };
                //remove all null
                airportDisplayItems = airportDisplayItems.Where(disp => disp != null).ToList();

                // Filter duplicates from Airport Controller
                filterAirports(airportsControllerList, airportDisplayItems);

                //remove all null
                airportDisplayItems = airportDisplayItems.Where(disp => disp != null).ToList();

                //Get Standard Alternate list
                IEnumerable<IAirport> standardAlternateAirports = FlightDataController.GetStandardAlternateList();

                // Filter duplicates from additional lists plus the Selected Airports
                standardAlternateAirports = standardAlternateAirports.Except(airportDisplayItems.Select(disp => disp.Airport)).ToList();

                //Sort filter airports based on string match and DistanceToRefAirport
                ASLength temp = null;
                // Unlike the ALT1 list, the exclusions here are only Destination and ALT1, not
                // DALT. Sorting still uses the destination as its reference, not ALT1.
                IEnumerable<EAirport> filteredList = sortRefAirports(ALT2SearchString, airportsControllerList.Values, destinationAirport, temp);


                // Runway length depends on the aircraft type; a missing aircraft passes null.
                ASLength minimumRunwayLength = GetMinimumRunwayLength(Aircraft?.Type);

                // Without a destination, no reference position is passed for the display items.
                if (DestinationAirport == null)
                {
                    m_alt2airports = ConvertAirportListToAirportDisplayItems(user, Aircraft, filteredList, standardAlternateAirports, null, minimumRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }
                else
                {
                    m_alt2airports = ConvertAirportListToAirportDisplayItems(user, Aircraft, filteredList, standardAlternateAirports, destinationAirport?.Position, minimumRunwayLength, ShouldIncludeBelowMinReqRwyLengthAirportsInList);
                }


                // The list is stored in m_alt2airports and returned, replacing the previous list.
                return m_alt2airports;
            }
        }

        #endregion

        #endregion
    }
}
