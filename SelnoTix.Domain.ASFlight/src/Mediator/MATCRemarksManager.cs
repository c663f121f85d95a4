/*
 * Builds the ATC flight plan's item 18 "other information" for a flight specification, using ATC
 * remark rows that an adapter supplies and that a matcher filters for the flight. GetATCRemarks
 * checks the matched remark text and narrows the set to rows marked ONLY when any exist;
 * GetATCTypeOfFlight and CreateCombinedATCRemarks consume that result. The Append methods and
 * CreateCombinedATCRemarks each change the flight spec's ATCOtherInfoItem18 container in place,
 * mostly by first clearing entries of a given source and then re-adding them. AppendTOW depends on
 * UpdateFlightSpecATCItem18AircraftTakeoffMass having set the takeoff mass string, and calls it
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.Domain.ASFlight.Entity.FlightATCRemarks;
using SelnoTix.Domain.ASInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASLocation.Locator;
using SelnoTix.Domain.ASMediator;
using SelnoTix.Domain.ASMediator.Managers;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using Selnotix.Domain.Item18;
using Item18 = Selnotix.Domain.Item18;
using Unity;
using ConfigurationUtilities;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.Airport;
using ASUnits = SelnoTix.Utility.ASUnits;
using ASMass = SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// A per-user manager whose remark data comes from a CSV adapter it builds itself, not from the
    /// base class's repository machinery; the repository-related overrides below all throw.
    /// </summary>
    public class MATCRemarksManager : MBaseUserManager<string, EATCRemarks>, global::ASInterfaces.ManagerInterfaces.IMATCRemarksManager
    {
        /// <summary>
        /// Created once in the constructor by getAdapter and reused by every GetATCRemarks call.
        /// </summary>
        private Adapters.ATCRemarks.IMATCRemarksAdapter adapter;
        /// <summary>
        /// Replaced by a new matcher on each GetATCRemarks call, so it only holds the matcher from
        /// the most recent call.
        /// </summary>
        private EATCRemarksMatcher stdMatcher;
        private IAirportManager airportManagerInstance;


        #region Constructor


        /// <summary>
        /// The adapter is resolved here from the user's current account, so the user must be set by
        /// the base constructor before getAdapter runs.
        /// </summary>
        internal MATCRemarksManager(IUserSpecificManagersRepository owner, global::ASInterfaces.UserInterfaces.IUser user) : base(user)
        {
            adapter = getAdapter();
            airportManagerInstance = AirportManager.GetInstance(DateTime.UtcNow, user);
        }

        public static MATCRemarksManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MATCRemarksManager(owner, owner.User);
        #endregion



        #region ATCRemarksManager implementations
        /// <summary>
        /// Asks the adapter for the remark rows on every call, wraps them in a fresh matcher and
        /// lets the matcher choose the rows for the flight. Throws InvalidDataException if any
        /// matched remark text fails ValidateRemarks. If one or more matched rows have Only equal
        /// to "ONLY" in any letter case, only those rows are returned; otherwise every matched row
        /// is. For example, rows with Only values "", "only" and "" yield just the second row.
        /// </summary>
        public IEnumerable<IEATCRemarks> GetATCRemarks(IEFlightSpecification iFlightSpec)
        {
            stdMatcher = new EATCRemarksMatcher(adapter.GetATCRemarks());
            IEnumerable<EATCRemarks> remarks = stdMatcher.GetATCRemarks(iFlightSpec as EFlightSpecification);
            string errorMessage = ValidateRemarks(remarks);
            if (!string.IsNullOrEmpty(errorMessage))
                throw new InvalidDataException(errorMessage);
            var onlyRemarks = remarks.Where(x => x.Only.ToUpper().Equals("ONLY"));
            return onlyRemarks.Any() ? onlyRemarks : remarks;
        }

        /// <summary>
        /// Returns the error text for the first remark whose non-empty ATCRemark holds anything
        /// other than ASCII letters, digits, '/', space or '+', or null when all pass. Empty or
        /// null remark text is never checked.
        /// </summary>
        private string ValidateRemarks(IEnumerable<IEATCRemarks> remarks)
        {
            var regex = new Regex("^[a-zA-Z0-9\\/ +]+$");
            foreach (var remark in remarks)
            {
                if (!string.IsNullOrEmpty(remark.ATCRemark))
                {
                    if (!regex.IsMatch(remark.ATCRemark))
                        return $"One or more invalid characters found. (Please ensure NOT to have / or - when entering permit number under remarks, but use empty space instead): {remark.ATCRemark}";
                }
            }
            return null;
        }

        /// <summary>
        /// Starts from the type of flight already on the spec and replaces it only when a remark
        /// names a type whose ShortDescription matches exactly. Any exception from GetATCRemarks,
        /// including the validation error, propagates to the caller.
        /// </summary>
        public IEATCTypeOfFlight GetATCTypeOfFlight(IEFlightSpecification iFlightSpec)
        {
            IEATCTypeOfFlight defaultValue = iFlightSpec.ATCTypeOfFlight;
            var remarks = GetATCRemarks(iFlightSpec);

            if (!(remarks is null) && remarks.Any())
            {
                // The first remark's value is preferred; the loop below only runs when it is empty
                // and takes the first non-empty value from a later remark.
                string typeOfFlightStringValue = remarks.First().TypeOfFlight;
                if (string.IsNullOrEmpty(typeOfFlightStringValue))
                {
                    foreach (var remark in remarks)
                    {
                        typeOfFlightStringValue = remark.TypeOfFlight;
                        if (!string.IsNullOrEmpty(typeOfFlightStringValue))
                        {
                            break;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(typeOfFlightStringValue))
                {
                    // The match is case-sensitive; a value with no matching type leaves the spec's
                    // existing type unchanged.
                    var foundFlightType = Aircraft.EATCTypeOfFlight.GetAllTypes().FirstOrDefault(t => t.ShortDescription == typeOfFlightStringValue);
                    if (!(foundFlightType is null))
                    {
                        defaultValue = foundFlightType;
                    }
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Rebuilds the item 18 entries this manager owns and returns the spec's own container, not
        /// a copy. Returns null only when the spec is not an EFlightSpecification. Aircraft other
        /// info and dispatch remarks are handled only when the aircraft and its ATC other info are
        /// present; DOF, DEP/DEST, TALT, RALT and TAXI are handled in every case.
        /// </summary>
        public Item18.Item18Container CreateCombinedATCRemarks(IEFlightSpecification iFlightSpec)
        {
            var flightSpec = iFlightSpec as EFlightSpecification;
            Item18.Item18Container item18Container = null;
            if (flightSpec is null)
                return item18Container;

            item18Container = flightSpec.ATCOtherInfoItem18;
            // RALT is cleared first because it is re-added below only when at least one alternate
            // identifier is collected, so a flight with none ends with no RALT entry from this
            // source.
            item18Container.ClearEntry<Item18.Entries.RALT>(Item18.Item18Sources.ATCTypeAdjustment);
            EAircraft aircraft = flightSpec.AircraftState?.Aircraft as EAircraft;
            if (aircraft is not null)
            {
                if (aircraft?.ATCInfo?.OtherInfo is not null)
                {
                    // Plan-specific entries are cleared and rebuilt from scratch, so repeated
                    // calls do not pile up old aircraft information.
                    item18Container.ClearAll(Item18.Item18Sources.DefaultPlanSpecific);
                    var planSpecificOtherInfoString = flightSpec.AircraftState?.CurrentConfiguration?.Remark18 ?? string.Empty;
                    // Aircraft other-info strings come first and the configuration's Remark18
                    // last, blank ones are dropped, and the rest are joined with single spaces and
                    // parsed as one string.
                    var otherInfoEntries = aircraft.ATCInfo.OtherInfo.Select(otherInfo => otherInfo.Information).Append(planSpecificOtherInfoString).Where(s => !string.IsNullOrWhiteSpace(s));
                    if (!item18Container.TryAddFromString(string.Join(" ", otherInfoEntries), Item18Sources.DefaultPlanSpecific, out var messages))
                    {
                        var fullMessage = string.Join(Environment.NewLine, messages);
                        // With several messages a leading newline puts each one on its own line in
                        // the exception text; a single message stays inline.
                        if (messages.Count > 1)
                            fullMessage = Environment.NewLine + fullMessage;
                        throw new ArgumentException($"Error discovered in aircraft AC6 ATC info: '{fullMessage}'");
                    }

                    IEnumerable<IEATCRemarks> remarks = new List<IEATCRemarks>();
                    try
                    {
                        // Unlike GetATCTypeOfFlight, a failure here is logged as a warning and
                        // leaves the empty list, so the dispatch remarks end up cleared instead of
                        // aborting the build.
                        remarks = GetATCRemarks(flightSpec);
                    }
                    //Only suppressing exceptions on this specific item, is such a way as to restore previous functionality for exceptions: If exceptions, then behave-as-before.
                    catch(Exception e)
                    {
                        ASLogManager
                            .Instance
                            .GetLogger(typeof(MATCRemarksManager))
                            .Warning("Exception while loading ATC remarks", e);
                    }

                    // Dispatch remarks are cleared before re-adding so the remark list matches the
                    // current matched rows only.
                    item18Container.Remarks.Clear(Item18.Item18Sources.Dispatch);
                    foreach (var remark in remarks)
                    {
                        item18Container.Remarks.AddEntry(new Item18.Entries.RMK(remark.ATCRemark, Item18.Item18Sources.Dispatch));
                    }
                }
            }

            //Flight rules is not handled here, since it is already set in flight spec (from FlightLog)

            item18Container.AddEntry(new Item18.Entries.DOF(flightSpec.DepartureTime, Item18.Item18Sources.ATCTypeAdjustment));

            //Check if ZZZZ should be used as the airport designator
            if (flightSpec.ShouldZZZZBeUsedAsDepartureAirportDesignator)
                item18Container.AddEntry(new Item18.Entries.DEP(flightSpec.DepartureAirport.Name.ToUpperInvariant(), Item18.Item18Sources.ATCTypeAdjustment));
            // DEP and DEST carry the airport name in upper case, used when the flag says the
            // designator field holds ZZZZ.
            if (flightSpec.ShouldZZZZBeUsedAsDestinationAirportDesignator)
                item18Container.AddEntry(new Item18.Entries.DEST(flightSpec.DestinationAirport.Name.ToUpperInvariant(), Item18.Item18Sources.ATCTypeAdjustment));

            // TALT is written from the DALT identifier when one is set and cleared otherwise.
            if(flightSpec.DALT is not null)
                item18Container.AddEntry(new Item18.Entries.TALT(flightSpec.DALT.Identifier, Item18.Item18Sources.ATCTypeAdjustment));
            else
                item18Container.ClearEntry<Item18.Entries.TALT>(Item18.Item18Sources.ATCTypeAdjustment);

            // Collects alternate identifiers in first-seen order without duplicates. For example,
            // ex-OPS airports A, B, A and an ERA airport C give the RALT text "A B C"; an ERA
            // airport equal to B would add nothing.
            List<string> RALTList = new List<string>();
            if (flightSpec.ExOPSAirportList is not null)
            {
                foreach (var EXOPSAirport in flightSpec.ExOPSAirportList)
                {
                    string strIdent = EXOPSAirport.Identifier;
                    if (!RALTList.Contains(strIdent))
                    {
                        RALTList.Add(strIdent);
                    }
                }
            }

            if (flightSpec.IsERAFlight)
            {
                // A null ERA airport or an empty identifier is skipped even when the flight is
                // marked ERA.
                string emergencyReserveAirportIdentifier = flightSpec.ERAAirport?.Identifier;
                if (!string.IsNullOrEmpty(emergencyReserveAirportIdentifier) && !RALTList.Contains(emergencyReserveAirportIdentifier))
                {
                    RALTList.Add(emergencyReserveAirportIdentifier);
                }
            }
            if (RALTList.Count > 0)
            {
                string RALTListString = string.Join(" ", RALTList);
                item18Container.AddEntry(new Item18.Entries.RALT(RALTListString, Item18.Item18Sources.ATCTypeAdjustment));
            }

            //Append taxi time.
            if (flightSpec.TaxiSpecification is not null && ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldIncludeTaxiInAtcFplBool && !flightSpec.WasUploadedToBrarafen && flightSpec.TaxiSpecification.TimeOut > 0)
            {
                // Formats the taxi time as at least four digits with leading zeros. Example: 15
                // becomes "0015". The entry is only added when the value is positive, the feature
                // is enabled, and the flight was not uploaded to Brarafen.
                item18Container.Remarks.AddEntry(new Item18.Entries.TAXI(string.Format("{0:D4}", flightSpec.TaxiSpecification.TimeOut), Item18.Item18Sources.ATCTypeAdjustment));
            }
            return item18Container;
        }

        /// <summary>
        /// Appends 'STAY DETAILS' to the ATCOtherInfoItem18 Container on the flight spec
        /// </summary>
        /// <param name="iFlightSpec"></param>
        public void AppendSTAYINFO(IEFlightSpecification iFlightSpec)
        {
            EFlightSpecification flightSpec = iFlightSpec as EFlightSpecification;
            if (!(flightSpec is null) && !(flightSpec.FlightRoute is null))
            {
                flightSpec.ATCOtherInfoItem18.ClearEntry<Item18.Entries.STAYINFO>(Item18.Item18Sources.ATCTypeAdjustment);
                if (flightSpec.FlightRoute.ATCStayItems is not null)
                {
                    foreach (EStay s in flightSpec.FlightRoute.ATCStayItems)
                    {
                        Item18.Entries.STAYINFO info = Item18.Entries.STAYINFO.Create(s.StayNumber, s.Information, Item18.Item18Sources.ATCTypeAdjustment);
                        if (!(info is null))
                        {
                            flightSpec.ATCOtherInfoItem18.AddEntry(info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the EET string from FIR list, returns TRUE if EET is appended and STAY DETAILS shoudl not be appended
        /// </summary>
        /// <param name="iFlightSpec"></param>
        /// <param name="iFlightLog"></param>
        public bool AppendEETFIR(IEFlightSpecification iFlightSpec, IFlightLog iFlightLog)
        {
            bool appended = false;
            EFlightSpecification flightSpec = iFlightSpec as EFlightSpecification;
            EFlightLog flightLog = iFlightLog as EFlightLog;
            if (!(flightSpec is null) && !(flightLog is null))
            {
                if (flightSpec.IncludeEETInATCRemarks && !(flightSpec.FlightRoute is null))
                {
                    if (string.IsNullOrEmpty(flightLog.EETFIR))
                    {
                        flightSpec.ATCOtherInfoItem18.ClearEntry<Item18.Entries.EET>(Item18.Item18Sources.ATCTypeAdjustment);
                    }
                    else
                    {
                        flightSpec.ATCOtherInfoItem18.AddEntry(new Item18.Entries.EET(flightLog.EETFIR, Item18.Item18Sources.ATCTypeAdjustment));
                        appended = true;
                    }
                }
                else
                {
                    flightSpec.ATCOtherInfoItem18.ClearEntry<Item18.Entries.EET>(Item18.Item18Sources.ATCTypeAdjustment);
                }
            }
            return appended;
        }

        /// <summary>
        /// Appends 'RIF'
        /// </summary>
        /// <param name="iFlightSpec"></param>
        public void AppendRIF(IEFlightSpecification iFlightSpec)
        {
            EFlightSpecification flightSpec = iFlightSpec as EFlightSpecification;
            if (flightSpec is null)
                return;
            flightSpec.ATCOtherInfoItem18.ClearEntry<Item18.Entries.RIF>(Item18.Item18Sources.ATCTypeAdjustment);
            if (flightSpec.IsReclearenceFlight && !(flightSpec.FlightRoute is null))
            {
                string overridingRoutePart = ExtractRoute(flightSpec.FlightRoute.ATCRoute, flightSpec.DestinationAirport.Identifier);
                flightSpec.ATCOtherInfoItem18.AddEntry(new Item18.Entries.RIF(overridingRoutePart, Item18.Item18Sources.ATCTypeAdjustment));
            }
            else if (ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldIncludeRifInAtcFplBool &&
                flightSpec.IsReducedContingencyFuel && 
                !(flightSpec.RCFRoute is null) &&
                !string.IsNullOrEmpty(((EFlightRoute)flightSpec.RCFRoute).ATCRoute) &&
                !string.IsNullOrEmpty(flightSpec.RCFWaypoint))
            {
                var trimmedRoute = ExtractRoute(((EFlightRoute)flightSpec.RCFRoute).ATCRoute, flightSpec.RCFAirport.Identifier);
                flightSpec.ATCOtherInfoItem18.AddEntry(new Item18.Entries.RIF($"{flightSpec.RCFWaypoint} {trimmedRoute}", Item18.Item18Sources.ATCTypeAdjustment));
            }

        }
        /// <summary>
        /// Returns the trimmed route unchanged when the airport code occurs anywhere in it,
        /// including inside a longer token. Otherwise it appends EFlightRoute.DCTString unless the
        /// route already ends with it in any letter case, then the code. For example, with code X
        /// and DCTString D, "A B" becomes "A B D X" and "A B d" becomes "A B d X".
        /// </summary>
        private static string ExtractRoute(string route, string destinationAirportICAOCode)
        {
            // Trim's remark and extract the route part, from routePart of from and to airport
            string overridingRoutePart = route.Trim();

            // Check if route has a mention of the target airport
            if (overridingRoutePart.IndexOf(destinationAirportICAOCode) < 0)
            {
                // Destination airport not on ATC route -> Add direct route to destinationAirport after.
                if (!overridingRoutePart.ToUpperInvariant().EndsWith(EFlightRoute.DCTString))
                {
                    overridingRoutePart += " " + EFlightRoute.DCTString;
                }
                overridingRoutePart += " " + destinationAirportICAOCode;
            }
            return overridingRoutePart;
        }

        /// <summary>
        /// Does nothing unless both arguments are the concrete types. The duplicate check uses
        /// Contains, which is true for an empty string, so whenever the mass string is empty
        /// (feature off or no takeoff state) the method returns before adding TOW.
        /// </summary>
        public void AppendTOW(IEFlightSpecification iFlightSpec, IFlightLog iFlightLog)
        {
            EFlightSpecification flightSpec = iFlightSpec as EFlightSpecification;
            if (flightSpec is null)
                return;
            EFlightLog flightLog = iFlightLog as EFlightLog;
            if (flightLog is null)
                return;

            //If the user wants to add TOW to ATC routes...
            UpdateFlightSpecATCItem18AircraftTakeoffMass(flightSpec, flightLog);

            //It is possible that TOW exists in the ATC remarks. In that case, there is no need to populate it.
            if (flightSpec.ATCOtherInfoItem18.ToString().Contains(flightSpec.ATCItem18AircraftTakeoffMass))
                return;
            //Otherwise, if the flight log has a takeoff state defined, populate it.
			if (flightLog.IsTakeoffStateDefined)
				flightSpec.ATCOtherInfoItem18.Remarks.AddEntry(new Item18.Entries.TOW(flightSpec.ATCItem18AircraftTakeoffMass, Item18.Item18Sources.ATCTypeAdjustment));

        }

        /// <summary>
        /// Sets the mass string to the takeoff mass in whole kilograms when the TOW feature is on
        /// and a takeoff state exists, and to an empty string otherwise. Math.Round with no mode
        /// rounds midpoints to even, so 70500.5 kg gives "70500" and 70501.5 kg gives "70502";
        /// invariant culture keeps the digits free of group separators.
        /// </summary>
        public void UpdateFlightSpecATCItem18AircraftTakeoffMass(EFlightSpecification flightSpec, EFlightLog flightLog)
        {
            if (flightSpec is null)
                return;
            if (flightLog is null)
                return;
            //If the user wants to include ATC item 18 AircraftMassTakeoff...
            if (ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldIncludeTOWInAtcFplBool)
            {
                //If the flight log has a takeoff state defined, set the item 18 attribute so that the TOW entry
                // may be added to remarks as appropriate.
                if (flightLog.IsTakeoffStateDefined)
                {
                    ASMass.ASMass mass = flightLog.TakeOffMass;
                    flightSpec.ATCItem18AircraftTakeoffMass = Math.Round(mass.In<ASMass.Kilogram>(), 0).ToString(CultureInfo.InvariantCulture);
                }
                else
                    flightSpec.ATCItem18AircraftTakeoffMass = "";
            }
            else
            {
                //Otherwise, the user does not want to include ATC item 18 AircraftMassTakeoff:
                //  ensure item 18 aircraft takeoff mass has no value so that no TOW entry will be
                //  added to remarks.
                flightSpec.ATCItem18AircraftTakeoffMass = "";
    		}
        }

        /// <summary>
        /// Resolves the user's current account to a directory location and gives its path to the
        /// CSV adapter; the cast assumes the locator returns an MDirectoryAddress.
        /// </summary>
        private Adapters.ATCRemarks.IMATCRemarksAdapter getAdapter() => new Adapters.ATCRemarks.MATCRemarksCSVAdapter(((MDirectoryAddress)(new MATCRemarksLocator()).ResolveLocation(MATCRemarksDefaultLocation.Create(User.CurrentAccount))).Path, User);

        #endregion



        #region Overridden methods


        /// <summary>
        /// This manager never builds a composite repository, so calling this throws
        /// NotSupportedException.
        /// </summary>
        protected override MGenericCompositeRepository<string, EATCRemarks> GetCompositeRepoType()
        {

            throw new NotSupportedException();

        }

        #region required overrides
        /// <summary>
        /// Remarks are read through the adapter field rather than a generic repository, so this
        /// override only throws.
        /// </summary>
        protected override MGenericRepository<string, EATCRemarks> instantiateRepository(ASInterfaces.AdapterInterfaces.IMGenericAdapter<string, EATCRemarks> adapter)
        {
            throw new NotSupportedException();
        }

        protected override ASInterfaces.AdapterInterfaces.IMAdapterFactory<string, EATCRemarks> getAdapterFacotry()
        {
            throw new NotSupportedException();
        }

        protected override ASInterfaces.EntityInterfaces.IMLocator GetLocator()
        {
            throw new NotSupportedException();
        }
        #endregion

        #endregion
    }
}
