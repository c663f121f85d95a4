/*
 * Fills an EFlightSpecification from a parsed FLT file. It picks the aircraft cruise profile and
 * the holding-fuel cruise profile, then resolves departure, destination, alternate, take-off
 * alternate, ERA and ETOPS airports through an airport manager chosen by the spec's departure
 * time. An optional recalculation request overrides the cruise profile id and the alternate
 * airports; it also blanks alternate fields on the FLT object itself, so later reads of that
 * object see the cleared values. ValidateFLTFile is the public entry: it wraps ToFlightSpec and
 * folds any exception message into the returned error result. Shared state comes from the fields
 * m_StandardACConfiguration, m_user and m_UserAirportNotValidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ASInterfaces.UserInterfaces;

using SelnoTix.Domain.Airport;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.GoogleLocalTime;
using SelnoTix.Domain.ASFlight.Entity.StandardAlternate;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight.Mediator.Adapters;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASRoute.ExtentionMethods;

using SelnoTix.LegacyFoundation.LanvaDex;

using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.TalnoRex;
using SelnoTix.Utility.ASStringUtility;
using SelnoTix.Utility.ASUnits.Length;

using ConfigurationUtilities;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    public partial class MFlightFLTLoader
    {
        /// <summary>
        /// Sets AircraftState.CurrentCruiseProfile in priority order: a recalculation profile id,
        /// then the FLT profile id, then the standard profile from the standard aircraft
        /// configuration, then an interpolated profile built from a Mach index. The errorResult
        /// parameter is accepted but not written here. The direct casts to EAircraftType and
        /// EAircraftState throw InvalidCastException if the spec holds other implementations.
        /// </summary>
        private void InitializeAircraftCruiseProfile(FLTFile FLT, EFlightSpecification flightSpec, IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult)
        {
            // A cruise profile string in the file, or a recalculation request carrying a profile
            // id other than -1, selects this branch.
            if (!string.IsNullOrEmpty(FLT.CruiseProfile) || ((recalcFlight != null) && (recalcFlight.CruiseProfileId != -1)))
            {
                bool conversionRes = true;
                int cruiseProfileId = 0;
                // A recalculation id other than -1 wins even when the FLT also names a profile, so
                // the FLT string is then neither parsed nor logged.
                if (recalcFlight != null && recalcFlight.CruiseProfileId != -1)
                {
                    cruiseProfileId = recalcFlight.CruiseProfileId;
                }
                else
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).DebugFormat("Cruise profile ID in FLT is: {0}", FLT.CruiseProfile);
                    // An unparsable FLT value such as "abc" skips the lookup entirely. The current
                    // profile stays as it was, and there is no fallback to the standard profile.
                    if (!Int32.TryParse(FLT.CruiseProfile, out cruiseProfileId))
                    {
                        conversionRes = false;
                    }
                }
                if (conversionRes)
                {
                    ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                    log.DebugFormat("Found cruise profile with ID: {0}", cruiseProfileId);
                    // The profile is looked up by Id on the aircraft type's list, and the first
                    // match is used. An id that is not on the list only logs; the current profile
                    // is left unchanged.
                    IEAircraftCruiseProfile cruiseProfile = ((EAircraftType)flightSpec.Aircraft.Type).CruiseProfileList.FirstOrDefault(c => c.Id == cruiseProfileId);
                    if (cruiseProfile != null)
                    {
                        ((EAircraftState)flightSpec.AircraftState).CurrentCruiseProfile = cruiseProfile;
                    }
                    else
                    {
                        log.DebugFormat("Unable to find the specified cruise profile on the airraft");
                    }
                }
            }
            else
            {
                //no cruise profile in FLT -> use standard
                IEAircraftCruiseProfile standardCruiseProfile = MFlightFLTLoader.GetStandardCruiseProfileFromStandardAircraftConfiguration(flightSpec, m_StandardACConfiguration);
                // The interpolated path runs only when no standard profile was assigned here. That
                // covers two cases: no standard profile exists, or it is already current. For
                // example, if the standard profile is already current and
                // InterpolatedCruiseProfileMachIndex is "3", the interpolated profile replaces it.
                if (standardCruiseProfile != null && flightSpec.AircraftState.CurrentCruiseProfile != standardCruiseProfile)
                {
                    ((EAircraftState)flightSpec.AircraftState).CurrentCruiseProfile = standardCruiseProfile;
                }
                else if (!string.IsNullOrEmpty(FLT.InterpolatedCruiseProfileMachIndex))
                {
                    //no standard cruise profile applied -> check if interpolated cruise profile
                    ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                    log.DebugFormat("InterpolatedCruise profile ID in FLT is: {0}", FLT.InterpolatedCruiseProfileMachIndex);

                    int interpolatedCruiseProfileMachIndex = 0;
                    // A Mach index that does not parse is dropped silently; only the value read
                    // from the FLT was logged above.
                    if (Int32.TryParse(FLT.InterpolatedCruiseProfileMachIndex, out interpolatedCruiseProfileMachIndex))
                    {
                        log.DebugFormat("Found interpolated cruise profile with ID: {0}", interpolatedCruiseProfileMachIndex);

                        // CreateInterpolatedProfile can yield null, which is handled below by
                        // logging and keeping the current profile.
                        standardCruiseProfile = ((EAircraftType)flightSpec.Aircraft.Type).CruiseProfileList.CreateInterpolatedProfile(interpolatedCruiseProfileMachIndex);
                        if (standardCruiseProfile != null)
                        {
                            ((EAircraftState)flightSpec.AircraftState).CurrentCruiseProfile = standardCruiseProfile;
                        }
                        else
                        {
                            log.DebugFormat("Unable to find the specified interpolated cruise profile on the airraft");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors the aircraft cruise profile logic for
        /// HoldingFuelSpecification.HoldingFuelCruiseProfile, but no recalculation request is
        /// consulted. Only the FLT id, the standard profile and the interpolated Mach index decide
        /// the result.
        /// </summary>
        private void InitializeHoldingFuelCruiseProfile(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
        {
            if (!string.IsNullOrEmpty(FLT.HoldingFuelCruiseProfile))
            {
                bool conversionRes = true;
                int cruiseProfileId = 0;
                ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                log.DebugFormat("HoldingFuelCruise profile ID in FLT is: {0}", FLT.HoldingFuelCruiseProfile);
                // A non-numeric FLT value leaves the holding-fuel profile untouched and does not
                // fall back to the standard profile.
                if (!Int32.TryParse(FLT.HoldingFuelCruiseProfile, out cruiseProfileId))
                {
                    conversionRes = false;
                }
                if (conversionRes)
                {
                    log.DebugFormat("Found holding fuel cruise profile with ID: {0}", cruiseProfileId);
                    // Same first-match-by-Id lookup as the aircraft profile, so one id can select
                    // the same profile object for both uses.
                    IEAircraftCruiseProfile cruiseProfile = ((EAircraftType)flightSpec.Aircraft.Type).CruiseProfileList.FirstOrDefault(c => c.Id == cruiseProfileId);
                    if (cruiseProfile != null)
                    {
                        flightSpec.HoldingFuelSpecification.HoldingFuelCruiseProfile = cruiseProfile;
                    }
                    else
                    {
                        log.DebugFormat("Unable to find the specified holding fuel cruise profile on the airraft");
                    }
                }
            }
            else
            {
                //no cruise profile in FLT -> use standard
                IEAircraftCruiseProfile standardCruiseProfile = MFlightFLTLoader.GetStandardCruiseProfileFromStandardAircraftConfiguration(flightSpec, m_StandardACConfiguration);
                // As with the aircraft profile, a standard profile that is already assigned lets a
                // non-empty interpolated Mach index replace it.
                if (standardCruiseProfile != null && flightSpec.HoldingFuelSpecification.HoldingFuelCruiseProfile != standardCruiseProfile)
                {
                    flightSpec.HoldingFuelSpecification.HoldingFuelCruiseProfile = standardCruiseProfile;
                }
                else if (!string.IsNullOrEmpty(FLT.InterpolatedHoldingFuelCruiseProfileMachIndex))
                {
                    //no standard cruise profile applied -> check if interpolated cruise profile
                    ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                    log.DebugFormat("InterpolatedHoldingFuelCruise profile ID in FLT is: {0}", FLT.InterpolatedHoldingFuelCruiseProfileMachIndex);

                    int interpolatedCruiseProfileMachIndex = 0;
                    if (Int32.TryParse(FLT.InterpolatedHoldingFuelCruiseProfileMachIndex, out interpolatedCruiseProfileMachIndex))
                    {
                        log.DebugFormat("Found interpolated holding fuel cruise profile with ID: {0}", interpolatedCruiseProfileMachIndex);

                        // The interpolated holding profile is built from the holding-fuel Mach
                        // index, which is independent of the aircraft profile's index.
                        standardCruiseProfile = ((EAircraftType)flightSpec.Aircraft.Type).CruiseProfileList.CreateInterpolatedProfile(interpolatedCruiseProfileMachIndex);
                        if (standardCruiseProfile != null)
                        {
                            flightSpec.HoldingFuelSpecification.HoldingFuelCruiseProfile = standardCruiseProfile;
                        }
                        else
                        {
                            log.DebugFormat("Unable to find the specified interpolated holding fuel cruise profile on the airraft");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs ToFlightSpec and returns the error result that ToFlightSpec fills through the ref
        /// parameter. If ToFlightSpec throws, result stays null and the ErrorCode keeps whatever
        /// was set before the throw (NotSet if nothing was).
        /// </summary>
        public FlightSpecificationErrorResult ValidateFLTFile(FLTFile FLT, string flightListSource, out EFlightSpecification result, IERecalcFlightSpecification recalcFlight = null)
        {
            result = null;
            
            // The result starts as NotSet with an empty string so that callers can tell that no
            // error was recorded.
            FlightSpecificationErrorResult errorResult = new FlightSpecificationErrorResult { ErrorCode = FlightSpecificationErrorCode.NotSet, ErrorString = string.Empty };
            
            try
            {
                result = ToFlightSpec(FLT, flightListSource, ref errorResult, recalcFlight);
            }
            catch (Exception e)
            {
                // The exception message is appended after a newline. Starting from an empty
                // ErrorString, the text therefore begins with a newline, e.g. "\nDeparture
                // Airport: X not found".
                errorResult.ErrorString = errorResult.ErrorString + Environment.NewLine + e.Message;
            }
            
            return errorResult;
        }
        /// <summary>
        /// Resolves every airport in the FLT through
        /// GetAirportManagerInstance(flightSpec.DepartureTime), so DepartureTime must be set before
        /// this runs. Missing departure, destination, ALT1 or ALT2 airports throw
        /// ASFlightException. Missing take-off alternate, ERA and ETOPS airports only log a
        /// warning.
        /// </summary>
        private void InitializeAirports(FLTFile FLT, EFlightSpecification flightSpec, IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult)
        {
            if (!string.IsNullOrEmpty(FLT.ADEP))
            {
                // An unknown departure ICAO aborts the whole load. IsUserAirportValid either
                // returns true or throws, so once it returns the assignment always happens.
                IAirport airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(FLT.ADEP);
                if (airport == null)
                    throw new ASFlightException(string.Format("Departure Airport: {0} not found", FLT.ADEP), SeverityLevel.Error);
                if (IsUserAirportValid(airport))
                {                    
                    flightSpec.DepartureAirport = airport;
                }
                // A new LocalTime replaces any earlier one. Succes becomes true only when both
                // offset strings are present, and the strings are copied as they stand, without
                // parsing.
                flightSpec.DepartureLocalTime = new LocalTime();
                if (!string.IsNullOrEmpty(FLT.ADEPTimeZoneOffsetInSec) && !string.IsNullOrEmpty(FLT.ADEPDaylightSavingInSec))
                {
                    flightSpec.DepartureLocalTime.Succes = true;
                    flightSpec.DepartureLocalTime.DaylightSavingsOffset = FLT.ADEPDaylightSavingInSec;
                    flightSpec.DepartureLocalTime.TimezoneOffsetInSeconds = FLT.ADEPTimeZoneOffsetInSec;
                }
                if (!string.IsNullOrEmpty(FLT.AdditionalSIDDistance))
                {
                    int intAdditionalSIDDist = 0;
                    // If the distance text is not a number, TryParse yields 0 and 0 is stored.
                    Int32.TryParse(FLT.AdditionalSIDDistance, out intAdditionalSIDDist);
                    flightSpec.AdditionalSIDDistance = intAdditionalSIDDist;
                }
            }
            if (!string.IsNullOrEmpty(FLT.DEST))
            {
                IAirport airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(FLT.DEST);
                if (airport == null)
                    throw new ASFlightException(string.Format("Destination Airport: {0} not found", FLT.DEST), SeverityLevel.Error);
                if (IsUserAirportValid(airport))
                {
                    flightSpec.DestinationAirport = airport;
                }

                // Destination local time follows the same rule as departure: both the
                // daylight-saving and the time-zone strings must be present for Succes to be set.
                flightSpec.DestintationLocalTime = new LocalTime();
                if (!string.IsNullOrEmpty(FLT.DESTDaylightSavingInSec) && !string.IsNullOrEmpty(FLT.DESTTimeZoneOffsetInSec))
                {
                    flightSpec.DestintationLocalTime.Succes = true;
                    flightSpec.DestintationLocalTime.DaylightSavingsOffset = FLT.DESTDaylightSavingInSec;
                    flightSpec.DestintationLocalTime.TimezoneOffsetInSeconds = FLT.DESTTimeZoneOffsetInSec;
                }
                if (!string.IsNullOrEmpty(FLT.AdditionalSTARDistance))
                {
                    int intAdditionalSTARDist = 0;
                    Int32.TryParse(FLT.AdditionalSTARDistance, out intAdditionalSTARDist);
                    flightSpec.AdditionalSTARDistance = intAdditionalSTARDist;
                }
            }
            // The calculation options are reset to defaults on every call. Each collapse flag
            // takes the FLT's nullable value when set and otherwise the user's configured feature
            // value.
            flightSpec.SIDSTARCalculationOptions = SIDSTARExtentionMethods.GetDefaultSIDSTARCalculationSpecification();
            flightSpec.SIDSTARCollapseOptions.CollapseMainRouteSID = FLT.CollapseMainRouteSID ?? ConfigurationHelper.GetConfiguration(m_user).Features.CollapseMainRouteSIDBool;
            flightSpec.SIDSTARCollapseOptions.CollapseMainRouteSTAR = FLT.CollapseMainRouteSTAR ?? ConfigurationHelper.GetConfiguration(m_user).Features.CollapseMainRouteSTARBool;
            flightSpec.SIDSTARCollapseOptions.CollapseAlternateRouteSIDMissedApproach = FLT.CollapseAlternateRouteSID ?? ConfigurationHelper.GetConfiguration(m_user).Features.CollapseAlternateRouteSIDBool;
            flightSpec.SIDSTARCollapseOptions.CollapseAlternateRouteSTAR = FLT.CollapseAlternateRouteSTAR ?? ConfigurationHelper.GetConfiguration(m_user).Features.CollapseAlternateRouteSTARBool;
            // Both default distances must be present and both must parse; otherwise neither is
            // applied and the defaults above remain. Values are taken as nautical miles.
            if (!string.IsNullOrEmpty(FLT.DefaultSIDDistance) && !string.IsNullOrEmpty(FLT.DefaultSTARDistance))
            {
                int defaultSIDDistance = 0;
                int defaultSTARDistance = 0;

                if (Int32.TryParse(FLT.DefaultSIDDistance, out defaultSIDDistance) && Int32.TryParse(FLT.DefaultSTARDistance, out defaultSTARDistance))
                {
                    flightSpec.SIDSTARCalculationOptions.DefaultSIDDistance = ASLength.Create<NauticalMile>(defaultSIDDistance);
                    flightSpec.SIDSTARCalculationOptions.DefaultSTARDistance = ASLength.Create<NauticalMile>(defaultSTARDistance);
                }
            }

            // During recalculation the requested Alt1 replaces the FLT's ALT1. If it differs from
            // the FLT value, or is empty, ATCA1 and FLA1 on the FLT are blanked and the spec's
            // ALT1 flight level and route are cleared. For example, FLT ALT1 "A" with recalc Alt1
            // "B" clears these fields and continues with "B". An unchanged Alt1 keeps them.
            string finalAlt1 = FLT.ALT1;
            if (recalcFlight != null)
            {
                if (!string.IsNullOrEmpty(recalcFlight.Alt1))
                {
                    if (!recalcFlight.Alt1.Equals(finalAlt1))
                    {
                        FLT.ATCA1 = "";
                        FLT.FLA1 = "";
                        // Clearing through SetFlightLevelAlt1 with NotSpecified marks the level as
                        // having no source, not as a zero level chosen by the user.
                        flightSpec.SetFlightLevelAlt1(0, EFlightLevelSource.NotSpecified);
                        flightSpec.ALT1Route = null;
                    }
                }
                else
                {
                    FLT.ATCA1 = "";
                    FLT.FLA1 = "";
                    flightSpec.SetFlightLevelAlt1(0, EFlightLevelSource.NotSpecified);
                    flightSpec.ALT1Route = null;
                }
                finalAlt1 = recalcFlight.Alt1;
            }

            // An empty final Alt1, either absent from the FLT or removed by recalculation, leaves
            // flightSpec.ALT1 unset.
            if (!string.IsNullOrEmpty(finalAlt1))
            {
                IAirport airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(finalAlt1);
                if (airport == null)
                    throw new ASFlightException(string.Format("ALT1 Airport: {0} not found", finalAlt1), SeverityLevel.Error);

                if (IsUserAirportValid(airport))
                {
                    // The cast with "as" stores null if the manager returns an airport that is not
                    // an EAirport.
                    flightSpec.ALT1 = airport as EAirport;

                    // ALT1LocalTime is built only when ATCA1 is non-empty. Because a changed
                    // recalculated Alt1 blanks ATCA1 above, a newly chosen alternate gets no local
                    // time here.
                    if (!string.IsNullOrEmpty(FLT.ATCA1))
                    {
                        flightSpec.ALT1LocalTime = new LocalTime();
                        if (!string.IsNullOrEmpty(FLT.ALT1DaylightSavingInSec) && !string.IsNullOrEmpty(FLT.ALT1TimeZoneOffsetInSec))
                        {
                            flightSpec.ALT1LocalTime.Succes = true;
                            flightSpec.ALT1LocalTime.DaylightSavingsOffset = FLT.ALT1DaylightSavingInSec;
                            flightSpec.ALT1LocalTime.TimezoneOffsetInSeconds = FLT.ALT1TimeZoneOffsetInSec;
                        }
                    }
                    if (!string.IsNullOrEmpty(FLT.AdditionalDEPALT1Distance))
                    {
                        int intAdditionalDEPALT1Dist = 0;
                        Int32.TryParse(FLT.AdditionalDEPALT1Distance, out intAdditionalDEPALT1Dist);
                        flightSpec.AdditionalDEPALT1Distance = intAdditionalDEPALT1Dist;
                    }

                    if (!string.IsNullOrEmpty(FLT.AdditionalSTARALT1Distance))
                    {
                        int intAdditionalSTARALT1Dist = 0;
                        Int32.TryParse(FLT.AdditionalSTARALT1Distance, out intAdditionalSTARALT1Dist);
                        flightSpec.AdditionalSTARAlt1Distance = intAdditionalSTARALT1Dist;
                    }
                }
            }
            // Alt2 depends on Alt1. When recalculating with a final Alt1, an empty recalc Alt2, or
            // one equal to Alt1, clears ATCA2, FLA2 and the ALT2 level and route. A different
            // value clears them only if it changed from the FLT's ALT2. finalAlt2 then takes
            // recalcFlight.Alt2 in every one of these cases.
            string finalAlt2 = FLT.ALT2;
            if (recalcFlight != null)
            {
                if (!string.IsNullOrEmpty(finalAlt1))
                {
                    if (!string.IsNullOrEmpty(recalcFlight.Alt2) && !recalcFlight.Alt2.Equals(finalAlt1))
                    {
                        if (!recalcFlight.Alt2.Equals(finalAlt2))
                        {
                            FLT.ATCA2 = "";
                            FLT.FLA2 = "";
                            flightSpec.SetFlightLevelAlt2(0, EFlightLevelSource.NotSpecified);
                            flightSpec.ALT2Route = null;
                        }
                    }
                    else
                    {
                        FLT.ATCA2 = "";
                        FLT.FLA2 = "";
                        flightSpec.SetFlightLevelAlt2(0, EFlightLevelSource.NotSpecified);
                        flightSpec.ALT2Route = null;
                    }
                    finalAlt2 = recalcFlight.Alt2;
                }
                else
                {
                    // Without a final Alt1 the ALT2 is dropped. Explicitly requesting an Alt2 in
                    // that state logs a warning and throws, which aborts the load.
                    finalAlt2 = null;
                    if (!string.IsNullOrEmpty(recalcFlight.Alt2))
                    {
                        ASLog log = ASLogManager.Instance.GetLogger(typeof (MFlightFLTLoader));
                        string s = string.Format("Can't use alternate airport 2 '{0}' - Missing alternate airport 1.", recalcFlight.Alt2);
                        log.Warning(s);
                        throw new ASFlightException(s, SeverityLevel.Error);
                    }
                }
            }
            if (!string.IsNullOrEmpty(finalAlt2))
            {
                IAirport airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(finalAlt2);
                if (airport == null)
                    throw new ASFlightException(string.Format("ALT2 Airport: {0} not found", finalAlt2), SeverityLevel.Error);

                if (IsUserAirportValid(airport))
                {
                    flightSpec.ALT2 = airport as EAirport;
                    // As with ALT1, local time for ALT2 is built only when ATCA2 survived the
                    // recalculation clearing.
                    if (!string.IsNullOrEmpty(FLT.ATCA2))
                    {
                        flightSpec.ALT2LocalTime = new LocalTime();
                        if (!string.IsNullOrEmpty(FLT.ALT2DaylightSavingInSec) && !string.IsNullOrEmpty(FLT.ALT2TimeZoneOffsetInSec))
                        {
                            flightSpec.ALT2LocalTime.Succes = true;
                            flightSpec.ALT2LocalTime.DaylightSavingsOffset = FLT.ALT2DaylightSavingInSec;
                            flightSpec.ALT2LocalTime.TimezoneOffsetInSeconds = FLT.ALT2TimeZoneOffsetInSec;
                        }
                    }
                    if (!string.IsNullOrEmpty(FLT.AdditionalDEPALT2Distance))
                    {
                        int intAdditionalDEPALT2Dist = 0;
                        Int32.TryParse(FLT.AdditionalDEPALT2Distance, out intAdditionalDEPALT2Dist);
                        flightSpec.AdditionalDEPALT2Distance = intAdditionalDEPALT2Dist;
                    }

                    if (!string.IsNullOrEmpty(FLT.AdditionalSTARALT2Distance))
                    {
                        int intAdditionalSTARALT2Dist = 0;
                        Int32.TryParse(FLT.AdditionalSTARALT2Distance, out intAdditionalSTARALT2Dist);
                        flightSpec.AdditionalSTARAlt2Distance = intAdditionalSTARALT2Dist;
                    }
                }
            }
            // An unknown take-off alternate is only logged and skipped. A found user airport can
            // still throw from IsUserAirportValid.
            if (!string.IsNullOrEmpty(FLT.TakeOffAlternate))
            {
                IAirport airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(FLT.TakeOffAlternate);
                if (airport != null && IsUserAirportValid(airport))
                {
                    flightSpec.DALT = airport;
                }
                else
                {
                    ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                    log.WarningFormat("Unidentifiable TakeOff alternate airport with ICAO {0} found, ignoring", FLT.TakeOffAlternate);
                }
            }


            // Any non-empty IsERAFlight value other than "0" enables the lookup, e.g. "1" or "Y".
            // An unknown ERA airport is ignored with a warning.
            if (!string.IsNullOrEmpty(FLT.ERAAirport) && !string.IsNullOrEmpty(FLT.IsERAFlight) && FLT.IsERAFlight != "0")
            {
                IAirport illegalLevelAirport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(FLT.ERAAirport);
                if (illegalLevelAirport != null)
                {
                    flightSpec.ERAAirport = illegalLevelAirport;
                }
                else
                {
                    ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                    log.WarningFormat("Unidentifiable ERA airport with ICAO {0} found, ignoring", FLT.ERAAirport);
                }
            }

            // Only "1" or a case-insensitive "true" sets the flag. Other values leave
            // IsExOPSFlight as it was instead of setting it to false.
            if (!string.IsNullOrEmpty(FLT.IsEropsEtops) && ((FLT.IsEropsEtops == "1") || (FLT.IsEropsEtops.ToLower() == "true")))
            {
                flightSpec.IsExOPSFlight = true;
            }

            // The structured ETOPS airport list takes precedence; the concatenated EtopsAlternates
            // string is read only when that list is null or empty. Unknown entries are skipped, so
            // the stored list may be shorter than the input.
            if (FLT.ExOPSAirportList != null && FLT.ExOPSAirportList.Any())
            {
                List<IAirport> airportList = new List<IAirport>();
                foreach (PPSFLTAirport ppsltAirport in FLT.ExOPSAirportList)
                {
                    IAirport airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(ppsltAirport.Identifier);
                    if (airport != null)
                    {
                        airportList.Add(airport);
                    }
                    else
                    {
                        ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                        log.WarningFormat("Unidentifiable ETOPS airport found, {0}, ignoring", ppsltAirport.ToFLTLine());
                    }
                }
                flightSpec.ExOPSAirportList = airportList;
            }
            else if (!string.IsNullOrEmpty(FLT.EtopsAlternates))
            {
                // The string is split into fixed four-character ICAO codes. "ABCDEFGH" (length 8)
                // gives "ABCD" and "EFGH". A length of 7 fails the check, logs a warning and
                // leaves ExOPSAirportList unchanged.
                if (FLT.EtopsAlternates.Length % 4 == 0)
                {
                    IEnumerable<string> split = Enumerable.Range(0, FLT.EtopsAlternates.Length / 4).Select(i => FLT.EtopsAlternates.Substring(i * 4, 4));

                    List<IAirport> airportList = new List<IAirport>();
                    foreach (string s in split)
                    {
                        IAirport airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(s);
                        if (airport != null)
                        {
                            airportList.Add(airport);
                        }
                        else
                        {
                            ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                            log.WarningFormat("Unidentifiable ETOPS airport found, {0}, ignoring", s);
                        }
                    }
                    flightSpec.ExOPSAirportList = airportList;
                }
                else
                {
                    ASLog log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
                    log.WarningFormat("ETOPS airport string is in illegal format");
                }
            }
            int icingPercentage;
            // The icing percentage is accepted only if it parses and lies within the configured
            // inclusive Min/Max range. Otherwise the spec keeps its previous value.
            if (!string.IsNullOrEmpty(FLT.IcingPercentage) && int.TryParse(FLT.IcingPercentage, out icingPercentage) && icingPercentage >= ASConfiguration.EApplication.GenericInstance.ApplicationSettings.MinIcingPercentage && icingPercentage <= ASConfiguration.EApplication.GenericInstance.ApplicationSettings.MaxIcingPercentage)
            {
                flightSpec.IcingPercentage = icingPercentage;
            }

            if (FLT.StandardAlternateAirportList != null && FLT.StandardAlternateAirportList.Any())
            {
                // Each standard alternate entry is created for every FLT identifier without a null
                // check. An unresolved identifier therefore produces an entry whose
                // AlternateAirport is whatever the lookup returned, unlike the ETOPS lists, which
                // skip such airports.
                flightSpec.StandardAlternateAirportList = FLT.StandardAlternateAirportList.ToList().ConvertAll(a => new EStandardAlternateAirport
                {
                    AlternateAirport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(a.Identifier)
                });
            }
        }
        /// <summary>
        /// Only EUserAirport instances are checked, and both Identifier and FIR must be non-empty.
        /// A failed check throws a plain Exception built from m_UserAirportNotValidMessage. The
        /// method never returns false, so callers' if-checks pass whenever it returns.
        /// </summary>
        private bool IsUserAirportValid(IAirport airport)
        {
            if (airport is EUserAirport)
            {
                if (string.IsNullOrEmpty(airport.Identifier))
                {
                    throw new Exception(string.Format(m_UserAirportNotValidMessage, airport.Identifier));
                }
                if (string.IsNullOrEmpty(airport.FIR))
                {
                    throw new Exception(string.Format(m_UserAirportNotValidMessage, airport.Identifier));
                }
            }
            return true;
        }
    }
}
