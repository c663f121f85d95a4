/*
 * Builds an EFlightSpecification from the fields of an FLTFile record in one long, ordered pass.
 * Before each step the method stores that step's error code and text in the ref errorResult. When
 * a helper such as InitializeAirports or InitializeAircraft reports ErrorOccurred, the partly
 * built specification is returned at once; after the last step the code is set back to NotSet. The
 * order carries dependencies: departure time first, the aircraft before its configuration,
 * profiles and reserves, and flight levels before the alternate routes copy them. Fields m_user,
 * m_ATCCallsignManager, m_StandardACConfiguration and m_HasPaxBeenInitialized carry state shared
 * with the other helpers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASEnrouteTerrainAnalysis;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.FlightLoad;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.Domain.Flight;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Currency;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using ConfigurationUtilities;
using NavigationDatabase;
using NavigationDatabase.Route;
using Selnotix.Domain.Item18;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    public partial class MFlightFLTLoader
    {
        /// <summary>
        /// Returns the specification in every outcome, and a failed step is signalled only through
        /// errorResult.ErrorOccurred, so the caller has to check it before using the result. Some
        /// steps throw instead: an unknown LoadType or ATCFlightRules value, a malformed UniqueId
        /// or SchGuid, or a null flightListSource. FLT itself is modified, because ATCRoute has the
        /// departure and destination codes removed. When recalcFlight is given, a positive
        /// recalcFlight.FlightLevel overrides the file's level and the optimisation alternative
        /// profiles are filled in.
        /// </summary>
        public EFlightSpecification ToFlightSpec(FLTFile FLT, string flightListSource, ref FlightSpecificationErrorResult errorResult, IERecalcFlightSpecification recalcFlight = null)
        {
            // Start time for the elapsed-seconds log written just before the final return; the
            // early error returns skip that log.
            DateTime newBenchMark = DateTime.Now;
            ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).InfoFormat("PPS-4981 ToFlightSpec - Convert to flightspec: {0}", FLT);
            FlightListSource parsedFlightListSource = FlightListSource.BraraFen;
            // Spaces are turned into underscores so a display name such as "Scheduled Flights"
            // matches the enum member Scheduled_Flights. Any value that is unknown falls back to
            // BraraFen. A null flightListSource throws on Replace before the fallback is
            // reached.
            if (!Enum.TryParse<FlightListSource>(flightListSource.Replace(" ", "_"), true, out parsedFlightListSource))
            {
                // Enum.TryParse writes default(FlightListSource) to the out variable when it
                // fails, so this reassignment is what makes BraraFen the fallback instead of
                // whichever member has the value zero.
                parsedFlightListSource = FlightListSource.BraraFen;
            }

            Guid gufi;
            // A missing or unparsable Gufi does not fail the load: a new Guid is generated
            // instead, so a file without a Gufi yields a different identifier on every call.
            if (!Guid.TryParse(FLT.Gufi ?? string.Empty, out gufi))
            {
                gufi = Guid.NewGuid();
            }
            var flightSpecification = new EFlightSpecification(m_user, gufi);
            // Marks the specification as being built from file data for the whole method. It is
            // reset to false only just before the successful return, so every early error return
            // hands back a specification with the flag still true.
            flightSpecification.IsConstructionFromCBFlightInProgress = true;
            flightSpecification.User = m_user;

            // An empty ApplicationVersion keeps whatever value the constructor gave the
            // specification.
            if (!string.IsNullOrEmpty(FLT.ApplicationVersion))
            {
                flightSpecification.ApplicationVersion = FLT.ApplicationVersion;
            }
            // ShouldInitializeFlightlevel is true only for Scheduled_Flights; every other parsed
            // source, including the BraraFen fallback, sets it false.
            flightSpecification.ShouldInitializeFlightlevel = (parsedFlightListSource ==
                                                               FlightListSource.Scheduled_Flights);

            if (flightSpecification.FlightLevelOptimizationSpecification != null && parsedFlightListSource ==
                FlightListSource.Scheduled_Flights)
            {
                // For scheduled flights the optimum flight level switch comes from the user's
                // feature configuration, not from the file; other sources keep the value the
                // specification was constructed with.
                var shouldActivateOptimumFL =
                    ConfigurationHelper.GetConfiguration(m_user).Features.OptimumFlDefaultOnBool;
                flightSpecification.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization =
                    shouldActivateOptimumFL;
            }

            // Cargo is the default load type. This Enum.Parse overload is case-sensitive and
            // throws ArgumentException for a name not in ELoadTypes, so "payload" in lower case
            // aborts the load. A valid name other than PAYLOAD or ZFM keeps the cargo type.
            IELoadType selectedLoadType = new ECargoType();
            if (!string.IsNullOrEmpty(FLT.LoadType))
            {
                switch ((ELoadTypes)Enum.Parse(typeof(ELoadTypes), FLT.LoadType))
                {
                    case ELoadTypes.PAYLOAD:
                        selectedLoadType = new EPayloadType();
                        break;
                    case ELoadTypes.ZFM:
                        selectedLoadType = new EZeroFuelMassType();
                        break;
                }
            }
            flightSpecification.SelectedLoadType = selectedLoadType;
            // The file's UseEasaFuelScheme is taken first and then replaced by the user's feature
            // setting when the source is Scheduled_Flights, so for scheduled flights the file
            // value has no effect.
            flightSpecification.UseEasaFuelScheme = FLT.UseEasaFuelScheme;
            if (parsedFlightListSource == FlightListSource.Scheduled_Flights)
            {
                flightSpecification.UseEasaFuelScheme =
                    ConfigurationHelper.GetConfiguration(m_user).Features.UseEasaFuelSchemeBool;
            }
            // Climb data adjustments are converted from the file's value by a static helper on
            // EFlightSpecification, the same way for every flight list source.
            flightSpecification.ClimbDataAdjustments = EFlightSpecification.GetClimbDataAdjustments(FLT.ClimbDataAdjustments);

            // Each step is preceded by storing its error code and text. Because errorResult is a
            // ref parameter, the caller's variable already holds this code if the step throws,
            // which identifies the step that was running.
            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingSTD,FlightSpecificationErrorTexts.ErrorSettingSTD);
            // Everything below that reads DepartureTime, namely the arrival date, the navigation
            // data for avoided FIRs, the callsign look-up and the departure-alternate procedures,
            // comes after this step.
            InitializeSTD(FLT, flightSpecification, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            int hours;
            int minutes;
            // ScheduledTimeOfArrival is accepted only as exactly four digits in HHmm form and is
            // put on the calendar date of departure; if that moment is earlier than the full
            // departure time, one day is added. Example: departure 23:10 with "0140" gives 01:40
            // the next day. Departure 10:00:30 with "1000" also rolls over because seconds are
            // compared too. "2530" passes TryParse and then makes the DateTime constructor throw,
            // while any other unusable value leaves the arrival time unchanged.
            if (!string.IsNullOrEmpty(FLT.ScheduledTimeOfArrival) &&
                FLT.ScheduledTimeOfArrival.Length == 4 &&
                int.TryParse(FLT.ScheduledTimeOfArrival.Substring(0, 2), out hours) &&
                int.TryParse(FLT.ScheduledTimeOfArrival.Substring(2, 2), out minutes))
            {
                var arrivalTicks = flightSpecification.DepartureTime.Ticks;
                var datetime = new DateTime(flightSpecification.DepartureTime.Year,
                                                                          flightSpecification.DepartureTime.Month,
                                                                          flightSpecification.DepartureTime.Day, hours,
                                                                          minutes, 0);
                var datetimeTicks = datetime.Ticks;
                if (arrivalTicks > datetimeTicks)
                {
                    datetime = datetime.AddDays(1);
                }
                flightSpecification.ScheduledTimeOfArrival = datetime;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingAirports,FlightSpecificationErrorTexts.ErrorInitializingAirports);
            // Later steps dereference DepartureAirport and DestinationAirport without null checks,
            // for example in the flight level and callsign steps, so they rely on this step having
            // set both.
            InitializeAirports(FLT, flightSpecification, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            flightSpecification.ShouldZZZZBeUsedAsDepartureAirportDesignator = FLT.ZZZZAsDep;
            flightSpecification.ShouldZZZZBeUsedAsDestinationAirportDesignator = FLT.ZZZZAsDest;

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingRunways,FlightSpecificationErrorTexts.ErrorInitializingRunways);
            InitializeRunways(FLT, flightSpecification, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingReclearanceInFlight,FlightSpecificationErrorTexts.ErrorInitializingReclearanceInFlight);
            flightSpecification.IsReclearenceFlight = FLT.IsReclearenceFlight;

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingAircraft,FlightSpecificationErrorTexts.ErrorInitializingAircraft);
            // The aircraft must be in place before the ATC type of flight default, the cruise
            // profiles, the contingency reserves and the flight rules fallback, all of which read
            // flightSpecification.Aircraft below.
            InitializeAircraft(FLT, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingAircraftMassLimits, FlightSpecificationErrorTexts.ErrorInitializingAircraftMassLimits);
            InitializeAircraftMassLimits(FLT, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            // An empty Item18Container is used when the file has no item 18 data, so
            // ATCOtherInfoItem18 is not left null for such files.
            if (!string.IsNullOrEmpty(FLT.Item18Data))
            {
                flightSpecification.ATCOtherInfoItem18 = Item18Serializer.Deserialize(FLT.Item18Data);
            } else
            {
                flightSpecification.ATCOtherInfoItem18 = new Item18Container();
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingAvoidFIR, FlightSpecificationErrorTexts.ErrorSettingAvoidFIR);
            // AvoidFIRList is replaced with a new list on every load, so it starts empty even when
            // the file names nothing to avoid.
            flightSpecification.AvoidFIRList = new List<IEAirspace>();
            if (!string.IsNullOrWhiteSpace(FLT.AvoidFIR))
            {
                // Runs of whitespace become single spaces before splitting, so "AB   ABCD" gives
                // the tokens "AB" and "ABCD". Leading or trailing whitespace still produces empty
                // tokens, which match neither length test and are skipped.
                var avoidedFirList = Regex.Replace(FLT.AvoidFIR, @"\s+", " ").Split(" ".ToCharArray());
                // Navigation data is fetched for the departure time, so the FIR set matches the
                // date of the flight.
                var navigationRepository = NavigationDataManagerAccessor.Instance(flightSpecification.DepartureTime, true)
                    .Repository;
                
                foreach (var firCode in avoidedFirList)
                {
                    // A two-character token is a region code and adds every FIR airspace of that
                    // region; a four-character token adds only the first FIR whose Identifier
                    // matches. Other lengths are ignored, both comparisons are case-sensitive, and
                    // a FIR named twice, or by both region and identifier, is added twice.
                    if (firCode.Length == 2)
                    {
                        foreach (var firAirspaceArea in navigationRepository.Airspaces.Where(a => a.Type.Code.Equals("FIR") && a.RegionCode.Equals(firCode)))
                        {
                            flightSpecification.AvoidFIRList.Add(firAirspaceArea);
                        }
                    }

                    if (firCode.Length == 4)
                    {
                        var areaWithGivenIdentifier =
                            navigationRepository.Airspaces.FirstOrDefault(a => a.Type.Code.Equals("FIR") && a.Identifier.Equals(firCode));
                        if (areaWithGivenIdentifier != null)
                        {
                            flightSpecification.AvoidFIRList.Add(areaWithGivenIdentifier);
                        }
                    }
                }
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingAvoidCountry,FlightSpecificationErrorTexts.ErrorSettingAvoidCountry);
            // Countries are matched by exact, case-sensitive equality with the display item's
            // Value; unknown codes are dropped without a warning, and the list is rebuilt from
            // scratch on each load.
            flightSpecification.AvoidCountryList = new List<ICountryDisplayItem>();
            if (!string.IsNullOrWhiteSpace(FLT.AvoidCountry))
            {
                var avoidedCountryList = Regex.Replace(FLT.AvoidCountry, @"\s+", " ").Split(' ');
                var countryDisplayItemList = Entity.AvoidCountry.CountryListHelper.GetCountryDisplayItems();

                foreach (var avoidedCountry in avoidedCountryList)
                {
                    var areaWithGivenIdentifier =
                        countryDisplayItemList.FirstOrDefault(a => a.Value.Equals(avoidedCountry));
                    if (areaWithGivenIdentifier != null)
                    {
                        flightSpecification.AvoidCountryList.Add(areaWithGivenIdentifier);
                    }
                }
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingATCTypeOfFlight,FlightSpecificationErrorTexts.ErrorSettingATCTypeOfFlight);
            // The aircraft's default type of flight applies unless the file names one, in which
            // case a new EATCTypeOfFlight is built from the raw file text.
            IEATCTypeOfFlight typeOfFlight = flightSpecification.Aircraft.ATCInfo.DefaultTypeOfFlight;
            if (!string.IsNullOrEmpty(FLT.ATCTypeOfFlight))
            {
                typeOfFlight = new SelnoTix.Domain.Aircraft.EATCTypeOfFlight(FLT.ATCTypeOfFlight);
            }
            flightSpecification.ATCTypeOfFlight = typeOfFlight;

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingFlightLevel,FlightSpecificationErrorTexts.ErrorSettingFlightLevel);
            int flightlevelFromFlt;
            // Precedence: a numeric FL from the file is set first as a user override, then a
            // recalculation with a positive FlightLevel replaces it as an automatic upgrade, and
            // only if the level is still zero and the destination has a position is a level
            // generated. Example: FL "350" with recalcFlight.FlightLevel 370 ends at 370; FL "abc"
            // with no recalcFlight leaves zero and triggers the generated level.
            if (!string.IsNullOrEmpty(FLT.FL) && int.TryParse(FLT.FL, out flightlevelFromFlt))
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Debug("Setting FL of flight to flightlevel specified in the FLT file");
                flightSpecification.SetFlightLevel(flightlevelFromFlt, EFlightLevelSource.UserOverrideOnFailedChecks);
            }

            if (recalcFlight != null && recalcFlight.FlightLevel > 0)
            {
                flightSpecification.SetFlightLevel(recalcFlight.FlightLevel, EFlightLevelSource.AutoFlUpgrade);
            }
            ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                .DebugFormat("FL of flight is: {0}", flightSpecification.Flightlevel);
            if (flightSpecification.Flightlevel == 0 && flightSpecification.DestinationAirport.Position!=null)
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Debug("Setting FL of flight by invoking MFlightLevelCalculator.GetInitialFlightlevel");
                var initialFlightlevel =
                    MFlightLevelCalculator.GetInitialFlightlevel(flightSpecification, flightSpecification.DepartureAirport,
                        flightSpecification.DestinationAirport, false);
                flightSpecification.SetFlightLevel(initialFlightlevel, EFlightLevelSource.Generated);
            }

            // The first alternate follows the same pattern as the main level: FLA1 from the file
            // if numeric, otherwise a level generated from the destination to ALT1 when both
            // positions are known. The last argument is true here and in the ALT2 call, false for
            // the main route and DALT.
            if (flightSpecification.ALT1 != null)
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .DebugFormat("FLA1 of flight is {0}", FLT.FLA1);
                int flightlevelAlt1 = 0;
                if (int.TryParse(FLT.FLA1, out flightlevelAlt1))
                {
                    flightSpecification.SetFlightLevelAlt1(flightlevelAlt1, EFlightLevelSource.UserOverrideOnFailedChecks);
                }
                if (flightSpecification.FlightlevelAlt1 == 0 && flightSpecification.DestinationAirport.Position != null && flightSpecification.ALT1.Position != null)
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .Debug("Setting Alt1 FL of flight by invoking MFlightLevelCalculator.GetInitialFlightlevel");
                    var initialFlightlevelAlt1 =
                        MFlightLevelCalculator.GetInitialFlightlevel(flightSpecification, flightSpecification.DestinationAirport,
                            flightSpecification.ALT1, true);
                    flightSpecification.SetFlightLevelAlt1(initialFlightlevelAlt1, EFlightLevelSource.Generated);
                }
            }
            if (flightSpecification.ALT2 != null)
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .DebugFormat("FLA2 of flight is {0}", FLT.FLA2);
                int flightLevelAlt2 = 0;
                if (int.TryParse(FLT.FLA2, out flightLevelAlt2))
                {
                    flightSpecification.SetFlightLevelAlt2(flightLevelAlt2, EFlightLevelSource.UserOverrideOnFailedChecks);
                }
                if (flightSpecification.FlightlevelAlt2 == 0)
                {
                    var referenceAirport = flightSpecification.DestinationAirport;
                    // In the non-JAR case, the second alternate is measured from ALT1 instead of
                    // from the destination. The same choice of reference airport and runway is
                    // made again when the ALT2 route is built. UseNONJARCalculation is only
                    // assigned from the file further down, so the file's NONJAR flag is read
                    // directly here.
                    if (FLT.NONJAR)
                    {
                        referenceAirport = flightSpecification.ALT1;
                    }
                    // The null-conditional on referenceAirport covers the NONJAR case where ALT1
                    // is missing; then no ALT2 level is generated and FlightlevelAlt2 stays zero.
                    if (referenceAirport?.Position != null && flightSpecification.ALT2.Position != null)
                    {
                        ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                            .Debug("Setting Alt2 FL of flight by invoking MFlightLevelCalculator.GetInitialFlightlevel");
                        var initialFlightlevelAlt2 =
                            MFlightLevelCalculator.GetInitialFlightlevel(flightSpecification, referenceAirport,
                                flightSpecification.ALT2, true);
                        flightSpecification.SetFlightLevelAlt2(initialFlightlevelAlt2, EFlightLevelSource.Generated);
                    }
                }
            }
            // The departure alternate level is measured from the departure airport to DALT. FLDALT
            // is parsed again when the DALT route is built, and that second parse sets the same
            // user override once more.
            if (flightSpecification.DALT != null)
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .DebugFormat("FLDALT of flight is {0}", FLT.FLDALT);
                int flightlevelDAlt = 0;
                if (int.TryParse(FLT.FLDALT, out flightlevelDAlt))
                {
                    flightSpecification.SetFlightLevelDAlt(flightlevelDAlt, EFlightLevelSource.UserOverrideOnFailedChecks);
                }
                if (flightSpecification.FlightlevelDAlt == 0 && flightSpecification.DepartureAirport.Position != null && flightSpecification.DALT.Position != null)
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .Debug("Setting DAlt FL of flight by invoking MFlightLevelCalculator.GetInitialFlightlevel");
                    var initialFlightlevelDAlt =
                        MFlightLevelCalculator.GetInitialFlightlevel(flightSpecification,
                            flightSpecification.DepartureAirport, flightSpecification.DALT, false);
                    flightSpecification.SetFlightLevelDAlt(initialFlightlevelDAlt, EFlightLevelSource.Generated);
                }
            }
            ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
    .DebugFormat("All flightlevels set. Flightlevel is {0}. FlightlevelAlt1 is {1}. FlightlevelAlt2 is {2}", flightSpecification.Flightlevel.ToString(), flightSpecification.FlightlevelAlt1.ToString(), flightSpecification.FlightlevelAlt2.ToString());

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingFlightNumberAndATCCallsign, FlightSpecificationErrorTexts.ErrorSettingFlightNumberAndATCCallsign);
            // FLTNumber is always taken from Ident, even when empty, while ATCId from the file
            // replaces the callsign only when present.
            flightSpecification.FLTNumber = FLT.Ident;
            if (!string.IsNullOrEmpty(FLT.ATCId))
            {
                flightSpecification.ATCCallsign = FLT.ATCId;
            }
            // The callsign manager is given the flight number, departure airport identifier,
            // departure time and current callsign. When it holds callsigns for them, its answer
            // overwrites the callsign from the file; the last argument tells it whether the flight
            // came from the Scheduled_Flights source.
            var atcCallsignSpecification =
                new ATCCallSignSpecification(flightSpecification.FLTNumber,
                    flightSpecification.DepartureAirport.Identifier, flightSpecification.DepartureTime,
                    flightSpecification.ATCCallsign);
            if (!m_ATCCallsignManager.IsATCCallsignsEmpty(atcCallsignSpecification))
            {
                flightSpecification.ATCCallsign = m_ATCCallsignManager.GetATCCallsign(atcCallsignSpecification,
                    parsedFlightListSource == FlightListSource.Scheduled_Flights);
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingCommercialFlightNumber,FlightSpecificationErrorTexts.ErrorSettingCommercialFlightNumber);
            flightSpecification.CommercialFlightNumber = FLT.CommercialFlightNumber;
            flightSpecification.URFMilitaryId = FLT.URFMilitaryId;
            flightSpecification.URFId = FLT.URFId;

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingAndSettingAircraftConfiguration, FlightSpecificationErrorTexts.ErrorInitializingAndSettingAircraftConfiguration);
            // m_StandardACConfiguration is refreshed from the default aircraft configuration only
            // for scheduled flights; for other sources the field keeps whatever it held from an
            // earlier call on this instance. It is set before InitializeAircraftConfiguration
            // runs.
            if (parsedFlightListSource == FlightListSource.Scheduled_Flights)
            {
                m_StandardACConfiguration = GetDefaultAircraftConfiguration(flightSpecification);
            }
            InitializeAircraftConfiguration(FLT, flightSpecification, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }
            
            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingAircraftCruiseProfile, FlightSpecificationErrorTexts.ErrorSettingAircraftCruiseProfile);
            InitializeAircraftCruiseProfile(FLT, flightSpecification, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            // The alternate cruise profile is chosen by numeric CruiseProfileId from the aircraft
            // type's list. A non-numeric value is ignored silently; a numeric ID not on the
            // aircraft is logged and leaves CurrentAlternateCruiseProfile unchanged. The casts
            // require EAircraftType, EAircraftCruiseProfile and EAircraftState as the concrete
            // types.
            if (!string.IsNullOrEmpty(FLT.AlternateCruiseProfile))
            {
                var cruiseProfileId = 0;
                if (int.TryParse(FLT.AlternateCruiseProfile, out cruiseProfileId))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .DebugFormat("Found alternate cruise profile with ID: {0}", cruiseProfileId);
                    var altCruiseProfile =
                        (flightSpecification.Aircraft.Type as EAircraftType).CruiseProfileList
                        .Where(cp => ((EAircraftCruiseProfile)cp).CruiseProfileId == cruiseProfileId).FirstOrDefault();
                    if (altCruiseProfile != null)
                    {
                        (flightSpecification.AircraftState as EAircraftState).CurrentAlternateCruiseProfile = altCruiseProfile;
                    }
                    else
                    {
                        ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                            .DebugFormat("Unable to find the specified alternate cruise profile on the airraft");
                    }
                }
            }

            // Only during recalculation are the optimisation's alternative profiles taken from the
            // aircraft type by position: the second entry becomes AlternativeProfile and the third
            // SecondAlternativeProfile. With two profiles only the first is set, with one neither.
            // LoweredWeight is one tonne whenever the type is an EAircraftType, whatever the
            // profile count.
            if (flightSpecification.FlightLevelOptimizationSpecification != null && recalcFlight != null)
            {
                var aircraftType = flightSpecification.Aircraft.Type as EAircraftType;
                if (aircraftType != null)
                {
                    if (aircraftType.CruiseProfileList.Count() > 1)
                    {
                        flightSpecification.FlightLevelOptimizationSpecification.AlternativeProfile =
                            aircraftType.CruiseProfileList.Skip(1).First();
                    }
                    if (aircraftType.CruiseProfileList.Count() > 2)
                    {
                        flightSpecification.FlightLevelOptimizationSpecification.SecondAlternativeProfile =
                            aircraftType.CruiseProfileList.Skip(2).First();
                    }

                    flightSpecification.FlightLevelOptimizationSpecification.LoweredWeight =
                        ASMass.Create<Tonne>(1);
                }
            }
            
            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorInitializingFuelAndFuelPolicy, FlightSpecificationErrorTexts.ErrorInitializingFuelAndFuelPolicy);
            // Fuel and fuel policy receive the parsed source and recalcFlight in addition to the
            // file.
            InitializeFuelAndFuelPolicy(FLT, flightSpecification, parsedFlightListSource, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            // Fuel cost per liter and aircraft price are applied only as a pair: if either string
            // is empty, neither is set. A parse failure of either logs one warning that does not
            // say which value failed.
            if (!string.IsNullOrEmpty(FLT.FuelCostPerLiter) && !string.IsNullOrEmpty(FLT.AircraftPrice))
            {
                double fuelCostPerLiterAsDouble;
                double aircraftPriceAsDouble = 0d;

                if (!parsePPSDouble(FLT.FuelCostPerLiter, out fuelCostPerLiterAsDouble) ||
                    (!parsePPSDouble(FLT.AircraftPrice, out aircraftPriceAsDouble)))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .Warning("Unable to parse fuel cost per liter or aircraft cost");
                }


                // The fuel cost is stored as a Dollar amount, while the aircraft's OperationalCost
                // takes the plain number.
                flightSpecification.FuelCostPerLiter = ASMoney.Create<Dollar>(fuelCostPerLiterAsDouble);
                flightSpecification.Aircraft.OperationalCost = aircraftPriceAsDouble;
            }

            // Cost per pound is independent of the per-liter pair above and is read whenever
            // FuelCostPerLbs is present.
            if (!string.IsNullOrEmpty(FLT.FuelCostPerLbs))
            {
                double fuelCostPerLbsAsDouble;
                if (!parsePPSDouble(FLT.FuelCostPerLbs, out fuelCostPerLbsAsDouble))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .Warning("Unable to parse fuel cost per lbs");
                }

                flightSpecification.FuelCostPerLbs = ASMoney.Create<Dollar>(fuelCostPerLbsAsDouble);
            }

            flightSpecification.DepartureFuelPrice = string.IsNullOrEmpty(FLT.DepFuelPrice) ? 0 : Convert.ToDouble(FLT.DepFuelPrice, CultureInfo.CreateSpecificCulture("en-GB"));
            flightSpecification.DestinationFuelPrice = string.IsNullOrEmpty(FLT.DestFuelPrice) ? 0 : Convert.ToDouble(FLT.DestFuelPrice, CultureInfo.CreateSpecificCulture("en-GB"));

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingFlightRules, FlightSpecificationErrorTexts.ErrorInitializingFlightRules);
            // An explicit code wins: I, V, Y and Z map to instrument, visual, IFR-then-VFR and
            // VFR-then-IFR, and any other value, lower case included, throws. Without a code,
            // aircraft rules "V" in any case select visual; otherwise the airports' IFR flags
            // decide, departure first. Example: when neither airport is IFR, the departure test
            // matches first and VFR-then-IFR is chosen.
            if (FLT.ATCFlightRules != null)
            {
                switch (FLT.ATCFlightRules)
                {
                    case "I":
                        flightSpecification.FlightRules = new EInstrumentalFlightRules();
                        break;
                    case "V":
                        flightSpecification.FlightRules = new EVisualFlightRules();
                        break;
                    case "Y":
                        flightSpecification.FlightRules = new IFRThenVFRFlightRule();
                        break;
                    case "Z":
                        flightSpecification.FlightRules = new VFRThenIFRFlightRule();
                        break;
                    default:
                        throw new Exception("Unknown flight rules type");
                }
            } else if (flightSpecification.Aircraft != null &&
                       !string.IsNullOrEmpty(flightSpecification.Aircraft.ATCInfo.Rules) &&
                       flightSpecification.Aircraft.ATCInfo.Rules.ToUpper().Equals("V"))
            {
                flightSpecification.FlightRules = new EVisualFlightRules();
            } else if (!flightSpecification.DepartureAirport.IFR)
            {
                flightSpecification.FlightRules = new VFRThenIFRFlightRule();
            } else if (!flightSpecification.DestinationAirport.IFR)
            {
                flightSpecification.FlightRules = new IFRThenVFRFlightRule();
            }
            else
            {
                flightSpecification.FlightRules = new EInstrumentalFlightRules();
            }

            flightSpecification.UpdateFlightRules();

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingATCRoute,FlightSpecificationErrorTexts.ErrorSettingATCRoute);
            // Read once and passed to every GetApproach call below, for the main route and each
            // alternate.
            var onlyRouteToFixOnApproach = ConfigurationHelper.GetConfiguration(flightSpecification.User).Features
                .ShouldAlwaysConnectApproachesToStarsBool;

            if (!string.IsNullOrEmpty(FLT.ATCRoute))
            {
                // The departure and destination codes are removed from the route text, and the
                // result is written back into FLT itself. Replace removes every occurrence,
                // including inside longer tokens, and throws if ADEP or DEST is null or empty.
                var depCode = FLT.ADEP;
                var destCode = FLT.DEST;
                FLT.ATCRoute = FLT.ATCRoute.Replace(depCode, "");
                FLT.ATCRoute = FLT.ATCRoute.Replace(destCode, "");

                if (flightSpecification.IsReclearenceFlight && !string.IsNullOrEmpty(FLT.RIFDP))
                {
                    FLT.ATCRoute.ToUpperInvariant().Contains(FLT.RIFDP.ToUpperInvariant());
                }
                EFlightRoute editedFlightRoute = null;

                var atcRoute = FLT.ATCRoute;
                // Stays take one of two forms. Without structured Stay entries, the STAYTime
                // duration is worked into the route text by SetStayDurationInATCRoute; with
                // entries, the text is left as it is and the entries are attached to the route
                // afterwards.
                if (FLT.Stay == null || !FLT.Stay.Any())
                {
                    atcRoute = FLT.ATCRoute.SetStayDurationInATCRoute(FLT.STAYTime);
                }

                // An empty RouteId builds a custom route from the text; otherwise a company route
                // identified by RouteId and RouteName is built, with
                // UseSpecifiedATCRoutingForFiling passed straight from the file.
                if (string.IsNullOrEmpty(FLT.RouteId))
                {
                    editedFlightRoute = flightSpecification.CreateCustomFlightRoute(atcRoute, FLT.SIDId, FLT.STARId, FLT.RouteId, FLT.RouteName, "", FLT.RouteRemark, FLT.RouteSource);
                }
                else
                {
                    editedFlightRoute = flightSpecification.CreateCompanyFlightRoute(FLT.UseSpecifiedATCRoutingForFiling,atcRoute, FLT.RouteId, FLT.RouteName, "", FLT.RouteRemark, FLT.SIDId, FLT.STARId, false);
                }

                if (editedFlightRoute != null)
                {
                    // The route's rules are derived for the DESTINATION leg from the
                    // specification, so they reflect the FlightRules chosen above.
                    editedFlightRoute.FlightRules = EFlightRule.GetFlightRules(SpecificRouteType.DESTINATION, flightSpecification);
                }
                // Structured Stay entries replace the route's stay items, each copied with its
                // duration, ICAO code and airport name. Without them, STAYInfo and STAYFuel go
                // onto the first stay item already on the route; STAYFuel is read as pounds and
                // stays zero when empty.
                if (FLT.Stay != null && FLT.Stay.Any())
                {
                    editedFlightRoute.ATCStayItems =
                        FLT.Stay.Select(stay => new EStay(){Duration = stay.Duration,StayIcao = stay.ICAOCode,StayAirport = stay.AirportName}).ToList();
                }
                else if (!string.IsNullOrWhiteSpace(FLT.STAYInfo) && editedFlightRoute.ATCStayItems != null  && editedFlightRoute.ATCStayItems.Count > 0)
                {
                    var firstStayItem = editedFlightRoute.ATCStayItems.First();
                    var fuel = 0.0;
                    if (!string.IsNullOrEmpty(FLT.STAYFuel))
                    {
                        parsePPSDouble(FLT.STAYFuel,out fuel);
                    }
                    firstStayItem.Fuel = ASMass.Create<Pound>(fuel);
                    firstStayItem.Information = FLT.STAYInfo;
                }

                flightSpecification.FlightRoute = editedFlightRoute;
                // The route is resolved right after being assigned; the check before
                // InitializeAdequateAirports resolves it again only if ResolvedAtcRoute is still
                // null.
                SetResolvedRoute(flightSpecification, flightSpecification.FlightRoute);
            }

            if (flightSpecification.ALT1 != null && !string.IsNullOrEmpty(FLT.ATCA1))
            {
                // When EstimatedArrivalTime is DateTime.MinValue, the departure time dates the
                // procedure look-ups instead.
                var eta = flightSpecification.EstimatedArrivalTime == DateTime.MinValue ? flightSpecification.DepartureTime : flightSpecification.EstimatedArrivalTime;
                var flightRoute = flightSpecification.ALT1FlightRouteController.CreateFlightRoute(
                    EFlightRule.GetFlightRules(SpecificRouteType.FIRSTALT,flightSpecification), FLT.ATCA1);
                flightRoute.RouteSource = ERouteSource.CustomRouteSource;
                // The leg out of the destination starts with a missed approach when DEPALT1Id is
                // set and DEPTYPEALT1 is MAP, otherwise with a SID; both use the destination
                // runway. The STAR and approach use ALT1 and the ALT1 runway.
                if (!string.IsNullOrEmpty(FLT.DEPALT1Id) && FLT.DEPTYPEALT1 == FLTFile.DepType.MAP)
                {
                    var missedApproach = GetMissedApproach(flightSpecification.DestinationAirport, eta, FLT.DEPALT1Id,FLT.DestinationRunway);
                    var source = missedApproach.GetSIDSource(FLT.DEPALT1Source);
                    flightRoute.SetSID(missedApproach,source);
                }
                else
                {
                    var sid = GetSID(flightSpecification.DestinationAirport, eta, flightRoute, FLT.DEPALT1Id,FLT.DestinationRunway);
                    var source = sid.GetSIDSource(FLT.DEPALT1Source);
                    flightRoute.SetSIDWithSource(sid, source);
                }

                var star = GetSTAR(flightSpecification.ALT1, eta,flightRoute, FLT.STARALT1Id,FLT.ALT1Runway);
                var sidSource = star.GetSTARSource(FLT.STARALT1Source);
                flightRoute.SetSTARWithSource(star,sidSource);

                // An approach is looked up only when the file names one and
                // ShouldApproachBeFoundFromFltApproachId agrees for the path identifier; otherwise
                // the route keeps the approach it already had.
                if (!string.IsNullOrEmpty(FLT.ApproachALT1Id) && ShouldApproachBeFoundFromFltApproachId(flightSpecification.ALT1, flightRoute, FLT.ApproachALT1PathIdentifier))
                {
                    var approach = GetApproach(flightSpecification.ALT1, eta,flightRoute, flightRoute.STAR, onlyRouteToFixOnApproach,FLT.ApproachALT1Id,FLT.ALT1Runway, true, FLT.ApproachALT1PathIdentifier);
                    flightRoute.Approach = approach;
                }

                const bool shouldRouteBeResolved = true;
                // Custom or company route is chosen by Alt1RouteId, as for the main route; the
                // prepared flightRoute goes to the controller either way and resolution is
                // requested.
                if (string.IsNullOrEmpty(FLT.Alt1RouteId))
                {
                    flightSpecification.ALT1Route = flightSpecification.ALT1FlightRouteController.CreateCustomFlightRoute(flightRoute, FLT.ATCA1, shouldRouteBeResolved);
                }
                else
                {
                    flightSpecification.ALT1Route = flightSpecification.ALT1FlightRouteController.CreateCompanyFlightRoute(flightRoute, FLT.Alt1RouteId, FLT.Alt1RouteName, "", FLT.Alt1RouteRemark, shouldRouteBeResolved); 
                }

                if (flightSpecification.ALT1Route != null)
                {
                    // The alternate's level was settled in the flight level step above, which is
                    // why this route is built after it.
                    flightSpecification.ALT1Route.FlightLevel = flightSpecification.FlightlevelAlt1;
                }

                SetResolvedRoute(flightSpecification, flightSpecification.ALT1Route);
            }
            else
            {
                // Without ALT1 or ATCA1 text, any ALT1 route is cleared, so the specification
                // carries no stale first alternate route.
                flightSpecification.ALT1Route = null;
            }

            if (flightSpecification.ALT2 != null && !string.IsNullOrEmpty(FLT.ATCA2))
            {

                // ALT2's departure procedure starts from the destination and its runway, or from
                // ALT1 and the ALT1 runway when NONJAR is set; the STAR and approach always use
                // ALT2 and the ALT2 runway.
                var referenceAirport = flightSpecification.DestinationAirport;
                var referenceRunway = FLT.DestinationRunway;
                if (FLT.NONJAR)
                {
                    referenceAirport = flightSpecification.ALT1;
                    referenceRunway = FLT.ALT1Runway;
                }
                var eta = flightSpecification.EstimatedArrivalTime == DateTime.MinValue ? flightSpecification.DepartureTime : flightSpecification.EstimatedArrivalTime;
                var flightRoute = flightSpecification.ALT2FlightRouteController.CreateFlightRoute(
                    EFlightRule.GetFlightRules(SpecificRouteType.SECONDALT,flightSpecification), FLT.ATCA2);
                flightRoute.RouteSource = ERouteSource.CustomRouteSource;
                if (!string.IsNullOrEmpty(FLT.DEPALT2Id) && FLT.DEPTYPEALT2 == FLTFile.DepType.MAP)
                {
                    var missedApproach = GetMissedApproach(referenceAirport, eta, FLT.DEPALT2Id,referenceRunway);
                    var source = missedApproach.GetSIDSource(FLT.DEPALT2Source);
                    flightRoute.SetSID(missedApproach,source);
                }
                else
                {
                    var sid = GetSID(referenceAirport, eta, flightRoute, FLT.DEPALT2Id,referenceRunway);
                    var source = sid.GetSIDSource(FLT.DEPALT2Source);
                    flightRoute.SetSIDWithSource(sid, source);
                }

                var star = GetSTAR(flightSpecification.ALT2, eta,flightRoute, FLT.STARALT2Id,FLT.ALT2Runway);
                var sidSource = star.GetSTARSource(FLT.STARALT2Source);
                flightRoute.SetSTARWithSource(star,sidSource);

                if (!string.IsNullOrEmpty(FLT.ApproachALT2Id) && ShouldApproachBeFoundFromFltApproachId(flightSpecification.ALT2, flightRoute,FLT.ApproachALT2PathIdentifier))
                {
                    var approach = GetApproach(flightSpecification.ALT2, eta,flightRoute, flightRoute.STAR, onlyRouteToFixOnApproach,FLT.ApproachALT2Id,FLT.ALT2Runway, true, FLT.ApproachALT2PathIdentifier);
                    flightRoute.Approach = approach;
                }

                const bool shouldRouteBeResolved = true;
                if (string.IsNullOrEmpty(FLT.Alt2RouteId))
                {
                    flightSpecification.ALT2Route = flightSpecification.ALT2FlightRouteController.CreateCustomFlightRoute(flightRoute, FLT.ATCA2, shouldRouteBeResolved);
                }
                else
                {
                    flightSpecification.ALT2Route = flightSpecification.ALT2FlightRouteController.CreateCompanyFlightRoute(flightRoute, FLT.Alt2RouteId, FLT.Alt2RouteName, "", FLT.Alt2RouteRemark, shouldRouteBeResolved); 
                }

                if (flightSpecification.ALT2Route != null)
                {
                    flightSpecification.ALT2Route.FlightLevel = flightSpecification.FlightlevelAlt2;
                }

                SetResolvedRoute(flightSpecification, flightSpecification.ALT2Route);
            }
            else
            {
                flightSpecification.ALT2Route = null;
            }

            // The departure alternate route starts at the departure airport with its departure
            // runway and ends at DALT with TOALTRunway, dated by DepartureTime rather than an
            // arrival estimate. Unlike ALT1 and ALT2, there is no missed-approach variant and no
            // custom or company choice.
            if (flightSpecification.DALT != null && !string.IsNullOrEmpty(FLT.ATCDALT))
            {
                if (!string.IsNullOrEmpty(FLT.ATCDALT))
                {
                    var flightRoute = flightSpecification.DALTFlightRouteController.CreateFlightRoute(
                        EFlightRule.GetFlightRules(SpecificRouteType.DALTERNATIVE, flightSpecification), FLT.ATCDALT);
                    flightRoute.RouteSource = ERouteSource.CustomRouteSource;
                    flightSpecification.DALTRoute = flightRoute;
                }

                var sid = GetSID(flightSpecification.DepartureAirport, flightSpecification.DepartureTime, flightSpecification.DALTRoute, FLT.DEPTOALTId, FLT.DepartureRunway);
                var sidSource = sid.GetSIDSource(FLT.DEPTOALTSource);
                flightSpecification.DALTRoute.SetSIDWithSource(sid, sidSource);

                var star = GetSTAR(flightSpecification.DALT, flightSpecification.DepartureTime, flightSpecification.DALTRoute, FLT.STARTOALTId,FLT.TOALTRunway);
                var starSource = star.GetSTARSource(FLT.STARTOALTSource);
                flightSpecification.DALTRoute.SetSTARWithSource(star,starSource);

                if (!string.IsNullOrEmpty(FLT.ApproachTOALTId) && ShouldApproachBeFoundFromFltApproachId(flightSpecification.DALT, flightSpecification.DALTRoute, FLT.ApproachTOALTPathIdentifier))
                {
                    var approach = GetApproach(flightSpecification.DALT, flightSpecification.DepartureTime, flightSpecification.DALTRoute, flightSpecification.DALTRoute.STAR, onlyRouteToFixOnApproach,FLT.ApproachTOALTId,FLT.TOALTRunway, true, FLT.ApproachTOALTPathIdentifier);
                    flightSpecification.DALTRoute.Approach = approach;
                }

                // FLDALT is applied a second time with the same override source, so a numeric file
                // value stays in force after the route is set up; the route then copies
                // FlightlevelDAlt.
                if (!string.IsNullOrEmpty(FLT.FLDALT))
                {
                    int flightLevelDAlt = 0;
                    if (int.TryParse(FLT.FLDALT, out flightLevelDAlt))
                    {
                        flightSpecification.SetFlightLevelDAlt(flightLevelDAlt, EFlightLevelSource.UserOverrideOnFailedChecks);
                    }
                }
                if (flightSpecification.DALTRoute != null)
                {
                    flightSpecification.DALTRoute.FlightLevel = flightSpecification.FlightlevelDAlt;
                }
                // Extra distances are whole numbers; an unparsable value stores 0, because
                // int.TryParse writes 0 on failure.
                if (!string.IsNullOrEmpty(FLT.AdditionalDEPTODistance))
                {
                    int additionaldistancedeptoaltco = 0;
                    int.TryParse(FLT.AdditionalDEPTODistance, out additionaldistancedeptoaltco);
                    flightSpecification.AdditionalDEPTOALTDistance = additionaldistancedeptoaltco;
                }

                if (!string.IsNullOrEmpty(FLT.AdditionalSTARTODistance))
                {
                    int additionalStarToDistance = 0;
                    int.TryParse(FLT.AdditionalSTARTODistance, out additionalStarToDistance);
                    flightSpecification.AdditionalSTARTOAltDistance = additionalStarToDistance;
                }
            }
            else
            {
                flightSpecification.DALTRoute = null;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorSettingStandardAlternateATCRoutes, FlightSpecificationErrorTexts.ErrorSettingStandardAlternateATCRoutes);
            // Each standard alternate route runs from the destination to the airport named by its
            // ICAO code, looked up for the departure time, and is built unresolved. All of them
            // share one EInstrumentalFlightRules instance. A non-numeric FlightLevel keeps the
            // route's own level, and Distance is stored in nautical miles. The list is replaced
            // only when the file has entries.
            if (FLT.StandardAlternateATCRouteList != null && FLT.StandardAlternateATCRouteList.Any())
            {
                var standardAdditionalRouteList = new List<IEFlightRoute>();

                var customFlightRules = new EInstrumentalFlightRules();

                foreach (var standardAlternateATCRoute in FLT.StandardAlternateATCRouteList)
                {
                    var referenceAirport = GetAirportManagerInstance(flightSpecification.DepartureTime).GetAirportByICAO(standardAlternateATCRoute.ICAOCode);
                    var routeController = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(flightSpecification.User, flightSpecification.DepartureTime,
                        flightSpecification.DestinationAirport, referenceAirport);
                    var route = routeController.CreateCustomFlightRoute(customFlightRules, standardAlternateATCRoute.ATCRoute, false);

                    int flightLevelInt = 0;
                    if (int.TryParse(standardAlternateATCRoute.FlightLevel, out flightLevelInt))
                    {
                        route.FlightLevel = flightLevelInt;
                    }
                
                    route.RouteSource.ShortName = standardAlternateATCRoute.RouteSource;
                    route.RouteDistance = ASLength.Create(new NauticalMile(), standardAlternateATCRoute.Distance);
                
                    standardAdditionalRouteList.Add(route);
                }
                flightSpecification.StandardAlternateATCRouteList = standardAdditionalRouteList;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingSID,FlightSpecificationErrorTexts.ErrorSettingSID);
            if (flightSpecification.DepartureAirport != null && flightSpecification.FlightRoute != null)
            {
                // SID and STAR are applied to the main route through
                // DestinationFlightRouteController, using the file's ids, runways and source tags,
                // after all alternate routes are built.
                var sid = GetSID(flightSpecification, FLT.SIDId, FLT.DepartureRunway);
                var source = sid.GetSIDSource(FLT.SIDSource);
                if (sid != null)
                {
                    flightSpecification.DestinationFlightRouteController.UpdateATCRouteItemsWithDepartureProcedure(
                        flightSpecification.FlightRoute, sid, source);
                }
            }
            
            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingSTAR,FlightSpecificationErrorTexts.ErrorSettingSTAR);
            if (flightSpecification.DestinationAirport != null && flightSpecification.FlightRoute != null)
            {
                var star = GetSTAR(flightSpecification, FLT.STARId, FLT.DestinationRunway);
                var source = star.GetSTARSource(FLT.STARSource);
                flightSpecification.DestinationFlightRouteController.UpdateATCRouteItemsWithArrivalProcedure(
                    flightSpecification.FlightRoute, star, source);
            }
            
            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingUseSIDSTARInATC,FlightSpecificationErrorTexts.ErrorSettingUseSIDSTARInATC);
            // For scheduled flights whose calculation mode is not Other, the three SID/STAR-in-ATC
            // flags come from the file. In every other case the combined flag comes from the
            // user's settings and the separate SID and STAR flags from the two helper methods.
            if (parsedFlightListSource == FlightListSource.Scheduled_Flights && GetCalculationMode(FLT)!=PPSCalculationMode.Other)
            {
                flightSpecification.IncludeSIDSTARInATCRoute = FLT.IncludeSIDSTARInATCRoute;
                flightSpecification.IncludeSIDInATCRoute = FLT.IncludeSIDInATCRoute;
                flightSpecification.IncludeSTARInATCRoute = FLT.IncludeSTARInATCRoute;
            }
            else
            {
                flightSpecification.IncludeSIDSTARInATCRoute = ASConfiguration.EApplication.UserInstance(m_user).UserSettings.IncludeSIDSTARInATC;
                flightSpecification.IncludeSIDInATCRoute = ShouldIncludeSIDInATCRoute(flightSpecification);
                flightSpecification.IncludeSTARInATCRoute = ShouldIncludeSTARInATCRoute(flightSpecification);
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingApproach,FlightSpecificationErrorTexts.ErrorSettingApproach);
            if (!string.IsNullOrEmpty(FLT.ApproachId) && flightSpecification.DestinationAirport != null &&
                flightSpecification.FlightRoute != null && ShouldApproachBeFoundFromFltApproachId(flightSpecification.DestinationAirport, flightSpecification.FlightRoute, FLT.ApproachPathIdentifier))
            {
                // The destination approach is requested with an empty runway string, unlike the
                // alternates, which pass their runway.
                var approach = GetApproach(flightSpecification, flightSpecification.FlightRoute.STAR, onlyRouteToFixOnApproach, FLT.ApproachId,"", true, FLT.ApproachPathIdentifier);
                flightSpecification.FlightRoute.Approach = approach;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorSettingAdequateAirports, FlightSpecificationErrorTexts.ErrorSettingAdequateAirports);
            // The null-conditional makes this branch run both when the route has no resolved ATC
            // route yet and when there is no FlightRoute at all, before adequate airports are set
            // up.
            if (flightSpecification.FlightRoute?.ResolvedAtcRoute == null)
            {
                SetResolvedRoute(flightSpecification, flightSpecification.FlightRoute);
            }

            InitializeAdequateAirports(FLT, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingDriftdownAirports,FlightSpecificationErrorTexts.ErrorSettingDriftdownAirports);
            InitializeDriftdownAirports(FLT, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingSingleEngineOpsData, FlightSpecificationErrorTexts.ErrorSettingSingleEngineOpsData);
            InitializeSingleEngineOpsData(FLT, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingCrew,FlightSpecificationErrorTexts.ErrorInitializingCrew);
            InitializeCrew(FLT, flightSpecification, recalcFlight,ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingUserspecifiedDOM,FlightSpecificationErrorTexts.ErrorInitializingUserspecifiedDOM);
            // A user DOM is taken only when it parses and is positive, and it is stored in pounds;
            // zero or negative values leave DryOperatingMassUserSpecified untouched.
            if (!string.IsNullOrEmpty(FLT.DryOperatingMassUserSpecified))
            {
                var dryOperatingMassAsDouble = 0.0;
                if (parsePPSDouble(FLT.DryOperatingMassUserSpecified,out dryOperatingMassAsDouble) && dryOperatingMassAsDouble > 0)
                {
                    flightSpecification.DryOperatingMassUserSpecified = ASMass.Create(dryOperatingMassAsDouble, new Pound());
                }
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingCargoLuggage,FlightSpecificationErrorTexts.ErrorInitializingCargoLuggage);
            InitializeCargoLuggage(FLT, flightSpecification,parsedFlightListSource, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            // Cargo total is logged before and after PAX initialisation, which shows whether that
            // step changed the cargo compartments.
            ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                .DebugFormat("Before initializing pax, cargo is {0}",flightSpecification.AircraftState.Structure.CargoCompartmentList.TotalCargoLuggageWeight());
            // PAX initialisation is skipped when m_HasPaxBeenInitialized is already true; this
            // method only reads that field.
            if (!m_HasPaxBeenInitialized)
            {
                SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorInitializingPax,FlightSpecificationErrorTexts.ErrorInitializingPax);
                InitializePAX(FLT, flightSpecification,parsedFlightListSource, recalcFlight, ref errorResult);
                if (errorResult.ErrorOccurred)
                {
                    return flightSpecification;
                }

                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .DebugFormat("After initializing pax, cargo is {0}",
                        flightSpecification.AircraftState.Structure.CargoCompartmentList.TotalCargoLuggageWeight());
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingAutoManualStatus,FlightSpecificationErrorTexts.ErrorSettingAutoManualStatus);
            if (!string.IsNullOrEmpty(FLT.AutoManual))
            {
                flightSpecification.AutoManual = FLT.AutoManual;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingUniqueId,FlightSpecificationErrorTexts.ErrorSettingUniqueId);
            if (!string.IsNullOrEmpty(FLT.UniqueId))
            {
                // UniqueId and SchGuid use Guid.Parse, so a malformed value throws
                // FormatException, unlike Gufi, which falls back to a new Guid.
                flightSpecification.UniqueId = Guid.Parse(FLT.UniqueId);
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingScheduleGuid,FlightSpecificationErrorTexts.ErrorSettingScheduleGuid);
            if (!string.IsNullOrEmpty(FLT.SchGuid))
            {
                flightSpecification.SchGuid = Guid.Parse(FLT.SchGuid);
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingScheduleInteger,FlightSpecificationErrorTexts.ErrorSettingScheduleInteger);
            if (!string.IsNullOrEmpty(FLT.ScheduleFlightId))
            {
                int scheduleIntegerValue = 0;
                // A non-numeric ScheduleFlightId is ignored; ExternalFlightId is copied as it is,
                // even when null.
                if (int.TryParse(FLT.ScheduleFlightId,out scheduleIntegerValue))
                {
                    flightSpecification.ScheduleFlightId = scheduleIntegerValue;
                }
            }
            flightSpecification.ExternalFlightId = FLT.ExternalFlightId;


            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingPassthroughValuesFromCustomer,FlightSpecificationErrorTexts.ErrorSettingPassthroughValuesFromCustomer);
            if (FLT.PassThroughDataList != null && FLT.PassThroughDataList.Any())
            {
                flightSpecification.PassThroughDataList = new List<IEPassThroughData>();
                foreach (var passThroughData in FLT.PassThroughDataList)
                {
                    // Each entry has the form "PT-key;value": it is split on ';', every "PT-" is
                    // removed from the key part and the second part becomes the value. Example:
                    // "PT-GATE;A12" gives key "GATE" and value "A12". Text after a second ';' is
                    // dropped, and an entry without ';' throws IndexOutOfRangeException.
                    var splittedPassThroughData = passThroughData.Split(';');
                    flightSpecification.PassThroughDataList.Add(new EPassThroughData(splittedPassThroughData[0].Replace("PT-",""),splittedPassThroughData[1]));
                }
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorSettingFuelParameters,FlightSpecificationErrorTexts.ErrorSettingFuelParameters);
            // The fuel overrides below are read as pounds except AdditionalFuelInMin, which is
            // minutes. Each is applied only when present and parseable, so a bad value leaves the
            // specification's existing setting.
            if (!string.IsNullOrEmpty(FLT.DestApproachFuel))
            {
                var destApproachFuel = 0.0;
                if (parsePPSDouble(FLT.DestApproachFuel, out destApproachFuel))
                {
                    flightSpecification.DestinationApproachFuel = ASMass.Create<Pound>(destApproachFuel);
                }
            }

            if (!string.IsNullOrEmpty(FLT.AltApproachFuel))
            {
                var altApproachFuel = 0.0;
                if (parsePPSDouble(FLT.AltApproachFuel, out altApproachFuel))
                {
                    flightSpecification.AlternateApproachFuel = ASMass.Create<Pound>(altApproachFuel);
                }
            }

            if (!string.IsNullOrEmpty(FLT.MinAltFuel))
            {
                var minimiumAlternateFuel = 0.0;
                if (parsePPSDouble(FLT.MinAltFuel, out minimiumAlternateFuel))
                {
                    flightSpecification.MininimumAlternateFuel = ASMass.Create<Pound>(minimiumAlternateFuel);
                }
            }

            if (!string.IsNullOrEmpty(FLT.AdditionalFuelInLbs))
            {
                var additionalFuelInLbs = 0.0;
                if (parsePPSDouble(FLT.AdditionalFuelInLbs, out additionalFuelInLbs))
                {
                    flightSpecification.ReserveFuelSpecification.AdditionalReserveMass = ASMass.Create<Pound>(additionalFuelInLbs);
                }
            }

            if (!string.IsNullOrEmpty(FLT.AdditionalFuelInMin))
            {
                var additionalFuelInMin = 0.0;
                if (parsePPSDouble(FLT.AdditionalFuelInMin, out additionalFuelInMin))
                {
                    flightSpecification.ReserveFuelSpecification.AdditionalReserveTime = ASTime.Create<Minute>(additionalFuelInMin);
                }
            }

            if (!string.IsNullOrEmpty(FLT.FinalFuelInLbs))
            {
                var finalFuelInLbs = 0.0;
                if (parsePPSDouble(FLT.FinalFuelInLbs, out finalFuelInLbs))
                {
                    flightSpecification.ReserveFuelSpecification.FinalReserveMass = ASMass.Create<Pound>(finalFuelInLbs);
                }
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorSettingTaxiOutTime, FlightSpecificationErrorTexts.ErrorSettingTaxiOutTime);
            // Taxi times and fuels each go through their own Update helper, which can end the load
            // through errorResult like the Initialize steps.
            UpdateTaxiOutTime(FLT.TaxiOutTime,flightSpecification,ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }
            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorSettingTaxiInTime, FlightSpecificationErrorTexts.ErrorSettingTaxiInTime);
            UpdateTaxiInTime(FLT.TaxiInTime,flightSpecification,ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }


            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorSettingTaxiOutFuel, FlightSpecificationErrorTexts.ErrorSettingTaxiOutFuel);
            UpdateTaxiOutFuel(FLT.TaxiOutFuel, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.ErrorSettingTaxiInFuel, FlightSpecificationErrorTexts.ErrorSettingTaxiInFuel);
            UpdateTaxiInFuel(FLT.TaxiInFuel, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingContingencyFuel,FlightSpecificationErrorTexts.ErrorSettingContingencyFuel);
            // All contingency numbers are whole integers. A value that fails int.TryParse is
            // logged and becomes 0, because TryParse writes 0 on failure, so "5.5" as a percentage
            // counts as zero.
            var minContigencyFuel = FLT.MinContigencyFuel;
            var contingencyPercentage = FLT.ContingencyPercentage;
            var contingencyCustomPercentage = FLT.ContingencyCustomPercentage;
            var calculateContigencyToAlternates = FLT.CalculateContigencyToAlternates;
            var includeContigencyTimeInEndurance = FLT.IncludeContigencyTimeInEndurance;
            var contingencyFuelIsFixed = FLT.ContingencyFuelIsFixed;
            var contigencyMinutes = FLT.ContigencyMinutes;
            var contigencyMinutesIsLesser = FLT.ContingencyMinutesIsLesser;

            var contingencyMinimumVolume = 0;
            var contingencyPercentageVolume = 0;
            // -1 marks a missing custom percentage. It survives only when the string is empty: a
            // present but unparsable value is logged and stored as 0, not -1.
            var cuistomContigencyPercentage = -1;
            var contingencyMinuteVolume = 0;

            if (!string.IsNullOrEmpty(minContigencyFuel))
            {
                if (!int.TryParse(minContigencyFuel, out contingencyMinimumVolume))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse min contingency fuel string: {0}", minContigencyFuel);
                }
            }

            if (!string.IsNullOrEmpty(contingencyCustomPercentage))
            {
                if (!int.TryParse(contingencyCustomPercentage, out cuistomContigencyPercentage))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse contingency custom percentage string: {0}",contingencyCustomPercentage);
                }
            }
            flightSpecification.CustomContingencyFuelPercentage = cuistomContigencyPercentage;

            if (!string.IsNullOrEmpty(contingencyPercentage))
            {
                if (!int.TryParse(contingencyPercentage, out contingencyPercentageVolume))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse contingency percentage string: {0}", contingencyPercentage);
                }
            }

            if (!string.IsNullOrEmpty(contigencyMinutes))
            {
                if (!int.TryParse(contigencyMinutes, out contingencyMinuteVolume))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse contingency minutes string: {0}", contigencyMinutes);
                }
            }
            else 
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No contingency percentage specified");
            }
            
            // When both minimum and percentage are zero, the file's contingency settings are not
            // used; the specification is parsed from the aircraft's RouteReserve, or from its DPP
            // route and alternate reserves under reduced contingency fuel. If that text does not
            // parse, ContigencySpecification keeps its previous value. The file's minutes, fixed
            // and lesser flags have no effect in this branch.
            if (contingencyMinimumVolume == 0 && contingencyPercentageVolume == 0)
            {
                if (!flightSpecification.IsReducedContingencyFuel)
                {
                    EContingencyFuelSpecification eContingencyFuelSpecification = null;
                    if (EContingencyFuelSpecification.TryParse(
                        (flightSpecification.Aircraft as EAircraft).RouteReserve, flightSpecification.AircraftType.WeightUnit, out eContingencyFuelSpecification))
                    {
                        flightSpecification.ContigencySpecification = eContingencyFuelSpecification;
                    }
                }
                else
                {
                    EContingencyFuelSpecification eContingencyFuelSpecification = null;
                    if (EDPPContigencyFuelSpecification.TryParse(
                        (flightSpecification.Aircraft as EAircraft).DPPRouteReserve,
                        (flightSpecification.Aircraft as EAircraft).DPPAltRouteReserve,
                        flightSpecification.Aircraft.Type.WeightUnit, out eContingencyFuelSpecification))
                    {
                        flightSpecification.ContigencySpecification = eContingencyFuelSpecification;
                    }
                }
            }
            else if (!flightSpecification.IsReducedContingencyFuel)
            {
                // Otherwise the file's values make up the specification, the minimum read in the
                // aircraft type's weight unit. Example: minimum "0" with percentage "5" lands here
                // with 5 percent and a zero minimum.
                flightSpecification.ContigencySpecification = new EContingencyFuelSpecification()
                {
                    ContigencyPercentage = contingencyPercentageVolume,
                    MinimumContingencyFuel = ASMass.Create(contingencyMinimumVolume, flightSpecification.Aircraft.Type.WeightUnit),
                    IncludeContigencencyToAlternates = calculateContigencyToAlternates,
                    IncludeContigencyFuelInEndurance = includeContigencyTimeInEndurance,
                    ContingencyFuelIsFixed = contingencyFuelIsFixed,
                    ContingencyMinutesIsLesser = contigencyMinutesIsLesser,
                    ContigencyMinutes = contingencyMinuteVolume
                };
            }
            else
            {
                // Reduced contingency fuel uses the DPP subtype, which adds the percentage towards
                // the DPP alternate; a missing or unparsable value logs a warning and uses 0.
                var contigencyPercentageToDPPAlternateString = FLT.ContingencyPercentageToDPPAlternate;
                var contigencyPercentageToDPPAlternate = 0;
                if (!int.TryParse(contigencyPercentageToDPPAlternateString, out contigencyPercentageToDPPAlternate))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse DPP cont percentage string: {0}", contigencyPercentageToDPPAlternateString);
                }

                flightSpecification.ContigencySpecification = new EDPPContigencyFuelSpecification()
                {
                    ContigencyPercentage = contingencyPercentageVolume,
                    MinimumContingencyFuel = ASMass.Create(contingencyMinimumVolume, flightSpecification.Aircraft.Type.WeightUnit),
                    IncludeContigencencyToAlternates = calculateContigencyToAlternates,
                    IncludeContigencyFuelInEndurance = includeContigencyTimeInEndurance,
                    ContingencyFuelIsFixed = contingencyFuelIsFixed,
                    ContigencyPercentageToDPPAlternate = contigencyPercentageToDPPAlternate,
                    ContingencyMinutesIsLesser = contigencyMinutesIsLesser,
                    ContigencyMinutes = contingencyMinuteVolume
                };
            }
            // Both run after ContigencySpecification has been assigned by whichever branch above
            // applied.
            InitializeContingencyFuelSettings(flightSpecification,FLT);
            InitializeRCFFuelSettings(flightSpecification,FLT);

            // UseSpecifiedATCRoutingForFiling was already passed from FLT to
            // CreateCompanyFlightRoute above; here it is stored on the specification as well.
            flightSpecification.UseSpecifiedATCRoutingForFiling = FLT.UseSpecifiedATCRoutingForFiling;
            flightSpecification.DisableFuelChecks = FLT.DisableFuelChecks;
            flightSpecification.FuelCheckAtLeastEvery = FLT.FuelCheckAtLeastEvery;
            // UseNONJARCalculation is assigned from the file only here. The alternate flight
            // levels and routes above read the file's NONJAR flag directly.
            flightSpecification.UseNONJARCalculation = FLT.NONJAR;
            flightSpecification.DisableETOPS_E_ENT_E_EXT = FLT.DisableETOPS_E_ENT_E_EXT;
            flightSpecification.DisableETPPoints = FLT.DisableETPPoints;
            flightSpecification.ShouldAlternate2BeUsedAsInfoOnly = FLT.UseALT2AsInfoOnly;
            flightSpecification.ShouldUseIsolatedAerodromeProcedure = FLT.UseIsolatedAerodromeProcedure;

            // Addresses are split on single spaces and each is checked with VerifyICAOAFTNAddress;
            // failing entries, including empty ones from doubled spaces, are dropped without a
            // warning. The collection is created on the first accepted address, so it stays null
            // when none pass.
            if (!string.IsNullOrEmpty(FLT.AFTNAddresses))
            {
                foreach (var aftnAddress in FLT.AFTNAddresses.Split(' '))
                {
                    if (ICAOAFTNAddress.VerifyICAOAFTNAddress(aftnAddress))
                    {
                        var eAftnAddress = new EAFTNAddress(aftnAddress);
                        if (flightSpecification.UserSpecifiedAFTNAdresses == null)
                        {
                            flightSpecification.UserSpecifiedAFTNAdresses = new AFTNAddressesCollection();
                        }

                        flightSpecification.UserSpecifiedAFTNAdresses.Add(eAftnAddress);
                    }
                }
            }

            // Deselected addresses go into the same UserSpecifiedAFTNAdresses collection with
            // ShouldFileTo false; an address listed in both strings is added twice, once of each
            // kind.
            if (!string.IsNullOrEmpty(FLT.DeselectedAFTNAddresses))
            {
                foreach (var aftnAddress in FLT.DeselectedAFTNAddresses.Split(' '))
                {
                    if (ICAOAFTNAddress.VerifyICAOAFTNAddress(aftnAddress))
                    {
                        var eAftnAddress = new EAFTNAddress(aftnAddress);
                        eAftnAddress.ShouldFileTo = false;
                        if (flightSpecification.UserSpecifiedAFTNAdresses == null)
                        {
                            flightSpecification.UserSpecifiedAFTNAdresses = new AFTNAddressesCollection();
                        }
                        flightSpecification.UserSpecifiedAFTNAdresses.Add(eAftnAddress);
                    }
                }
            }

            // AD addresses use the same validation but their own ADAddresses collection.
            if (!string.IsNullOrEmpty(FLT.ADAddresses))
            {
                foreach (string adAddress in FLT.ADAddresses.Split(' '))
                {
                    if (ICAOAFTNAddress.VerifyICAOAFTNAddress(adAddress))
                    {
                        EAFTNAddress eAftnAddress = new EAFTNAddress(adAddress);
                        if (flightSpecification.ADAddresses == null)
                        {
                            flightSpecification.ADAddresses =
                                new SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses.
                                    AFTNAddressesCollection();
                        }

                        flightSpecification.ADAddresses.Add(eAftnAddress);
                    }
                }
            }
            // Missing free text becomes an empty string, so the three OFP text parts are not null
            // after loading.
            flightSpecification.OfpFreeTextPart1 = FLT.Freetext1 ?? "";
            flightSpecification.OfpFreeTextPart2 = FLT.Freetext2 ?? "";
            flightSpecification.OfpFreeTextPart3 = FLT.Freetext3 ?? "";

            if (!string.IsNullOrEmpty(FLT.RWATLR))
            {
                flightSpecification.RWATLR = FLT.RWATLR;
            }

            // A driftdown report from the file is stored as a ManuallyAdded terrain analysis
            // result with its text unchanged.
            if (!string.IsNullOrEmpty(FLT.Driftdown))
            {
                flightSpecification.EnrouteTerrainAnalysisReport = new EnrouteTerrainAnalysisResult()
                {
                    Report = FLT.Driftdown,
                    State = EnrouteTerrainAnalysisResultStateTypes.ManuallyAdded
                };
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingRCFAirports,FlightSpecificationErrorTexts.ErrorSettingRCFAirports);
            // RCF airports also receive recalcFlight and come after the RCF fuel settings applied
            // above.
            InitializeRCFAirports(FLT, flightSpecification, recalcFlight, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            // Both cargo flags are copied as given; ShouldCarryMaxLoad from the file feeds
            // ShouldCarryMaxCargo.
            flightSpecification.ShouldCarryMaxCargo = FLT.ShouldCarryMaxLoad;
            flightSpecification.AllowCargoOffLoad = FLT.AllowCargoOffLoad;

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingPDPPlanning,FlightSpecificationErrorTexts.ErrorSettingPDPPlanning);
            InitializePDPPlanning(FLT, flightSpecification, ref errorResult);
            if (errorResult.ErrorOccurred)
            {
                return flightSpecification;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingMaxTakeOffMass,FlightSpecificationErrorTexts.ErrorSettingMaxTakeOffMass);
            // The take-off and landing mass limits and the route to destination are read through
            // the GetStandard...FromStandardAircraftConfiguration helpers after all loading steps
            // have run.
            flightSpecification.TakeOffMassLimitACConfig = GetStandardMTOMFromStandardAircraftConfiguration(flightSpecification);
            
            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingMaxLandingMass,FlightSpecificationErrorTexts.ErrorSettingMaxLandingMass);
            flightSpecification.LandingMassLimitACConfig = GetStandardMLMFromStandardAircraftConfiguration(flightSpecification);
            
            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingStandardRouteToDestination,FlightSpecificationErrorTexts.ErrorSettingStandardRouteToDestination);
            flightSpecification.RouteToDestination = GetStandardRouteToDestinationFromStandardAircraftConfiguration(flightSpecification);
            
            SetErrorResultErrorCodeAndErrorString(ref errorResult,FlightSpecificationErrorCode.ErrorSettingLocalTime,FlightSpecificationErrorTexts.ErrorSettingLocalTime);
            // Local times for the airports are created only when SetLocalTimeForAirports returns
            // true.
            if (flightSpecification != null && SetLocalTimeForAirports(flightSpecification))
            {
                var localTimeAdapter = new ASLocalTimeAdapter();
                localTimeAdapter.CreateLocalTimeForAirports(flightSpecification);
            }

            // Clearing the flag only here, after every step succeeded, is what tells a complete
            // build from one returned early.
            flightSpecification.IsConstructionFromCBFlightInProgress = false;

            // NotSet in errorResult tells the caller that no step is left marked as the failing
            // one.
            SetErrorResultErrorCodeAndErrorString(ref errorResult, FlightSpecificationErrorCode.NotSet, FlightSpecificationErrorTexts.NotSet);

            // Elapsed wall-clock seconds since the start, logged only for loads that reach the
            // end.
            var result = (DateTime.Now - newBenchMark).TotalSeconds;
            ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).InfoFormat("PPS-4981 ToFlightSpec end - {0}s", result);

            return flightSpecification;
        }
    }

}
