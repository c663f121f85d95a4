/*
 * Builds the FLTFile record for a flight calculation from a flight specification, an optional
 * route and a calculation type, turning typed values into strings, flags and lists. GetFLTFileData
 * runs as one long sequence of steps. It starts with identity, airports and runways, then writes
 * times, costs and flight levels, route data, alternates, loading, fuel policy, ETOPS and adequate
 * airports, and RCF data. It ends with per-type overrides, PDP data and settings. Later steps read
 * fields that earlier steps or helpers wrote on the file (RouteRemark, crew and catering values,
 * FL, optimisation bounds) and overwrite some of them, so the order of the blocks matters. Besides
 * returning the file, the call replaces flightSpec.AdequateAirportList and the
 * m_AdditionalAirportInformationManager field.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using ASConfiguration;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.SingleEngineOps;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Aircraft.Entity;
using SelnoTix.Domain.Aircraft.Entity.Profiles;
using SelnoTix.Domain.ASFlight.TemplateHandling;
using Selnotix.Domain.Item18;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Currency;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using ConfigurationUtilities;
using global::ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public partial class PPSEXECalculationDataHelper : IPPSEXECalculationDataHelper
    {
        /// <summary>
        /// The interface argument is cast directly to EFlightSpecification, so any other
        /// implementation throws InvalidCastException. route may be null; the route-based overrides
        /// of airports, runways, flight level, flight rules, SID/STAR and stay data are then
        /// skipped and those values come from the specification alone. calcGuid is copied unchanged
        /// into CalculationId.
        /// </summary>
        public FLTFile GetFLTFileData(IEFlightSpecification flightSpecfication, EFlightRoute route, EFlightCalculationType flightCalculationType, Guid calcGuid)
        {
            EFlightSpecification flightSpec = (EFlightSpecification)flightSpecfication;

            // Checked before any other work, so a missing aircraft or aircraft state fails with
            // ASAircraftDataLoadException and not with a null reference later in the profile,
            // loading and ATC steps that read both without further checks.
            if (flightSpec.Aircraft == null || flightSpec.AircraftState == null)
            {
                throw new ASAircraftDataLoadException("Aircraft is not specified.");
            }

            // Stored in an instance field, not a local, and rebuilt for the specification's user
            // on every call. Anything on this instance that reads it sees the manager from the
            // most recent call, and concurrent calls on one instance share it.
            m_AdditionalAirportInformationManager = MAdditionalAirportInformationManager.CreateManagerInstance(flightSpec.User);

            IEAircraft aircraft = flightSpec.Aircraft;
            // Pound is the fallback when the aircraft type has no weight unit. This unit is used
            // only for AircraftDryEmptyMass near the end; every other mass in the file is
            // converted to pounds explicitly.
            IMassUnit aircraftWeightUnit = new Pound();
            if (aircraft?.Type?.WeightUnit != null)
            {
                aircraftWeightUnit = aircraft.Type.WeightUnit;
            }
            IEAircraftState aircraftState = flightSpec.AircraftState;
            var retval = new FLTFile();

            // ApplicationVersion starts as an empty string so the field is never null; only a
            // non-empty version on the specification replaces it.
            retval.FLTVersion = "1";
            retval.ApplicationVersion = "";
            retval.CalculationId = calcGuid;
            if (!string.IsNullOrEmpty(flightSpec.ApplicationVersion))
            {
                retval.ApplicationVersion = flightSpec.ApplicationVersion;
            }
            // CalculationType keeps the name of the type as requested, so DispatchCalculation and
            // ForceCalculation are still visible in the file before the value is normalised.
            retval.CalculationType = flightCalculationType.ToString();

            // From here on Dispatch and Force calculations are treated as Main. For example, a
            // DispatchCalculation gets CalculationType "DispatchCalculation" but
            // FlightCalculationType "Main". It also passes every later Main-only branch: time
            // zones, alternates, RCF data, flight-level optimisation and PDP.
            if (flightCalculationType == EFlightCalculationType.DispatchCalculation ||
                flightCalculationType == EFlightCalculationType.ForceCalculation)
            {
                flightCalculationType = EFlightCalculationType.Main;
            }
            retval.FlightCalculationType = flightCalculationType.ToString();

            // The default footer is the integer value of the PPSCalcUploadType.PPS8 member written
            // as text, because parsing the member's own name returns that same member. A non-empty
            // FooterTextPart on the specification replaces it.
            retval.FooterTextPart = ((int)Enum.Parse(typeof(PPSCalcUploadType), PPSCalcUploadType.PPS8.ToString())).ToString();
            if (!string.IsNullOrEmpty(flightSpec.FooterTextPart))
            {
                retval.FooterTextPart = flightSpec.FooterTextPart;
            }

            retval.AccountName = flightSpec.User.CurrentAccount.Name;
            try
            {
                // DistCompareToleranceInNM is written only when the app setting exists and parses
                // as an integer. TryParse overwrites the local 2 in every case, so a missing or
                // non-numeric setting leaves the field as FLTFile initialises it. Exceptions while
                // reading configuration are logged as a warning and do not stop the build.
                string distanceComparisonTolerance = ConfigurationManager.AppSettings["DistanceComparisonToleranceInNM"];
                var distanceComparisonToleranceInNM = 2;
                if (!string.IsNullOrEmpty(distanceComparisonTolerance) && int.TryParse(distanceComparisonTolerance, out distanceComparisonToleranceInNM))
                    retval.DistCompareToleranceInNM = distanceComparisonToleranceInNM.ToString();
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(GetType())
                            .Warning("Failed to read distanceComparisonToleranceString from app setting", ex);
            }
            retval.ShouldCarryMaxLoad = flightSpec.ShouldCarryMaxCargo;
            try
            {
                // Exceptions from WriteAircraftData are logged as a warning and swallowed. The
                // file is still built and returned with whatever aircraft fields were set before
                // the failure.
                WriteAircraftData(flightSpec, retval);
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(GetType())
                            .Warning("Failed to write aircraft data", ex);
            }
            retval.Ident = flightSpec.FLTNumber;
            retval.ATCId = flightSpec.ATCCallsign;
            retval.CommercialFlightNumber = flightSpec.CommercialFlightNumber;
            retval.URFMilitaryId = flightSpec.URFMilitaryId ?? string.Empty;
            retval.URFId = flightSpec.URFId ?? string.Empty;
            // ADEP starts as the specification's departure identifier. Further down it is replaced
            // by the route's departure airport whenever the route carries one.
            retval.ADEP = flightSpec.DepartureAirport.Identifier;

            // The departure runway is copied only when the specification's departure airport is
            // the airport the route departs from. A runway chosen for a different airport never
            // reaches the file this way.
            if (flightSpec.DepartureRunway != null && route != null && route.DepartureAirport != null && route.DepartureAirport.Airport != null && flightSpec.DepartureAirport.Identifier == route.DepartureAirport.Airport.Identifier)
            {
                // PPS-6602 Fix issue that deprescated runway from flight spec is used for calc but not seleced in route.
                retval.DepartureRunway = flightSpec.DepartureRunway.Identifier;
            }
            retval.DEST = flightSpec.DestinationAirport.Identifier;

            // Runways are matched against the airport the route actually ends at. If that is the
            // planned destination, DestinationRunway is the destination runway. If it is ALT1,
            // DepartureRunway becomes the destination runway and DestinationRunway the ALT1 runway
            // when one is set. If it is ALT2, DestinationRunway is the ALT2 runway, and
            // DepartureRunway is the ALT1 runway under NONJAR when an ALT1 runway exists,
            // otherwise the destination runway.
            if (flightSpec.DestinationRunway != null && route != null && route.DestinationAirport != null && route.DestinationAirport.Airport != null)
            {
                if (flightSpec.DestinationAirport.Identifier == route.DestinationAirport.Airport.Identifier)
                {
                    // PPS-6602 Fix issue that deprescated runway from flight spec is used for calc but not seleced in route.
                    retval.DestinationRunway = flightSpec.DestinationRunway.Identifier;
                }
                if (flightSpec.ALT1 != null && flightSpec.ALT1.Identifier == route.DestinationAirport.Airport.Identifier)
                {
                    retval.DepartureRunway = flightSpec.DestinationRunway.Identifier;
                    if (flightSpec.ALT1Runway != null)
                    {
                        // PPS-6602 Fix issue that deprescated runway from flight spec is used for calc but not seleced in route.
                        retval.DestinationRunway = flightSpec.ALT1Runway.Identifier;
                    }
                }
                if (flightSpec.ALT2 != null && flightSpec.ALT2.Identifier == route.DestinationAirport.Airport.Identifier)
                {
                    if (flightSpec.UseNONJARCalculation && flightSpec.ALT1Runway != null)
                    {
                        // PPS-6602 Fix issue that deprescated runway from flight spec is used for calc but not seleced in route.
                        retval.DepartureRunway = flightSpec.ALT1Runway.Identifier;
                    }
                    else
                    {
                        retval.DepartureRunway = flightSpec.DestinationRunway.Identifier;
                    }
                    if (flightSpec.ALT2Runway != null)
                    {
                        // PPS-6602 Fix issue that deprescated runway from flight spec is used for calc but not seleced in route.
                        retval.DestinationRunway = flightSpec.ALT2Runway.Identifier;
                    }
                }

            }

            //PPS-6602 When Extended Forecast returns errorinfo obj (e.g. por inactive authority ) use the route as a core.
            if (route != null && route.DepartureAirport != null && route.DepartureAirport.Airport != null)
            {
                // The route's airports take precedence: when present, ADEP and DEST take the
                // route's identifiers even where they differ from the specification. This is what
                // lets a route ending at an alternate be paired with the runway choices made
                // above.
                retval.ADEP = route.DepartureAirport.Airport.Identifier;
            }

            if (route != null && route.DestinationAirport != null && route.DestinationAirport.Airport != null)
            {
                retval.DEST = route.DestinationAirport.Airport.Identifier;
            }


            // Time zone and daylight-saving offsets, in seconds, are written only for Main
            // (including Dispatch and Force). Each pair is written only when its local-time lookup
            // exists and its Succes flag is set; failed lookups leave both fields untouched.
            if (flightCalculationType == EFlightCalculationType.Main)
            {
                if (flightSpec.DestintationLocalTime != null && flightSpec.DestintationLocalTime.Succes)
                {
                    retval.DESTDaylightSavingInSec = flightSpec.DestintationLocalTime.DaylightSavingsOffset;
                    retval.DESTTimeZoneOffsetInSec = flightSpec.DestintationLocalTime.TimezoneOffsetInSeconds;
                }

                if (flightSpec.DepartureLocalTime != null && flightSpec.DepartureLocalTime.Succes)
                {
                    retval.ADEPDaylightSavingInSec = flightSpec.DepartureLocalTime.DaylightSavingsOffset;
                    retval.ADEPTimeZoneOffsetInSec = flightSpec.DepartureLocalTime.TimezoneOffsetInSeconds;
                }
                
                if (flightSpec.ALT1LocalTime != null && flightSpec.ALT1LocalTime.Succes)
                {
                    retval.ALT1DaylightSavingInSec = flightSpec.ALT1LocalTime.DaylightSavingsOffset;
                    retval.ALT1TimeZoneOffsetInSec = flightSpec.ALT1LocalTime.TimezoneOffsetInSeconds;
                }

                if (flightSpec.ALT2LocalTime != null && flightSpec.ALT2LocalTime.Succes)
                {
                    retval.ALT2DaylightSavingInSec = flightSpec.ALT2LocalTime.DaylightSavingsOffset;
                    retval.ALT2TimeZoneOffsetInSec = flightSpec.ALT2LocalTime.TimezoneOffsetInSeconds;
                }
                
                
            }
            // The departure time is written as four-digit hours and minutes plus an eight-digit
            // year-month-day date. For example, 07:05 gives STD "0705".
            retval.STD = flightSpec.DepartureTime.ToString("HHmm");
            retval.DOF = flightSpec.DepartureTime.ToString("yyyyMMdd");
            // Money values use en-GB formatting, so the decimal separator is a point. Fuel cost
            // per litre and per pound are converted to dollars first and become empty strings when
            // not set. Departure and destination fuel prices and the aircraft operating cost are
            // written as stored.
            retval.FuelCostPerLiter = flightSpec.FuelCostPerLiter == null ? string.Empty : flightSpec.FuelCostPerLiter.In<Dollar>().ToString(CultureInfo.CreateSpecificCulture("en-GB"));
            retval.FuelCostPerLbs = flightSpec.FuelCostPerLbs == null ? string.Empty : flightSpec.FuelCostPerLbs.In<Dollar>().ToString(CultureInfo.CreateSpecificCulture("en-GB"));
            retval.AircraftPrice = aircraft.OperationalCost.ToString(CultureInfo.CreateSpecificCulture("en-GB"));
            retval.DepFuelPrice = flightSpec.DepartureFuelPrice.ToString(CultureInfo.CreateSpecificCulture("en-GB"));
            retval.DestFuelPrice = flightSpec.DestinationFuelPrice.ToString(CultureInfo.CreateSpecificCulture("en-GB"));

            retval.ShowMassBalanceWarnings = flightSpec.ShowMassAndBalanceWarningsOnFlightlog;

            DateTime scheduledTimeOfArrival = flightSpec.ScheduledTimeOfArrival;
            // An unset ScheduledTimeOfArrival (the DateTime default) is left out rather than
            // written as "0000".
            if (scheduledTimeOfArrival != default(DateTime))
            {
                retval.ScheduledTimeOfArrival = flightSpec.ScheduledTimeOfArrival.ToString("HHmm");
            }

            // The route's flight level is used when the route overrides flight levels or for
            // either route comparison; otherwise the specification's level is used. For route
            // comparisons FL can be recalculated again in the switch near the end.
            if (route != null && (route.RouteFlightLevelOverrides || flightCalculationType == EFlightCalculationType.RouteCompareAdvanced || flightCalculationType == EFlightCalculationType.RouteCompareSimple))
            {
                retval.FL = route.FlightLevel.ToString();
            }
            else
            {
                retval.FL = flightSpec.Flightlevel.ToString();
            }

            // MinimumGainLoss is written only when positive; zero or a negative value leaves the
            // field unset.
            if (flightSpec.FuelPolicy != null && flightSpec.FuelPolicy.MinimumGainLoss > 0)
            {
                retval.MinimumGainLoss = flightSpec.FuelPolicy.MinimumGainLoss.ToString();
            }

            // GetFLTFileRouteData receives the normalised calculation type and writes into retval.
            // RouteRemark, which is read further down, is never assigned in this method, so its
            // value depends on what the helpers given retval have written.
            GetFLTFileRouteData(flightSpec, route, retval, flightCalculationType);

            // Alternate, second-alternate and take-off-alternate data are written only for Main
            // (including Dispatch and Force) and Recalculate. Each flight level comes from that
            // alternate's own route when the route overrides levels, otherwise from the matching
            // specification level. An alternate that is not set becomes an empty identifier and
            // gets no level or runway.
            if (flightCalculationType == EFlightCalculationType.Main || flightCalculationType == EFlightCalculationType.Recalculate)
            {
                retval.ALT1 = flightSpec.ALT1 == null ? "" : flightSpec.ALT1.Identifier;
                if (flightSpec.ALT1 != null)
                {
                    if (flightSpec.ALT1Route != null && flightSpec.ALT1Route.RouteFlightLevelOverrides)
                    {
                        retval.FLA1 = flightSpec.ALT1Route.FlightLevel.ToString();
                    }
                    else
                    {
                        retval.FLA1 = flightSpec.FlightlevelAlt1.ToString();
                    }
                    if (flightSpec.ALT1Runway != null)
                    {
                        retval.ALT1Runway = flightSpec.ALT1Runway.Identifier;
                    }
                }

                retval.ALT2 = flightSpec.ALT2 == null ? "" : flightSpec.ALT2.Identifier;
                if (flightSpec.ALT2 != null)
                {
                    if (flightSpec.ALT2Route != null && flightSpec.ALT2Route.RouteFlightLevelOverrides)
                    {
                        retval.FLA2 = flightSpec.ALT2Route.FlightLevel.ToString();
                    }
                    else
                    {
                        retval.FLA2 = flightSpec.FlightlevelAlt2.ToString();
                    }
                    if (flightSpec.ALT2Runway != null)
                    {
                        retval.ALT2Runway = flightSpec.ALT2Runway.Identifier;
                    }
                }

                // TakeOffAlternate is also written again from DALT further down, whatever the
                // calculation type, so the identifier reaches the file for every type while its
                // flight level and runway do not.
                retval.TakeOffAlternate = flightSpec.DALT == null ? "" : flightSpec.DALT.Identifier;
                if (flightSpec.DALT != null)
                {
                    if (flightSpec.DALTRoute != null && flightSpec.DALTRoute.RouteFlightLevelOverrides)
                    {
                        retval.FLDALT = flightSpec.DALTRoute.FlightLevel.ToString();
                    }
                    else
                    {
                        retval.FLDALT = flightSpec.FlightlevelDAlt.ToString();
                    }
                    if (flightSpec.DALTRunway != null)
                    {
                        retval.TOALTRunway = flightSpec.DALTRunway.Identifier;
                    }
                }
            }
            // LoadType defaults to "1" when no load type is selected. The loading switch below
            // branches on this string, not on the selected load type object.
            retval.LoadType = flightSpec.SelectedLoadType == null ? "1" : flightSpec.SelectedLoadType.TypeId.ToString();
            if (flightSpec.FuelPolicy != null)
            {
                retval.FuelPolicyComment = flightSpec.FuelPolicy.Comment;
            }
            // PPSWebStateMachine
            if (flightSpec.ReserveFuelSpecification != null)
            {
                // Reserve masses are written in pounds and reserve times in minutes. Each is
                // written only when present, so any combination of the four can reach the file.
                if (flightSpec.ReserveFuelSpecification.FinalReserveMass != null)
                {
                    retval.FinalFuelInLbs = flightSpec.ReserveFuelSpecification.FinalReserveMass.In<Pound>().ToString();
                }
                if (flightSpec.ReserveFuelSpecification.AdditionalReserveMass != null)
                {
                    retval.AdditionalFuelInLbs = flightSpec.ReserveFuelSpecification.AdditionalReserveMass.In<Pound>().ToString();
                }
                if (flightSpec.ReserveFuelSpecification.FinalReserveTime != null)
                {
                    retval.FinalFuelInMin = flightSpec.ReserveFuelSpecification.FinalReserveTime.In<Minute>().ToString();
                }
                if (flightSpec.ReserveFuelSpecification.AdditionalReserveTime != null)
                {
                    retval.AdditionalFuelInMin = flightSpec.ReserveFuelSpecification.AdditionalReserveTime.In<Minute>().ToString();
                }
            }

            // Holding data is written only when the holding specification is valid for
            // calculation. Otherwise HoldingType is the translation of a holding profile with
            // Normal fuel flow, so the field is never left empty.
            if (flightSpec.HoldingFuelSpecification != null && flightSpec.HoldingFuelSpecification.IsValidForCalculation())
            {
                retval.HoldingType = flightSpec.HoldingFuelSpecification.HoldingFuelType.TranslatetoPPSEXE();
                // Manual holding fuel and a holding specification string are exclusive. The mass
                // (pounds, invariant culture) is written only when IsFuelManuel is set; the
                // specification string only when it is not.
                if (flightSpec.HoldingFuelSpecification.HoldingFuelManuel != null && flightSpec.HoldingFuelSpecification.IsFuelManuel)
                {
                    retval.HoldingFuelManuel = flightSpec.HoldingFuelSpecification.HoldingFuelManuel.In<Pound>().ToString(CultureInfo.InvariantCulture);
                }
                if (!string.IsNullOrEmpty(flightSpec.HoldingFuelSpecification.HoldingSpecification) && !flightSpec.HoldingFuelSpecification.IsFuelManuel)
                {
                    retval.HoldingSpecification = flightSpec.HoldingFuelSpecification.HoldingSpecification;
                    // A specification without "%" gets "+" inserted after its first two
                    // characters, for example "0030" becomes "00+30"; one containing "%" is sent
                    // unchanged. A string shorter than two characters makes Insert throw
                    // ArgumentOutOfRangeException.
                    if (!flightSpec.HoldingFuelSpecification.HoldingSpecification.Contains("%"))
                    {
                        retval.HoldingSpecification = flightSpec.HoldingFuelSpecification.HoldingSpecification.Insert(2, "+");
                    }
                }
                if (flightSpec.HoldingFuelSpecification.HoldingFuelCruiseProfile != null)
                {
                    IEAircraftCruiseProfile holdingProfile = flightSpec.HoldingFuelSpecification.HoldingFuelCruiseProfile;
                    // Interpolated profiles are identified by Index in one field and other
                    // profiles by Id in another. The type tag is MACHINDEXED, COSTINDEXED or
                    // NONINDEXED by subtype, and a missing name becomes "??". The main cruise
                    // profile below follows the same scheme.
                    if (holdingProfile is EInterpolatedCruiseProfile)
                    {
                        retval.InterpolatedHoldingFuelCruiseProfileMachIndex = holdingProfile.Index.ToString();

                    }
                    else
                    {
                        retval.HoldingFuelCruiseProfile = holdingProfile.Id.ToString();
                    }

                    if (holdingProfile is EInterpolatedMachProfile)
                    {

                        retval.HoldingFuelCruiseProfileType = "MACHINDEXED";
                    }
                    else if (holdingProfile is EInterpolatedCostIndexProfile)
                    {
                        retval.HoldingFuelCruiseProfileType = "COSTINDEXED";
                    }
                    else
                    {
                        retval.HoldingFuelCruiseProfileType = "NONINDEXED";
                    }
                    retval.HoldingFuelCruiseProfileStarTxtCruise = !string.IsNullOrEmpty(holdingProfile.Name) ? holdingProfile.Name : "??";
                }
            }
            else
            {
                retval.HoldingType = new EAircraftHoldingProfileV2() { FuelFlowProfile = FuelFlowProfile.Normal }.TranslatetoPPSEXE();
            }
            if (flightSpec.FuelPolicy != null)
            {
                retval.FuelPolicyComment = flightSpec.FuelPolicy.Comment;
            }
            // A RouteRemark of exactly "PPS416FT" replaces HoldingType with that remark for Main
            // and both route comparisons. Other calculation types keep the holding type chosen
            // above.
            if (!string.IsNullOrEmpty(retval.RouteRemark) && retval.RouteRemark.Equals("PPS416FT"))
            {
                if (flightCalculationType.Equals(EFlightCalculationType.Main) || flightCalculationType.Equals(EFlightCalculationType.RouteCompareSimple) || flightCalculationType.Equals(EFlightCalculationType.RouteCompareAdvanced))
                {
                    retval.HoldingType = retval.RouteRemark;
                }
            }

            // An EFBOAircraft is sent as AircraftId "FBO" with its tail number, aircraft type and
            // true air speed. It skips every profile, loading, crew and fuel-on-board field below.
            // Any other aircraft must carry an EAircraftState, which is cast directly.
            if (aircraft is EFBOAircraft)
            {
                EFBOAircraft efboAircraft = (EFBOAircraft)flightSpec.Aircraft;
                retval.AircraftId = "FBO";
                // PPSWebStateMachine
                retval.FBOAircraftTailnumber = efboAircraft.TailNumber;
                retval.FBOTypeOfAircraft = efboAircraft.ATCInfo.TypeOfAircraft;
                retval.FBOTrueAirSpeed = efboAircraft.TrueAirSpeed.ToString();
            }
            else
            {
                EAircraftState actualAircraftState = (EAircraftState)flightSpec.AircraftState;
                // The dry operating arm is the centre of gravity of the state returned by
                // CreateBasicOperatingClone, not of the actual state. It is rounded to two
                // decimals with a point separator.
                EAircraftState basicOperatingState = actualAircraftState.CreateBasicOperatingClone();

                retval.DryOperatingMassArm = Math.Round(basicOperatingState.CalculateCenterOfGravity().BaseValue, 2).ToString(CultureInfo.InvariantCulture);
                retval.AircraftId = aircraft.Name;
                // PPSWebStateMachine
                if (actualAircraftState.CurrentCruiseProfile is EInterpolatedCruiseProfile)
                {
                    retval.InterpolatedCruiseProfileMachIndex = actualAircraftState.CurrentCruiseProfile.Index.ToString();

                }
                else
                {
                    retval.CruiseProfile = actualAircraftState.CurrentCruiseProfile.Id.ToString();
                }

                if (actualAircraftState.CurrentCruiseProfile is EInterpolatedMachProfile)
                {

                    retval.CruiseProfileType = "MACHINDEXED";
                }
                else if (actualAircraftState.CurrentCruiseProfile is EInterpolatedCostIndexProfile)
                {
                    retval.CruiseProfileType = "COSTINDEXED";
                }
                else
                {
                    retval.CruiseProfileType = "NONINDEXED";
                }
                retval.CruiseProfileStarTxtCruise = !string.IsNullOrEmpty(actualAircraftState.CurrentCruiseProfile.Name) ? actualAircraftState.CurrentCruiseProfile.Name : "??";
                if (actualAircraftState.CurrentAlternateCruiseProfile != null)
                {
                    // PPSWebStateMachine
                    retval.AlternateCruiseProfile = actualAircraftState.CurrentAlternateCruiseProfile.Id.ToString();
                }
                // Climb profile, descent profile and configuration are read without null checks,
                // so the actual aircraft state must have all three set. An alternate cruise
                // profile is optional.
                retval.ClimbProfile = actualAircraftState.CurrentClimbProfile.Id.ToString();
                retval.DescendProfile = actualAircraftState.CurrentDescendProfile.Id.ToString();
                retval.AircraftConfiguration = actualAircraftState.CurrentConfiguration.Id.ToString();
                retval.UseStandardLuggage = flightSpec.AircraftState.Structure.PaxCompartmentList.StandardLuggageEnabled;
                // PPSWebStateMachine
                retval.ClimbDataAdjustments = flightSpec.ClimbDataAdjustments.ToString();
                //PPS-5336
                writeWeightDistributionParameters(retval, flightSpec);
                // Zero fuel mass is converted to pounds with zero decimals and logged at debug
                // level together with the load type, before the loading checks that may reject it.
                ASMass zeroFuelMass = flightSpec.ZeroFuelMass;
                retval.ZeroFuelMass = zeroFuelMass.In<Pound>(0).ToString();
                ASLogManager.Instance.GetLogger(GetType()).DebugFormat("PPS-5776 - LoadType: {0} - ZeroFuelMass: {1}", retval.LoadType, retval.ZeroFuelMass);

                // Offloading counts as allowed when either cargo or passenger offload is allowed.
                bool allowOffloading = flightSpec.AllowCargoOffLoad || flightSpec.AllowPaxOffLoad;
                switch (retval.LoadType)
                {
                    case "1":
                        // && binds tighter than ||, so the limit check runs when offloading is not
                        // allowed and either the upload is AutoDispatch or max cargo is not
                        // required. For example, AutoDispatch with max cargo and no offloading is
                        // checked, while a non-AutoDispatch upload with max cargo is not. A zero
                        // fuel mass above MaxZeroFuelMass then aborts the whole build with a plain
                        // Exception.
                        if (!flightSpec.ShouldCarryMaxCargo && !allowOffloading && !flightSpec.CalcUploadType.Equals(PPSCalcUploadType.AutoDispatch) || (flightSpec.CalcUploadType.Equals(PPSCalcUploadType.AutoDispatch) && !allowOffloading))
                        {
                            ASMass zeroFuelMassLimit = flightSpec.AircraftState.Aircraft.Type.MaxZeroFuelMass;
                            if (zeroFuelMass.BiggerThan(zeroFuelMassLimit))
                            {
                                throw new Exception("Input data for PPS calculation is not valid: Aircraft masses not within Limits!");
                            }
                        }
                        // For load type "1", passengers are counted from the compartments, with
                        // their total weight and the luggage weight in pounds.
                        retval.TotalPAX = flightSpec.AircraftState.Structure.PaxCompartmentList.TotalNumberOfPax().ToString();
                        retval.TotalPAXWeight = (flightSpec.AircraftState.Structure.PaxCompartmentList as EPaxCompartmentList).TotalWeight.In<Pound>().ToString();
                        retval.TotalLuggage = flightSpec.AircraftState.Structure.CargoCompartmentList.TotalCargoLuggageWeight().In<Pound>().ToString();
                        break;
                    // Load types "2" and "3" are handled the same way. The whole payload goes to
                    // both the cargo distribution and total luggage in pounds, passenger
                    // distribution and weight are zeroed with PaxTypeString "0A", and TotalPAX
                    // still carries the specification's passenger count. Any other LoadType string
                    // writes none of these fields.
                    case "2":
                        retval.CargoMassDistr = flightSpec.PayLoad.In<Pound>().ToString();
                        retval.TotalLuggage = flightSpec.PayLoad.In<Pound>().ToString();
                        retval.PaxDistr = "0";
                        retval.PaxMassDistr = "0";
                        retval.PaxTypeString = "0A";
                        retval.TotalPAXWeight = "0";
                        retval.TotalPAX = flightSpec.TotalPax.ToString();
                        break;
                    case "3":
                        retval.CargoMassDistr = flightSpec.PayLoad.In<Pound>().ToString();
                        retval.TotalLuggage = flightSpec.PayLoad.In<Pound>().ToString();
                        retval.PaxDistr = "0";
                        retval.PaxMassDistr = "0";
                        retval.PaxTypeString = "0A";
                        retval.TotalPAXWeight = "0";
                        retval.TotalPAX = flightSpec.TotalPax.ToString();
                        break;
                }
                EStructure structure = aircraftState.Structure as EStructure;
                // Passenger counts by category are written only for load type 1 or when none is
                // selected, which matches the "1" default used for LoadType.
                if (flightSpec.SelectedLoadType == null || flightSpec.SelectedLoadType.TypeId == 1)
                {
                    retval.NumberOfMales = structure.PaxCompartmentList.TotalNumberOf(PaxTypes.MaleAdult).ToString();
                    retval.NumberOfFemales = structure.PaxCompartmentList.TotalNumberOf(PaxTypes.FemaleAdult).ToString();
                    retval.NumberOfChildren = structure.PaxCompartmentList.TotalNumberOf(PaxTypes.Child).ToString();
                    retval.NumberOfInfants = structure.PaxCompartmentList.TotalNumberOf(PaxTypes.Infant).ToString();
                }

                // GetFLTFileCrew runs before CalculateDryOperatingIndex further down, which reads
                // the crew and catering fields present on retval at that point.
                GetFLTFileCrew(flightSpec, structure, retval);
                retval.ActualFuel = structure.FuelTankList.TotalFuelWeight()
                                                      .In<Pound>().ToString();
            }

            retval.AutoManual = flightSpec.AutoManual.ToString();
            retval.UniqueId = flightSpec.UniqueId.ToString();
            retval.SchGuid = flightSpec.SchGuid.ToString();
            retval.Gufi = flightSpec.Gufi.ToString();
            if (!string.IsNullOrEmpty(flightSpec.ExternalFlightId))
            {
                retval.ExternalFlightId = flightSpec.ExternalFlightId;
            }

           
            // Each pass-through item becomes "PT-<key>;<value>"; for example, key "Gate" with
            // value "12" gives "PT-Gate;12". With no items the list stays unset.
            if (flightSpec.PassThroughDataList != null && flightSpec.PassThroughDataList.Any())
            {
                retval.PassThroughDataList = new List<string>();
                foreach (var passthroughData in flightSpec.PassThroughDataList)
                {
                    var keyName = string.Format("PT-{0}", passthroughData.KeyName);
                    retval.PassThroughDataList.Add(string.Format("{0};{1}", keyName, passthroughData.Value));
                }
            }
            // PPS-8354
            if (flightSpec.ScheduleFlightId > 0)
            {
                retval.ScheduleFlightId = flightSpec.ScheduleFlightId.ToString();
            }

            // Equipment and SSR come from the aircraft's ATC info and are read for every aircraft
            // kind, including FBO aircraft.
            retval.ATCEquipment = aircraftState.Aircraft.ATCInfo.Equipment;
            retval.ATCSSR = aircraftState.Aircraft.ATCInfo.SSR;
            retval.ATCTypeOfFlight = flightSpec.ATCTypeOfFlight.ShortDescription;
            retval.IncludeSIDSTARInATCRoute = flightSpec.IncludeSIDSTARInATCRoute;
            retval.IncludeSIDInATCRoute = flightSpec.IncludeSIDInATCRoute;
            retval.IncludeSTARInATCRoute = flightSpec.IncludeSTARInATCRoute;
            // Flight rules come from the specification and are replaced by the route's rules when
            // the route has them.
            retval.ATCFlightRules = flightSpec.FlightRules.ShortName;
            if (route != null && route.FlightRules != null)
            {
                retval.ATCFlightRules = route.FlightRules.ShortName;
            }

            // NextLegFuelPolicy and CompanyFuel are exclusive. Company fuel in pounds is written
            // only when the next-leg policy is Disabled.
            if (flightSpec.NextLegFuelPolicy != NextLegFuelPolicySettings.Disabled)
            {
                retval.NextLegFuelPolicy = flightSpec.NextLegFuelPolicy.ToString();
            }
            else if (flightSpec.CompanyFuel != null)
            {
                retval.CompanyFuel = flightSpec.CompanyFuel.In<Pound>().ToString();
            }

            if (flightSpec.NextLegSpecification != null)
            {
                if (flightSpec.NextLegSpecification.NextLegDestMinReqFuel != null)
                {
                    retval.NextLegMinReqFuel = flightSpec.NextLegSpecification.NextLegDestMinReqFuel.In<Pound>().ToString();
                }
                if (flightSpec.NextLegSpecification.NextLegDestActFuel != null)
                {
                    retval.NextLegActFuel = flightSpec.NextLegSpecification.NextLegDestActFuel.In<Pound>().ToString();
                }
            }

            if (flightSpec.FuelPolicy != null)
            {
                // FuelPolicyCode is the integer value of the policy type. An empty or "0000"
                // policy time is sent as null; any other value gets "+" after two characters, so
                // "0130" becomes "01+30".
                retval.FuelPolicyCode = ((int)flightSpec.FuelPolicy.PolicyType).ToString();
                retval.FuelPolicyValueTime = null;
                if (!string.IsNullOrEmpty(flightSpec.FuelPolicy.PolicyValueTime) && !flightSpec.FuelPolicy.PolicyValueTime.Equals("0000"))
                {
                    retval.FuelPolicyValueTime = flightSpec.FuelPolicy.PolicyValueTime.Insert(2, "+");
                }
                // Value policies send their value. Relative policies send their offset as
                // FuelPolicyValue and their upper bound separately, both in pounds. Any other
                // policy type throws PPSFlightCalculatorAdapterException and aborts the build.
                if (flightSpec.FuelPolicy is EValueFuelPolicy)
                {
                    EValueFuelPolicy fuelPolicy = (EValueFuelPolicy)flightSpec.FuelPolicy;
                    if (fuelPolicy.Value != null)
                    {
                        retval.FuelPolicyValue = fuelPolicy.Value.In<Pound>().ToString();
                    }
                }
                else if (flightSpec.FuelPolicy is ERelativeFuelPolicy)
                {
                    var relativeFuelPolicy = (ERelativeFuelPolicy)flightSpec.FuelPolicy;
                    if (relativeFuelPolicy != null)
                    {
                        if (relativeFuelPolicy.UpperBound != null)
                        {
                            retval.ExtraFuelUpperBound = relativeFuelPolicy.UpperBound.In<Pound>().ToString();
                        }
                        if (relativeFuelPolicy.OffSet != null)
                        {
                            retval.FuelPolicyValue = relativeFuelPolicy.OffSet.In<Pound>().ToString();
                        }
                    }
                }
                else
                {
                    throw new PPSFlightCalculatorAdapterException("Unsupported fuel policy type");
                }

                // Only the magnitude of the policy value is sent: a leading minus is removed, so
                // "-1500" becomes "1500".
                if (retval.FuelPolicyValue != null && retval.FuelPolicyValue.StartsWith("-"))
                {
                    // solves PPS-3767 Minus value in fuel policy
                    retval.FuelPolicyValue = retval.FuelPolicyValue.Substring(1, retval.FuelPolicyValue.Length - 1);
                }
            }

            if (flightSpec.BallastFuel != null)
            {
                retval.BallastFuel = flightSpec.BallastFuel.In<Pound>().ToString();
            }

            // RCF flags are "1" or "0". RCFAirport is an empty string when the flight is not RCF
            // or when its airport or identifier is missing.
            retval.IsRCFFlight = flightSpec.IsReducedContingencyFuel
                                ? "1"
                                : "0";

            retval.RCFAirport = flightSpec.IsReducedContingencyFuel
                               ? flightSpec.RCFAirport == null || flightSpec.RCFAirport.Identifier == null ? "" : flightSpec.RCFAirport.Identifier
                               : "";

            retval.IsERAFlight = GetIsERAFlight(flightSpec)
                                 ? "1"
                                 : "0";

            retval.ERAAirport = GetERAAirport(flightSpec);

            // These percentages use null-conditional access, so they are null when the contingency
            // settings are absent. IsERAAirportRequired needs both a contingency specification and
            // the settings flag set to true.
            retval.ContingencyFuelDepDest
                = flightSpec.ContingencyFuelSettings?.ContingencyFuelDepDestPercentage.ToString();

            retval.ContingencyFuelDepDestIfERAEnabled
                = flightSpec.ContingencyFuelSettings?.ContingencyFuelDepDestIfERAEnabledPercentage.ToString();

            retval.ContingencyFuelDESTALTN
                = flightSpec.ContingencyFuelSettings?.ContingencyFuelDestAltPercentage.ToString();

            retval.IsERAAirportRequired
                = flightSpec.ContigencySpecification != null && flightSpec.ContingencyFuelSettings?.IsERAAirportRequired == true;

            // Same pattern for the RCF settings: the percentages are null without settings, and
            // the ERA flag is false.
            retval.RCFFuelDPDest = flightSpec.RcfSettings?.RCFFuelDPDestPercentage.ToString();
            retval.RCFFuelDepRCFDest2 = flightSpec.RcfSettings?.RCFFuelDepRCFDest2Percentage.ToString();
            retval.RCFFuelDepDest2IfERAEnabled = flightSpec.RcfSettings?.RCFFuelDepDest2IfERAEnabledPercentage.ToString();
            retval.RCFFuelDEST2ALTN = flightSpec.RcfSettings?.RCFFuelDEST2ALTNPercentage.ToString();
            retval.IsRCFERAAirportRequired = flightSpec.RcfSettings != null && flightSpec.RcfSettings.IsERAAirportRequired;

            // EROPS and IsEropsEtops start equal. The switch near the end forces EROPS to "0" for
            // route comparisons and PDP candidate calculations but leaves IsEropsEtops unchanged.
            retval.EROPS = flightSpec.IsExOPSFlight ? "1" : "0";
            retval.IsEropsEtops = flightSpec.IsExOPSFlight ? "1" : "0";
            if (flightSpec.IsExOPSFlight)
            {
                if (flightSpec.ExOPSAirportList != null)
                {
                    // EtopsAlternates is the identifiers joined with no separator; airports "AAAA"
                    // and "BBBB" give "AAAABBBB".
                    flightSpec.ExOPSAirportList.ForEach(a => retval.EtopsAlternates += a.Identifier);
                    List<PPSFLTAirport> exopsAirports = flightSpec.ExOPSAirportList.Select(airport => GetFLTAirport(airport)).ToList();
                    retval.ExOPSAirportList = exopsAirports;
                    var etopsCircleList = new List<PPSFLTETOPSCircle>();
                    if (flightSpec.ExOPSAirportList.Count > 0)
                    {
                        // Each ETOPS airport gets one circle for the custom circle when it is
                        // shown, plus one for each structural circle that is shown. For example,
                        // two airports, a shown custom circle and three structural circles of
                        // which two are shown give 2 × (1 + 2) = 6 circles. Distances are whole
                        // nautical miles and times whole minutes, truncated by the int cast, and a
                        // missing distance becomes "0".
                        foreach (var etopsAirport in flightSpec.ExOPSAirportList)
                        {
                            var airportIcao = etopsAirport.Identifier;
                            if (flightSpec.ETOPSCircleCustom != null && flightSpec.ETOPSCircleCustom.ShowOnCB)
                            {
                                var custDistanceValue = flightSpec.ETOPSCircleCustom.FlightDistance == null ? "0" : ((int)flightSpec.ETOPSCircleCustom.FlightDistance.In(new NauticalMile())).ToString(CultureInfo.InvariantCulture);
                                var custFlightTimeValue = ((int)flightSpec.ETOPSCircleCustom.FlightTime.TotalMinutes).ToString(CultureInfo.InvariantCulture);

                                var circleCustom = new PPSFLTETOPSCircle()
                                {
                                    AirportICAOCode = airportIcao,
                                    TypeOfCircle = flightSpec.ETOPSCircleCustom.TypeOfCircle.ToString(),
                                    FlightDistance = custDistanceValue,
                                    FlightTime = custFlightTimeValue
                                };
                                etopsCircleList.Add(circleCustom);
                            }

                            if (flightSpec.ETOPSCirclesStructual != null && flightSpec.ETOPSCirclesStructual.Count > 0)
                            {
                                foreach (var etopsCircle in flightSpec.ETOPSCirclesStructual.Keys)
                                {
                                    var circleItem = flightSpec.ETOPSCirclesStructual[etopsCircle];
                                    if (circleItem != null && circleItem.ShowOnCB)
                                    {
                                        var distanceValue = circleItem.FlightDistance == null ? "0" : ((int)circleItem.FlightDistance.In(new NauticalMile())).ToString(CultureInfo.InvariantCulture);
                                        var flightTimeValue = ((int)circleItem.FlightTime.TotalMinutes).ToString(CultureInfo.InvariantCulture);

                                        var circle = new PPSFLTETOPSCircle()
                                        {
                                            AirportICAOCode = airportIcao,
                                            TypeOfCircle = circleItem.TypeOfCircle.ToString(),
                                            FlightDistance = distanceValue,
                                            FlightTime = flightTimeValue
                                        };
                                        etopsCircleList.Add(circle);
                                    }
                                }
                            }
                        }
                    }

                    retval.ETOPSCirclesList = etopsCircleList;
                }
                // The int cast truncates, so an ETOPS time of 179.9 minutes is sent as "179". A
                // missing ETOPS distance is sent as "0".
                retval.EtopsMinutes = ((int)flightSpec.ETOPSFlightTime.TotalMinutes).ToString(CultureInfo.InvariantCulture);
                retval.EtopsMiles =
                    flightSpec.ETOPSFlightDistance == null
                        ? "0"
                        : ((int)flightSpec.ETOPSFlightDistance.In(new NauticalMile())).ToString(CultureInfo.InvariantCulture);
            }

            retval.IcingPercentage = flightSpec.IcingPercentage.ToString();

            // Standard alternates and their ATC routes are converted into separate lists. Each
            // list is set only when its source has items.
            if (flightSpec.StandardAlternateAirportList != null && flightSpec.StandardAlternateAirportList.Any())
            {
                var ppsStandardAlternateAirportList
                    = flightSpec.StandardAlternateAirportList.Select(standardAlternate => GetFLTAirport(standardAlternate.AlternateAirport)).ToList();
                retval.StandardAlternateAirportList = ppsStandardAlternateAirportList;
            }

            if (flightSpec.StandardAlternateATCRouteList != null && flightSpec.StandardAlternateATCRouteList.Any())
            {
                var ppsStandardAlternateAirportList
                    = flightSpec.StandardAlternateATCRouteList.Select(ATCRoute => GetFLTATCRoute(ATCRoute)).ToList();
                retval.StandardAlternateATCRouteList = ppsStandardAlternateAirportList;
            }

            // The specification's AdequateAirportList is reset and rebuilt in step with the file's
            // AvailableAdequateAirportList, so this call changes the specification. The reset also
            // guarantees a non-null list for the additions below. A user-defined adequate list
            // takes precedence over the available list.
            flightSpec.AdequateAirportList = new List<IAirport>();
            if (flightSpec.UserDefinedAdequateAirportList != null && flightSpec.UserDefinedAdequateAirportList.Any())
            {
                var adequateAirportList = flightSpec.UserDefinedAdequateAirportList.Select(airport => GetFLTAirport(airport)).ToList();
                retval.AvailableAdequateAirportList = adequateAirportList;

                flightSpec.AdequateAirportList = flightSpec.UserDefinedAdequateAirportList.Select(airport => airport).ToList();
                // With a user-defined list, filtering depends only on the feature flag.
                retval.AllowFilterAdequateAirports = ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldAllowFilterAdequatesBool;
            }
            else
            {
                if (flightSpec.AvailableAdequateAirportList != null && flightSpec.AvailableAdequateAirportList.Any())
                {
                    var adequateAirportList = flightSpec.AvailableAdequateAirportList.Select(airport => GetFLTAirport(airport)).ToList();
                    retval.AvailableAdequateAirportList = adequateAirportList;
                    flightSpec.AdequateAirportList = flightSpec.AvailableAdequateAirportList.Select(airport => airport).ToList();
                }

                // Without a user-defined list, filtering is allowed unless the available list is
                // marked user-defined, in which case the feature flag decides. The expression is
                // equivalent to !userDefined || flag.
                retval.AllowFilterAdequateAirports = !flightSpec.IsAvailableAdequateAirportListUserDefined || (flightSpec.IsAvailableAdequateAirportListUserDefined &&
                    ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldAllowFilterAdequatesBool);
            }


            // When the feature is on, ETOPS airports are appended to both adequate lists, skipping
            // identifiers already present. For example, adequates A, B with ETOPS airports B, C
            // give A, B, C.
            if (retval.ExOPSAirportList != null && retval.ExOPSAirportList.Any() && ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldAddETOPSAirportsAsAdequatesBool)
            {
                if (retval.AvailableAdequateAirportList == null)
                {
                    retval.AvailableAdequateAirportList = new List<PPSFLTAirport>();
                }

                var adequates = retval.AvailableAdequateAirportList.ToList();
                adequates.AddRange(retval.ExOPSAirportList.Where(e => adequates.All(a => a.Identifier != e.Identifier)));
                retval.AvailableAdequateAirportList = adequates;

                // ReSharper disable once UnusedVariable
                var ppsExOpsAirportList = flightSpec.ExOPSAirportList.Select(airport => GetFLTAirport(airport)).ToList();
                var adequateList = flightSpec.AdequateAirportList.ToList();
                adequateList.AddRange(flightSpec.ExOPSAirportList.Where(e => adequateList.All(a => a.Identifier != e.Identifier)));
                flightSpec.AdequateAirportList = adequateList;
            }

            // With the matching feature flags, the departure and destination airports are appended
            // to both adequate lists, each only when no entry with its identifier exists yet.
            if (flightSpec.DepartureAirport != null && ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldAddADEPAirportAsAdequateBool)
            {
                if (retval.AvailableAdequateAirportList == null)
                {
                    retval.AvailableAdequateAirportList = new List<PPSFLTAirport>();
                }

                var adequates = retval.AvailableAdequateAirportList.ToList();
                if (!adequates.Any(a => a.Identifier == flightSpec.DepartureAirport.Identifier))
                {
                    adequates.Add(GetFLTAirport(flightSpec.DepartureAirport));
                    retval.AvailableAdequateAirportList = adequates;
                    var adequateList = flightSpec.AdequateAirportList.ToList();
                    adequateList.Add(flightSpec.DepartureAirport);
                    flightSpec.AdequateAirportList = adequateList;
                }
            }

            if (flightSpec.DestinationAirport != null && ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ShouldAddDESTAirportAsAdequateBool)
            {
                if (retval.AvailableAdequateAirportList == null)
                {
                    retval.AvailableAdequateAirportList = new List<PPSFLTAirport>();
                }

                var adequates = retval.AvailableAdequateAirportList.ToList();
                if (!adequates.Any(a => a.Identifier == flightSpec.DestinationAirport.Identifier))
                {
                    adequates.Add(GetFLTAirport(flightSpec.DestinationAirport));
                    retval.AvailableAdequateAirportList = adequates;
                    var adequateList = flightSpec.AdequateAirportList.ToList();
                    adequateList.Add(flightSpec.DestinationAirport);
                    flightSpec.AdequateAirportList = adequateList;
                }
            }

            if (flightSpec.DriftdownAirportList != null && flightSpec.DriftdownAirportList.Any())
            {
                var driftdownAirportList = flightSpec.DriftdownAirportList.Select(airport => GetFLTAirport(airport)).ToList();
                retval.DriftdownAirportList = driftdownAirportList;
            }

            // RCF route data is built only for Main with reduced contingency fuel. The path to the
            // second destination merges the main flight route's path with the RCF route's path at
            // the RCF waypoint. DistRCFDest2 is measured on that merged path from the waypoint.
            // SID/STAR data from the RCF route fills the STAR, arrival, runway and approach
            // fields.
            if (flightCalculationType == EFlightCalculationType.Main)
            {
                if (flightSpec.IsReducedContingencyFuel)
                {
                    retval.RCFWaypoint = flightSpec.RCFWaypoint;
                    retval.RCFRoute = ((EFlightRoute)flightSpec.RCFRoute)?.ATCRoute;

                    var wayPointATCRouteListRCFDest2 = GetWaypointListFromATCRoute(flightSpec.RCFRoute, flightSpec.DepartureTime, flightSpec.User, true)
                   .ToList();
                    retval.ATCWaypointListRCFDest2 = wayPointATCRouteListRCFDest2;

                    var rcfDest2RoutePointList = GetCompleteRoutePathFromATCRoute(flightSpec.FlightRoute, flightSpec.DepartureTime, flightSpec.User, false).ToList();

                    var rcfAlternateRoutePointList = GetCompleteRoutePathFromATCRoute(flightSpec.RCFRoute, flightSpec.DepartureTime, flightSpec.User, true).ToList();

                    List<FLTRoutePoint> mergedPppsRouteListRCFDest2 = MergeRoutePaths(rcfDest2RoutePointList, rcfAlternateRoutePointList, retval.RCFWaypoint);
                    retval.CompleteRoutePathRCFDest2 = mergedPppsRouteListRCFDest2;

                    retval.DistRCFDest2 = GetWaypointListDistanceFromWaypoint(mergedPppsRouteListRCFDest2, flightSpec.RCFWaypoint).ToString(CultureInfo.InvariantCulture);

                    var rcfDest2FLTSIDSTARRouteData = GetFLTSIDSTARRouteData(flightSpec.RCFRoute, flightSpec.DepartureTime);

                    retval.STARRCFDest2Id = rcfDest2FLTSIDSTARRouteData.STARIdentifier;
                    retval.STARRCFDest2Source = rcfDest2FLTSIDSTARRouteData.StarSource;
                    retval.ArrivalPointRCFDest2 = rcfDest2FLTSIDSTARRouteData.ArrivalPointIdentifier;
                    retval.ArrivalRCFDest2Info = rcfDest2FLTSIDSTARRouteData.ArrivalInfo;
                    retval.STARRCFDest2Points = rcfDest2FLTSIDSTARRouteData.STARPoints;
                    retval.STARRCFDest2Distance = rcfDest2FLTSIDSTARRouteData.STARDistance.ToString(CultureInfo.InvariantCulture);
                    retval.RCFDest2Runway = rcfDest2FLTSIDSTARRouteData.DestinationRunway;

                    retval.ApproachRCFDest2Id = rcfDest2FLTSIDSTARRouteData.ApproachIdentifier;
                    retval.ApproachRCFDest2PathIdentifier = rcfDest2FLTSIDSTARRouteData.ApproachPathIdentifier;
                    retval.ApproachRCFDest2Points = rcfDest2FLTSIDSTARRouteData.ApproachPoints;
                    retval.ApproachRCFDest2Distance = rcfDest2FLTSIDSTARRouteData.ApproachDistance.ToString(CultureInfo.InvariantCulture);

                    //RCF as Alternate Airport
                    if (flightSpec.RCFAlternate != null)
                    {
                        // For the RCF alternate, the path comes straight from its own route
                        // without merging, and the distance covers the whole path. The SID/STAR
                        // variable is reused, and this time it also fills the departure fields.
                        retval.RCFALT = flightSpec.RCFAlternate?.Identifier;
                        retval.RCFALTRoute = flightSpec.RCFALTRoute?.ATCRoute;

                        var wayPointATCRouteListRCFDest2Alt = GetWaypointListFromATCRoute(flightSpec.RCFALTRoute, flightSpec.DepartureTime, flightSpec.User, false).ToList();
                        retval.ATCWaypointListRCFDest2Alt = wayPointATCRouteListRCFDest2Alt;

                        List<FLTRoutePoint> mergedPppsRouteListRCFDest2Alt = GetCompleteRoutePathFromATCRoute(flightSpec.RCFALTRoute, flightSpec.DepartureTime, flightSpec.User, false).ToList();
                        retval.CompleteRoutePathRCFDest2Alt = mergedPppsRouteListRCFDest2Alt;

                        retval.DistRCFDest2Alt = GetWaypointListDistance(mergedPppsRouteListRCFDest2Alt).ToString(CultureInfo.InvariantCulture);

                        rcfDest2FLTSIDSTARRouteData = GetFLTSIDSTARRouteData(flightSpec.RCFALTRoute, flightSpec.DepartureTime);

                        retval.DepartureRCFDest2AltInfo = rcfDest2FLTSIDSTARRouteData.DepartureInfo;
                        retval.DEPRCFDest2AltId = rcfDest2FLTSIDSTARRouteData.SIDIdentifier;
                        retval.DEPRCFDest2AltSource = rcfDest2FLTSIDSTARRouteData.SidSource;
                        retval.DEPRCFDest2AltPoints = rcfDest2FLTSIDSTARRouteData.SIDPoints;
                        retval.DEPRCFDest2AltDistance = rcfDest2FLTSIDSTARRouteData.SIDDistance.ToString(CultureInfo.InvariantCulture);
                        retval.DEPTYPERCFDest2Alt = rcfDest2FLTSIDSTARRouteData.DepartureProcedureType;
                        retval.STARRCFDest2AltId = rcfDest2FLTSIDSTARRouteData.STARIdentifier;
                        retval.STARRCFDest2AltSource = rcfDest2FLTSIDSTARRouteData.StarSource;
                        retval.ArrivalPointRCFDest2Alt = rcfDest2FLTSIDSTARRouteData.ArrivalPointIdentifier;
                        retval.ArrivalRCFDest2AltInfo = rcfDest2FLTSIDSTARRouteData.ArrivalInfo;
                        retval.STARRCFDest2AltPoints = rcfDest2FLTSIDSTARRouteData.STARPoints;
                        retval.STARRCFDest2AltDistance = rcfDest2FLTSIDSTARRouteData.STARDistance.ToString(CultureInfo.InvariantCulture);
                        retval.RCFDest2AltRunway = rcfDest2FLTSIDSTARRouteData.DestinationRunway;

                        retval.ApproachRCFDest2AltId = rcfDest2FLTSIDSTARRouteData.ApproachIdentifier;
                        retval.ApproachRCFDest2AltPathIdentifier = rcfDest2FLTSIDSTARRouteData.ApproachPathIdentifier;
                        retval.ApproachRCFDest2AltPoints = rcfDest2FLTSIDSTARRouteData.ApproachPoints;
                        retval.ApproachRCFDest2AltDistance = rcfDest2FLTSIDSTARRouteData.ApproachDistance.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
            // WindType defaults to "1" when none is selected. A fixed value is sent only for a
            // fixed-component wind, otherwise "0". Months and probability are sent only for
            // customised historical wind.
            retval.WindType = flightSpec.SelectedWindType == null ? "1" : flightSpec.SelectedWindType.TypeId.ToString();
            retval.WindTypeValue = flightSpec.SelectedWindType is FixedComponentWindType
                                ? flightSpec.SelectedWindTypeValue.ToString()
                                : "0";
            var customizedWindType = flightSpec.SelectedWindType as CustomizedHistoricalWindType;
            if (customizedWindType != null)
            {
                retval.WindMonth = customizedWindType.IncludedMonthsFLTFormatted;
                retval.WindProb = customizedWindType.Probability.ToString(CultureInfo.InvariantCulture);
            }

            if (flightSpec.DALT != null)
            {
                retval.TakeOffAlternate = flightSpec.DALT.Identifier;
            }

            // SID, STAR and approach fields come from the main route only when a route is given.
            if (route != null)
            {
                FLTSIDSTARRouteData fltSIDSTARRouteData = GetFLTSIDSTARRouteData(route, flightSpec.DepartureTime);
                UpdateFLTFileSID(retval, fltSIDSTARRouteData);
                UpdateFLTFileSTAR(retval, fltSIDSTARRouteData);
                UpdateFLTFileApproach(retval, fltSIDSTARRouteData);
            }

            retval.AllowCargoOffLoad = flightSpec.AllowCargoOffLoad;
            retval.ATCOtherInfo = flightSpec.ATCOtherInfoItem18.ToString();
            // Item 18 is written both as its text form and in the form produced by
            // Item18Serializer.
            retval.Item18Data = Item18Serializer.Serialize(flightSpec.ATCOtherInfoItem18);
            retval.ZZZZAsDep = flightSpec.ShouldZZZZBeUsedAsDepartureAirportDesignator;
            retval.ZZZZAsDest = flightSpec.ShouldZZZZBeUsedAsDestinationAirportDesignator;

            // The first stay item fills the single STAY fields, and every item goes into the Stay
            // list. TimeSpan's "hhmm" uses the Hours component, so 1 h 30 min gives "0130" and
            // whole days are not included. A missing duration, fuel or text becomes empty, zero or
            // an empty string.
            if (route != null && route.ATCStayItems != null && route.ATCStayItems.Any())
            {
                var stayItem = route.ATCStayItems.FirstOrDefault();
                retval.STAYTime = stayItem.Duration != null ? stayItem.Duration.Value.ToString("hhmm") : string.Empty;
                retval.STAYFuel = stayItem.Fuel != null ? stayItem.Fuel.In<Pound>().ToString() : string.Empty;
                retval.STAYInfo = stayItem.Information ?? string.Empty;
                retval.Stay =
                    route.ATCStayItems.ConvertAll<FLTStayInfo>(
                        s =>
                        new FLTStayInfo
                        {
                            Identifier = s.ShortStayString,
                            Duration = s.Duration ?? TimeSpan.Zero,
                            Fuel = s.Fuel?.In<Pound>() ?? 0.0,
                            Information = s.Information ?? string.Empty,
                            FromIFRVFR = s.FromIFRVFR?.ItemName,
                            From = s.From?.ItemName,
                            ToIFRVFR = s.ToIFRVFR?.ItemName,
                            To = s.To?.ItemName
                        });
            }

            // PPSWebStateMachine
            retval.UseSpecifiedATCRoutingForFiling = flightSpec.UseSpecifiedATCRoutingForFiling;
            retval.DisableFuelChecks = flightSpec.DisableFuelChecks;
            retval.FuelCheckAtLeastEvery = flightSpec.FuelCheckAtLeastEvery;

            // Null next-leg strings are skipped, and each remaining one is wrapped in a
            // PPSFLTNextLeg.
            if (flightSpec.NextLegSpecification != null && flightSpec.NextLegSpecification.NextLegData != null)
            {
                List<PPSFLTNextLeg> nextLegList = new List<PPSFLTNextLeg>();
                foreach (string nextLeg in flightSpec.NextLegSpecification.NextLegData)
                {
                    if (nextLeg != null)
                    {
                        nextLegList.Add(new PPSFLTNextLeg(nextLeg));
                    }
                }
                retval.FLTNextLegList = nextLegList;
                retval.NextLegsFormat = flightSpec.NextLegSpecification.NextLegDataFormat.ToString();
            }
            retval.DisableFLOMTable = flightSpec.DisableFLOMTableCalculation;
            // PPSWebStateMachine
            retval.DisableOverflightCostCalculation = flightSpec.DisableOverflightCostCalculation;
            retval.DisableAdequateAirportSearch = flightSpec.DisableAdequateAirportSearch;
            retval.DisableETPPoints = flightSpec.DisableETPPoints;
            // PPSWebStateMachine
            retval.DisableETOPS_E_ENT_E_EXT = flightSpec.DisableETOPS_E_ENT_E_EXT;
            retval.UseALT2AsInfoOnly = flightSpec.ShouldAlternate2BeUsedAsInfoOnly;
            retval.UseIsolatedAerodromeProcedure = flightSpec.ShouldUseIsolatedAerodromeProcedure;
            // PPSWebStateMachine
            retval.UseEuroAsDefaultCurrency = ASConfiguration.EApplication.GenericInstance.UserInstance(flightSpec.User).UserSettings.UseEuroAsDefaultCurrency;
            retval.NONJAR = flightSpec.UseNONJARCalculation;
            retval.AvoidFIR = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.AvoidFIR(flightSpec.User);
            retval.AllowUnderFuel = flightSpec.AllowUnderFuel;

            // When an optimisation specification exists, both level bounds start at "-1". The
            // switch near the end replaces them only where optimisation applies.
            if (flightSpec.FlightLevelOptimizationSpecification != null)
            {
                retval.EnableFlightlevelOptimization
                    = flightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization;
                // PPSWebStateMachine 
                retval.OptimumFlightLevelMinimumFlightLevel = "-1";
                retval.OptimumFlightLevelMaximumFlightLevel = "-1";
            }

            retval.AircraftSpeedDeviation = flightSpec.AircraftSpeedDeviation.ToString(CultureInfo.InvariantCulture);
            // The dry empty arm is rounded to four decimals. The dry empty mass is rounded in the
            // aircraft's own weight unit (pounds by default), unlike the other masses, which are
            // in pounds.
            retval.AircraftDryEmptyArm = Math.Round(flightSpec.AircraftState.DryEmptyArm, 4).ToString(CultureInfo.InvariantCulture);

            retval.AircraftDryEmptyMass = flightSpec.AircraftState.DryEmptyMass != null ?
                                        Math.Round(flightSpec.AircraftState.DryEmptyMass.In(aircraftWeightUnit)).ToString(CultureInfo.InvariantCulture) : string.Empty;


            retval.DryOperatingMass = flightSpec.DryOperatingMass != null ?
                                        flightSpec.DryOperatingMass.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;

            // A user-specified dry operating mass is written only when it is above zero pounds.
            retval.DryOperatingMassUserSpecified = flightSpec.DryOperatingMassUserSpecified != null && flightSpec.DryOperatingMassUserSpecified.In(new Pound()) > 0 ?
                                        flightSpec.DryOperatingMassUserSpecified.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;

            var hasNotCrewJumpSeatPassengerElement = false;
            // The index is calculated from the crew and catering fields already on retval, so
            // moving this call earlier changes its input. Both strings are empty unless the out
            // flag is set. The "N" formats add group separators, so 1234.567 gives "1,234.57" and
            // "1,234.6".
            var dryOperatingIndexWithNoDecimals = CalculateDryOperatingIndex(flightSpec, retval.CrewWeights, retval.CrewArms, retval.CateringWeight, retval.CateringArm, out hasNotCrewJumpSeatPassengerElement);
            retval.DryOperatingIndexWithTwoDecimals = hasNotCrewJumpSeatPassengerElement ? Math.Round(dryOperatingIndexWithNoDecimals, 2).ToString("N2", CultureInfo.InvariantCulture) : string.Empty;
            retval.DryOperatingIndexWithOneDecimal = hasNotCrewJumpSeatPassengerElement ? Math.Round(dryOperatingIndexWithNoDecimals, 1).ToString("N1", CultureInfo.InvariantCulture) : string.Empty;


            // Each mass limit is in pounds and becomes an empty string when unset.
            // TakeOffMassLimitDriftdownAnalysis is filled from the specification's enroute-terrain
            // analysis limit.
            retval.TakeOffMassLimit = flightSpec.TakeOffMassLimit != null ? flightSpec.TakeOffMassLimit.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;
            retval.TakeOffMassLimitStructural = flightSpec.TakeOffMassLimitStructural != null ? flightSpec.TakeOffMassLimitStructural.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;
            retval.TakeOffMassLimitUserSpecified = flightSpec.TakeOffMassLimitUserSpecified != null ? flightSpec.TakeOffMassLimitUserSpecified.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;
            retval.TakeOffMassLimitRunwayAnalysis = flightSpec.TakeOffMassLimitRunwayAnalysis != null ? flightSpec.TakeOffMassLimitRunwayAnalysis.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;
            retval.TakeOffMassLimitDriftdownAnalysis = flightSpec.TakeOffMassLimitEnrouteTerrainAnalysis != null ? flightSpec.TakeOffMassLimitEnrouteTerrainAnalysis.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;

            retval.LandingMassLimit = flightSpec.LandingMassLimit != null ? flightSpec.LandingMassLimit.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;
            retval.LandingMassLimitUserSpecified = flightSpec.LandingMassLimitUserSpecified != null ? flightSpec.LandingMassLimitUserSpecified.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;
            retval.LandingMassLimitRunwayAnalysis = flightSpec.LandingMassLimitRunwayAnalysis != null ? flightSpec.LandingMassLimitRunwayAnalysis.In(new Pound()).ToString(CultureInfo.InvariantCulture) : string.Empty;

            //PPSWebStateMachine
            retval.Freetext1 = flightSpec.OfpFreeTextPart1;
            retval.Freetext2 = flightSpec.OfpFreeTextPart2;
            retval.Freetext3 = flightSpec.OfpFreeTextPart3;

            // Deselected AFTN addresses are worked out from the same user-specified address set.
            if (flightSpec.UserSpecifiedAFTNAdresses != null)
            {
                retval.AFTNAddresses = flightSpec.UserSpecifiedAFTNAdresses.ToString();
                retval.DeselectedAFTNAddresses = GetDeselectedAFTNAddresses(flightSpec.UserSpecifiedAFTNAdresses);
            }

            if (flightSpec.ADAddresses != null)
            {
                retval.ADAddresses = flightSpec.ADAddresses.ToString();
            }

            if (!string.IsNullOrEmpty(flightSpec.RWATLR))
            {
                retval.RWATLR = flightSpec.RWATLR;
            }

            //PPSWebStateMachine
            retval.ORIG = flightSpec.User.CurrentAccount.Name;
            retval.CodePrfx = flightSpec.User.CurrentAccount.ICAO_ID;

            if (flightSpec.ContigencySpecification is EDPPContigencyFuelSpecification)
            {
                EDPPContigencyFuelSpecification dppFuelSpec = (EDPPContigencyFuelSpecification)flightSpec.ContigencySpecification;
                retval.ContingencyPercentageToDPPAlternate = dppFuelSpec.ContigencyPercentageToDPPAlternate.ToString();
            }

            // EnrouteTerrainAnalysisReport is read without a null check. Only a non-empty report
            // is copied to Driftdown.
            if (!string.IsNullOrEmpty(flightSpec.EnrouteTerrainAnalysisReport.Report))
            {
                retval.Driftdown = flightSpec.EnrouteTerrainAnalysisReport.Report;
            }

            retval.ForceTOCTOD = flightSpec.ForceTOCTOD;

            // RCF flights use the RCF top and end templates when these have lines; otherwise the
            // regular templates are used. Star codes are replaced after that choice, so both kinds
            // of template are handled.
            retval.TopText = flightSpecfication.IsReducedContingencyFuel && flightSpec.Aircraft.TemplateRcfTopText != null && flightSpec.Aircraft.TemplateRcfTopText.Any() ? flightSpec.Aircraft.TemplateRcfTopText?.ToList() : flightSpec.Aircraft.TemplateTopText?.ToList();
            retval.NavText = flightSpec.Aircraft.TemplateNavText?.ToList();
            retval.EndText = flightSpecfication.IsReducedContingencyFuel && flightSpec.Aircraft.TemplateRcfEndText != null && flightSpec.Aircraft.TemplateRcfEndText.Any() ? flightSpec.Aircraft.TemplateRcfEndText?.ToList() : flightSpec.Aircraft.TemplateEndText?.ToList();

            retval.TopText = StarCodeHandler.ReplaceStarCodes(retval.TopText, flightSpec);
            retval.EndText = StarCodeHandler.ReplaceStarCodes(retval.EndText, flightSpec);

            retval.AptDataList = LoadAptDataFromCSV(flightSpec.User);

            var additionalFuel = 0;
            //PPS-2613
            if (flightSpec.MelSpecification != null)
            {
                // The MEL ETOPS reduction is written only when it has a value.
                if (flightSpec.MelSpecification.EtopsMinutes != null)
                {
                    retval.MELEtopsMinDecrease = flightSpec.MelSpecification.EtopsMinutes.Value.ToString();
                }
                if (flightSpec.MelSpecification.MelLimitations != null && flightSpec.MelSpecification.MelLimitations.Any())
                {
                    retval.MELRemarkList = MMelManager.GetMelItems(flightSpec.MelSpecification);
                }
                if (flightSpec.MelSpecification.MelLimitations != null
                    && flightSpec.MelSpecification.MelLimitations.Any())
                {
                    // Each MEL limitation becomes "item;remarks;description;limitation", with
                    // "None" when the limitation is empty.
                    retval.MELItemNumberList =
                        flightSpec.MelSpecification.MelLimitations.Select(
                            x =>
                                string.Format(
                                    "{0};{1};{2};{3}",
                                    x.MelItemNo,
                                    x.Remarks,
                                    x.Description,
                                    string.IsNullOrEmpty(x.Limitation)
                                        ? "None"
                                        : x.Limitation)).ToList();
                }

                if (flightSpec.MelSpecification.AddFuelDeviation != null)
                {
                    // The MEL fuel deviation is a whole-number percentage and defaults to 0 when
                    // absent.
                    if (flightSpec.MelSpecification.AddFuelDeviation.Value.HasValue)
                    {
                        additionalFuel = flightSpec.MelSpecification.AddFuelDeviation.Value.Value;
                    }
                }
            }

            // Without MEL remarks the list is "NO MEL/CDL" wrapped to 60 characters, followed by
            // an empty line, so the report section is never empty.
            if (retval.MELRemarkList == null || retval.MELRemarkList.Count == 0)
            {
                var emptyMelReport = new List<string>();
                emptyMelReport.AddRange(MMelManager.WrapLines("NO MEL/CDL", 60, null));
                emptyMelReport.Add(string.Empty);
                retval.MELRemarkList = emptyMelReport;
            }

            #region PPS-1664 fuel bunr

            // The MEL and aircraft deviations are compounded, not added. For example, 5% MEL and
            // 2% aircraft give 1.05 × 1.02 − 1 = 0.071, which is written as "7.1". The two parts
            // are also sent separately with one decimal.
            double additionalFuelCoef = 1.0 + (additionalFuel / 100.0);
            double aircraftFuelCoef = 1.0 + (flightSpec.AircraftFuelBurnDeviation / 100.0);

            double fuelBurnDeviationCoef = additionalFuelCoef * aircraftFuelCoef - 1.0;
            double fuelBurnDeviation = fuelBurnDeviationCoef * 100.0;

            retval.FuelBurnDeviation = string.Format(CultureInfo.InvariantCulture, "{0:0.0}", fuelBurnDeviation); ;
            retval.AircraftFuelDevPct = string.Format(CultureInfo.InvariantCulture, "{0:0.0}", flightSpec.AircraftFuelBurnDeviation);
            retval.MELFuelDevPct = string.Format(CultureInfo.InvariantCulture, "{0:0.0}", additionalFuel);

            #endregion


            #region PPS-2403 fuel bunr


            if (flightSpec.FuelStatistic != null)
            {
                // Missing statistic values are sent as a single space, not as empty strings.
                retval.FuelStatNoOfFlights = flightSpec.FuelStatistic.NumberOfFlights.HasValue ? flightSpec.FuelStatistic.NumberOfFlights.ToString() : " ";
                retval.FuelStat95Pct = flightSpec.FuelStatistic.StatisticPercent95.HasValue ? flightSpec.FuelStatistic.StatisticPercent95.ToString() : " ";
                retval.FuelStat99Pct = flightSpec.FuelStatistic.StatisticPercent99.HasValue ? flightSpec.FuelStatistic.StatisticPercent99.ToString() : " ";
                retval.FuelStatNotes = string.IsNullOrEmpty(flightSpec.FuelStatistic.Notes) ? " " : flightSpec.FuelStatistic.Notes;
            }

            #endregion




            switch (flightCalculationType)
            {
                // Route comparisons and PDP candidate calculations turn off EROPS, adequate search
                // and ETP points. The FLOM table is turned off for the simple comparison and for
                // PDP candidates, and fuel checks for both comparisons only. PDP candidates also
                // force TOC/TOD. Flight-level optimisation is first turned off and then turned
                // back on below when the specification asks for it.
                case EFlightCalculationType.RouteCompareSimple:
                case EFlightCalculationType.RouteCompareAdvanced:
                case EFlightCalculationType.PDPPointCandidateCalculation:
                    retval.EROPS = "0";
                    retval.DisableFLOMTable = flightCalculationType == EFlightCalculationType.RouteCompareSimple || flightCalculationType == EFlightCalculationType.PDPPointCandidateCalculation;
                    retval.DisableAdequateAirportSearch = true;
                    if (flightCalculationType != EFlightCalculationType.PDPPointCandidateCalculation)
                    {
                        retval.DisableFuelChecks = true;
                    }
                    retval.DisableETPPoints = true;
                    retval.EnableFlightlevelOptimization = false;
                    if (flightCalculationType == EFlightCalculationType.PDPPointCandidateCalculation)
                    {
                        retval.ForceTOCTOD = true;
                    }
                    if (route != null && route.RouteFlightLevelOverrides)
                    {
                        // With a route that overrides levels, FL is replaced by
                        // MFlightLevelCalculator's result for the route level between departure
                        // and destination.
                        retval.FL = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DepartureAirport, flightSpec.DestinationAirport, route.FlightLevel).ToString();
                    }
                    // The bounds are the raw route values unless both are above -1. In that case
                    // the maximum is recalculated by MFlightLevelCalculator and the minimum is the
                    // route minimum.
                    if (flightSpec.FlightLevelOptimizationSpecification?.EnableFlightlevelOptimization == true)
                    {
                        var maxfl = route.MaximumFlightLevel;
                        var minfl = route.MinimumFlightLevel;

                        if (route.MaximumFlightLevel > -1 && route.MinimumFlightLevel > -1)
                        {
                            maxfl = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DepartureAirport, flightSpec.DestinationAirport, route.MaximumFlightLevel);
                            minfl = route.MinimumFlightLevel;
                        }

                        retval.EnableFlightlevelOptimization = true;
                        retval.OptimumFlightLevelMaximumFlightLevel = maxfl.ToString();
                        retval.OptimumFlightLevelMinimumFlightLevel = minfl.ToString();
                    }
                    break;
                case EFlightCalculationType.Main:
                    // For Main, optimisation is enabled when the specification asks for it or when
                    // the ATC route contains "F999" anywhere except in its first space-separated
                    // token. For example, "ABC F999 DEF" enables it and "F999 ABC" does not.
                    if (route != null && (flightSpec.FlightLevelOptimizationSpecification?.EnableFlightlevelOptimization == true || (route.ATCRoute.Split(new[] { ' ' }).FirstOrDefault()?.Contains("F999") == false && route.ATCRoute.Contains("F999"))))
                    {
                        // The bounds start at 0 and are set only when both route bounds are above
                        // -1. For company routes they are then clamped into the route's range; for
                        // example, a calculated maximum of 410 on a route with maximum 390 becomes
                        // 390.
                        var maxfl = 0;
                        var minfl = 0;
                        if (route.MaximumFlightLevel > -1 && route.MinimumFlightLevel > -1)
                        {
                            maxfl = MFlightLevelCalculator.CalculateFlightLevel(flightSpec, flightSpec.DepartureAirport, flightSpec.DestinationAirport, route.MaximumFlightLevel);
                            minfl = route.MinimumFlightLevel;
                        }

                        if (route.RouteSource == ERouteSource.CompanyRouteSource)
                        {
                            if (maxfl > route.MaximumFlightLevel)
                            {
                                maxfl = route.MaximumFlightLevel;
                            }
                            if (minfl < route.MinimumFlightLevel)
                            {
                                minfl = route.MinimumFlightLevel;
                            }
                        }

                        retval.EnableFlightlevelOptimization = true;
                        retval.OptimumFlightLevelMaximumFlightLevel = maxfl.ToString();
                        retval.OptimumFlightLevelMinimumFlightLevel = minfl.ToString();
                    }
                    break;
                default:
                    break;
            }

            // PDP data is sent only for Main flights that pass IsValidPDPFlight. Point details
            // need an identifier, and route details need both fuel and time packages. Trip fuel is
            // in pounds and trip time in minutes.
            if (flightCalculationType == EFlightCalculationType.Main && IsValidPDPFlight(flightSpec))
            {
                retval.IsPDPFlight = true;
                if (flightSpec.PDPPoint != null && !string.IsNullOrEmpty(flightSpec.PDPPoint.Identifier))
                {
                    retval.PDPPoint = flightSpec.PDPPoint.Identifier;
                    retval.PDPRoutePointIndex = flightSpec.PDPPoint.RoutePointIndex.ToString(CultureInfo.InvariantCulture);
                    if (flightSpec.PDPPoint.Position != null)
                    {
                        retval.PDPPointLat = flightSpec.PDPPoint.Position.Latitude.ToString(CultureInfo.InvariantCulture);
                        retval.PDPPointLon = flightSpec.PDPPoint.Position.Longitude.ToString(CultureInfo.InvariantCulture);
                    }

                    if (flightSpec.PDPRoute != null && ((EFlightRoute)flightSpec.PDPRoute).PDPFuelPackage != null && ((EFlightRoute)flightSpec.PDPRoute).PDPTimePackage != null)
                    {
                        retval.PDPATCRoute = flightSpec.PDPRoute.GetOriginalATCRouteWithoutSIDSTAR();
                        var wayPointATCRouteListPDP = GetWaypointListFromPDPATCRoute(flightSpec.PDPRoute, flightSpec.DepartureTime, flightSpec.User);
                        retval.ATCWaypointListPDP = wayPointATCRouteListPDP.ToList();

                        var mergedPppsRouteListPDP = GetCompleteRoutePathFromPDPATCRoute(flightSpec.PDPRoute, flightSpec.DepartureTime, flightSpec.User);
                        retval.CompleteRoutePathPDP = mergedPppsRouteListPDP.ToList();

                        retval.PDPTripFuel = ((EFlightRoute)flightSpec.PDPRoute).PDPFuelPackage.TripFuel.In(new Pound()).ToString(CultureInfo.InvariantCulture);
                        retval.PDPTripTime = ((EFlightRoute)flightSpec.PDPRoute).PDPTimePackage.TripTime.In(new Minute()).ToString(CultureInfo.InvariantCulture);
                    }

                    if (flightSpec.PDPEnrouteAlternateAirport != null)
                    {
                        retval.PDPAlternate = flightSpec.PDPEnrouteAlternateAirport.Identifier;
                    }
                }
            }

            // Baseline PDP calculations are always marked as PDP, force TOC/TOD and turn off the
            // isolated aerodrome procedure.
            if (flightCalculationType == EFlightCalculationType.PDPBaselineCalculation)
            {
                retval.IsPDPFlight = true;
                retval.ForceTOCTOD = true;
                retval.UseIsolatedAerodromeProcedure = false;
            }

            // Candidate calculations are not marked as PDP and take their fuel check interval from
            // configuration when it is set. They override the fuel policy written earlier with
            // code 2 and the baseline actual fuel of the route's PDP package, in pounds.
            if (flightCalculationType == EFlightCalculationType.PDPPointCandidateCalculation)
            {
                retval.IsPDPFlight = false;
                string selectedFuelCheck = ConfigurationHelper.GetConfiguration(flightSpec.User).Features.SelectedFuelCheck();
                if (!string.IsNullOrEmpty(selectedFuelCheck))
                {
                    retval.FuelCheckAtLeastEvery = selectedFuelCheck;
                }

                retval.UseIsolatedAerodromeProcedure = false;
                retval.FuelPolicyCode = 2.ToString();
                retval.FuelPolicyValue = route.PDPFuelPackage.BaseLineActualFuel.In<Pound>().ToString(CultureInfo.InvariantCulture);
            }

            retval.AirportCategory = FormatAirportCategories(flightSpec.User, flightSpec);

            // Route comparisons always send ROUTECOMPARE. Other types send the configured type of
            // operation in upper case.
            retval.TypeOfOperation = flightCalculationType == EFlightCalculationType.RouteCompareSimple || flightCalculationType == EFlightCalculationType.RouteCompareAdvanced ? TypeOfOperationSettings.ROUTECOMPARE.ToString().ToUpperInvariant() : ConfigurationHelper.GetConfiguration(flightSpec.User).Features.TypeOfOperation.ToString().ToUpperInvariant();

            if (flightSpec.FuelRule != null)
            {
                retval.FuelRuleName = flightSpec.FuelRule.RuleName;
                retval.FuelRuleRemark = flightSpec.FuelRule.Remark;
                retval.FuelRuleFinalReserveAltitude = flightSpec.FuelRule.FinalReserveAltitude;
                retval.FuelRuleFuelFlowType = flightSpec.FuelRule.FuelFlowType;
                retval.FuelRuleContigencyFuelPercentage = flightSpec.FuelRule.ContigencyFuelPercentage;
            }

            // PPSWebStateMachine
            retval.IncludeContingencyFuelInRcfHeader = ConfigurationHelper.GetConfiguration(flightSpec.User).Features.IncludeContingencyFuelInRcfHeaderBool;
            // PPSWebStateMachine
            retval.IncludeTimeForContingencyFuel = ConfigurationHelper.GetConfiguration(flightSpec.User).Features.IncludeTimeForContingencyFuelBool;
            retval.CustomTypeOfFlight = FindCustomTypeOfFlight(flightSpec.ATCTypeOfFlight, flightSpec.User.CurrentAccount);

            retval.UseEasaFuelScheme = flightSpec.UseEasaFuelScheme;

            // Additional SID/STAR distances are applied after the route SID/STAR fields above have
            // been written.
            SetAdditionalSIDSTARDistances(retval, flightSpec.User, flightSpec);

            retval.DisableAutomaticETOPSAddFuel = false;
            // Automatic ETOPS additional fuel is turned off when either the aircraft or the
            // configuration turns it off.
            if (flightSpec.Aircraft.DisableAutomaticETOPSAddFuel || ConfigurationHelper.GetConfiguration(flightSpec.User).Features.DisableAutomaticETOPSAddFuelBool)
            {
                retval.DisableAutomaticETOPSAddFuel = true;
            }

            retval.DrawSingleEngineOpsAirports = flightSpec.Aircraft.ShouldPrintSingleEngineOpsReport;
            // Single-engine data is written only when the aircraft prints that report and the
            // destination data has airports. Ranges are in nautical miles and safety margins in
            // feet. Sequences copy the entry and exit times and positions.
            if (retval.DrawSingleEngineOpsAirports && flightSpec.DestinationSingleEngineOpsData != null && flightSpec.DestinationSingleEngineOpsData.SingleEngineOpsAirportList != null && flightSpec.DestinationSingleEngineOpsData.SingleEngineOpsAirportList.Any())
            {
                retval.SingleEngineOpsAirports = new List<PPSFLTSEOpsAirport>();
                foreach (ISingleEngineOpsAirport singleEngineOpsAirport in flightSpec.DestinationSingleEngineOpsData.SingleEngineOpsAirportList)
                {
                    retval.SingleEngineOpsAirports.Add(new PPSFLTSEOpsAirport()
                    {
                        AirportIcaoCode = singleEngineOpsAirport.Airport.Identifier,
                        SingleEngineGlideRange = singleEngineOpsAirport.Range.In(new NauticalMile()),
                        BasedOnFlightlevel = MSingleEngineOpsReportGenerator.ConvertToFlightlevelInteger(singleEngineOpsAirport.BasedOnFlightlevel),
                        SafetyMargin = singleEngineOpsAirport.SafetyMargin.In(new Feet())
                    });
                }

                retval.SingleEngineOpsSequences = new List<PPSFLTSEOpsSequence>();
                foreach (ISingleEngineOpsSequence singleEngineOpsSequence in flightSpec.DestinationSingleEngineOpsData.SingleEngineOpsSequenceList)
                {
                    retval.SingleEngineOpsSequences.Add(new PPSFLTSEOpsSequence()
                    {
                        SequenceType = singleEngineOpsSequence.SequenceType.ToString(),
                        EntryTime = singleEngineOpsSequence.EntryTime,
                        ExitTime = singleEngineOpsSequence.ExitTime,
                        EntryLatitude = singleEngineOpsSequence.EntryPosition.Latitude,
                        EntryLongitude = singleEngineOpsSequence.EntryPosition.Longitude,
                        ExitLatitude = singleEngineOpsSequence.ExitPosition.Latitude,
                        ExitLongitude = singleEngineOpsSequence.ExitPosition.Longitude
                    });
                }
            }

            retval.ClimbDescendSpeedsHide = ConfigurationHelper.GetConfiguration(flightSpec.User).Features.ClimbDescendSpeedsHideBool;
            retval.CollapseMainRouteSID = flightSpec.SIDSTARCollapseOptions.CollapseMainRouteSID;
            retval.CollapseMainRouteSTAR = flightSpec.SIDSTARCollapseOptions.CollapseMainRouteSTAR;
            retval.CollapseAlternateRouteSID = flightSpec.SIDSTARCollapseOptions.CollapseAlternateRouteSIDMissedApproach;
            retval.CollapseAlternateRouteSTAR = flightSpec.SIDSTARCollapseOptions.CollapseAlternateRouteSTAR;
            try
            {
                // SetPPSSettings runs last so it sees every field set above. Unlike
                // WriteAircraftData failures, its exceptions are logged at debug level with the
                // full exception text and then rethrown, so they abort the build.
                SetPPSSettings(retval, flightSpec);
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(GetType()).Debug("An error occurred while setting PPS Settings" + Environment.NewLine + ex.ToString());
                throw ex;
            }

            return retval;
        }
    }
}
