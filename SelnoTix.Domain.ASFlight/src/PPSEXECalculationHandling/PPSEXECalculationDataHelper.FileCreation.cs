/*
 * Builds an FLTFile output record from a flight specification: crew lists, PPS settings, route and
 * route-path data, and weight, fuel and passenger parameters. Crew data is gathered into six
 * parallel delimiter-separated strings whose slots stay aligned by padding them to fixed counts.
 * Route text, waypoint lists and route path come from the ATC route parser helpers, and alternate
 * route data is added only for Main and Recalculate calculations. Weight figures are written
 * mostly in pounds through the cargo, fuel, passenger and crew distribution writers.
 * MergeRoutePaths joins two route paths at a decision point, finding it with GetDecisionPoint and
 * AreSamePoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Route_entities;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using System.Globalization;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public partial class PPSEXECalculationDataHelper : IPPSEXECalculationDataHelper
    {
        #region File Creation

        /// <summary>
        /// Joins the start path up to its decision point with the end path, which is made to begin
        /// at that point. Example: start [A,B,DP,C], end [X,Y] gives end [DP,X,Y], Take(2) keeps
        /// [A,B], and the result is [A,B,DP,X,Y].
        /// </summary>
        private List<FLTRoutePoint> MergeRoutePaths(List<FLTRoutePoint> startRoutePath, List<FLTRoutePoint> endRoutePath, string decisionPointIdentifier)
        {
            var mergedPath = new List<FLTRoutePoint>();

            // With no end path nothing can be joined, so an empty list comes back rather than the
            // start path.
            if (endRoutePath == null)
            {
                return mergedPath;
            }

            if (startRoutePath == null)
            {
                // The caller's own end list is returned, not a copy.
                return endRoutePath;
            }

            var decisionPoint = GetDecisionPoint(startRoutePath, decisionPointIdentifier);

            if (decisionPoint == null)
            {
                return endRoutePath;
            }

            // Inserting into endRoutePath changes the caller's list, so the same list grows by one
            // each time it is merged without the decision point in front.
            if (endRoutePath.Any() && endRoutePath.First().Identifier != decisionPointIdentifier)
            {
                endRoutePath.Insert(0, decisionPoint);
            }

            mergedPath.AddRange(startRoutePath);

            // The cut uses the last point that matches on both identifier and FIR, while the
            // lookup above matched on identifier only, so a later repeat of the same point moves
            // the cut further along.
            var indiceOfDecisionPoint = mergedPath.FindLastIndex(p => AreSamePoint(p, decisionPoint));

            // Take drops the decision point itself and everything after it, because endRoutePath
            // now supplies the decision point.
            mergedPath = mergedPath.Take(indiceOfDecisionPoint).ToList();

            // When the decision point is the first point of the start path nothing is kept, so
            // only the end path is used.
            if (mergedPath.Any() == false)
            {
                return endRoutePath;
            }

            mergedPath.AddRange(endRoutePath);
            return mergedPath;
        }

        /// <summary>
        /// Two points match only when both are present and both identifier and FIR are equal; a
        /// null on either side never matches.
        /// </summary>
        private bool AreSamePoint(FLTRoutePoint point, FLTRoutePoint otherPoint)
        {
            if (point == null || otherPoint == null)
            {
                return false;
            }

            return point.Identifier == otherPoint.Identifier && point.FIR == otherPoint.FIR;
        }

        /// <summary>
        /// Linear search returning the first point whose identifier equals the given one, or null
        /// for a null, empty or non-matching path; FIR is not compared here.
        /// </summary>
        private FLTRoutePoint GetDecisionPoint(List<FLTRoutePoint> routePath, string decisionPointIdentifier)
        {
            if (routePath == null || !routePath.Any())
            {
                return null;
            }

            foreach (var point in routePath)
            {
                if (point.Identifier == decisionPointIdentifier)
                {
                    return point;
                }
            }

            return null;
        }

        /// <summary>
        /// Nothing is written when either argument is null; otherwise every setting the builder
        /// derives from the user and aircraft is copied into the file's PPSSettings.
        /// </summary>
        private void SetPPSSettings(FLTFile retval, EFlightSpecification flightSpec)
        {
            if (retval == null || flightSpec == null)
            {
                return;
            }

            var settingsBuilder = new PPSSettingsBuilder(flightSpec.User, flightSpec.Aircraft);

            var settingsCollection = settingsBuilder.GetAllSettings();

            retval.PPSSettings = ConvertSettings(settingsCollection);
        }
        /// <summary>
        /// Each setting becomes a name and text pair; null entries are skipped and a null value is
        /// stored as a null string.
        /// </summary>
        private PPSFLTSettings ConvertSettings(PPSSettingsCollection settings)
        {
            var ppsFLTSettings = new PPSFLTSettings();

            foreach (var p in settings)
            {
                if (p == null)
                {
                    continue;
                }
                try
                {
                    ppsFLTSettings.Add(p.Name, p.Value?.ToString());
                }catch(Exception ex)
                {
                    // The exception is printed and then rethrown, so a single failing entry stops
                    // the whole conversion and no partial settings are returned.
                    Console.WriteLine(ex);
                    throw;
                }
            }

            return ppsFLTSettings;
        }

        /// <summary>
        /// Fills six parallel delimiter-separated strings (names, weights, arms, GSM numbers, ID
        /// numbers, roles) plus the single-ID fields on the file. Every crew slot, even an empty
        /// one, adds exactly one delimiter to all six strings, which keeps slot N aligned across
        /// them.
        /// </summary>
        private void GetFLTFileCrew(
            EFlightSpecification flightSpec,
            EStructure aircraftStructure,
            FLTFile retval)
        {
            string crewNames = "";
            string crewWeights = "";
            string crewArms = "";
            string gsmNumbers = "";
            string idNumbers = "";
            string roles = "";
            int crewCounter;

            // Flight crew
            // Captain
            if (aircraftStructure.CrewCompartmentList.GetCrewByType(CrewType.eCaptain).Count > 0)
            {
                // Only the first crew entry of each cockpit type is used; any further captains are
                // ignored.
                IECrew captain = aircraftStructure.CrewCompartmentList.GetCrewByType(CrewType.eCaptain)[0];
                retval.Captain = captain.CrewMember?.CrewMemberID ?? "";
                retval.Captain = retval.Captain == null ? "" : retval.Captain;
                crewNames += captain.CrewMember?.FullName + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewWeights += GetCrewWeight(flightSpec, captain) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewArms += GetArmByCrewType(aircraftStructure, CrewType.eCaptain, captain.CrewRole.Name) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                gsmNumbers += captain.CrewMember?.GSMNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                idNumbers += captain.CrewMember?.IDNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                roles += captain.CrewMember?.Role + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
            }
            else
            {
                // An absent captain still takes up an empty slot so the copilot stays in the
                // second position.
                crewNames += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewWeights += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewArms += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                gsmNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                idNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                roles += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
            }

            // Co-Pilot
            if (aircraftStructure.CrewCompartmentList.GetCrewByType(CrewType.eCopilot).Count > 0)
            {
                IECrew copilot = aircraftStructure.CrewCompartmentList.GetCrewByType(CrewType.eCopilot)[0];
                retval.CoPilot = copilot.CrewMember?.CrewMemberID ?? "";
                retval.CoPilot = retval.CoPilot == null ? "" : retval.CoPilot;
                crewNames += copilot.CrewMember?.FullName + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewWeights += GetCrewWeight(flightSpec, copilot) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewArms += GetArmByCrewType(aircraftStructure, CrewType.eCopilot, copilot.CrewRole.Name) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                gsmNumbers += copilot.CrewMember?.GSMNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                idNumbers += copilot.CrewMember?.IDNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                roles += copilot.CrewMember?.Role + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
            }
            else
            {
                crewNames += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewWeights += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewArms += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                gsmNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                idNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                roles += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
            }

            // Cabin crew Flight Attendant
            List<IECrew> flightAttendants = aircraftStructure.CrewCompartmentList.GetCrewByType(CrewType.eCabinAttendant);

            // Every attendant is appended to the strings, but only the first five get a
            // CabinAttendant ID field; the sixth and later ones go through the default branch.
            crewCounter = 1;

            foreach (IECrew attendant in flightAttendants)
            {
                ICrewMember attendantCrew = attendant.CrewMember;
                switch (crewCounter)
                {
                    case 1:
                        retval.CabinAttendant1 = attendantCrew?.CrewMemberID ?? "";
                        retval.CabinAttendant1 = retval.CabinAttendant1 == null ? "" : retval.CabinAttendant1;
                        break;
                    case 2:
                        retval.CabinAttendant2 = attendantCrew?.CrewMemberID ?? "";
                        retval.CabinAttendant2 = retval.CabinAttendant2 == null ? "" : retval.CabinAttendant2;
                        break;
                    case 3:
                        retval.CabinAttendant3 = attendantCrew?.CrewMemberID ?? "";
                        retval.CabinAttendant3 = retval.CabinAttendant3 == null ? "" : retval.CabinAttendant3;
                        break;
                    case 4:
                        retval.CabinAttendant4 = attendantCrew?.CrewMemberID ?? "";
                        retval.CabinAttendant4 = retval.CabinAttendant4 == null ? "" : retval.CabinAttendant4;
                        break;
                    case 5:
                        retval.CabinAttendant5 = attendantCrew?.CrewMemberID ?? "";
                        retval.CabinAttendant5 = retval.CabinAttendant5 == null ? "" : retval.CabinAttendant5;
                        break;
                    default:
                        break;
                }
                crewNames += attendantCrew?.FullName + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewWeights += GetCrewWeight(flightSpec, attendant) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewArms += GetArmByCrewType(aircraftStructure, CrewType.eCabinAttendant, attendant.CrewRole.Name) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                gsmNumbers += attendantCrew?.GSMNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                idNumbers += attendantCrew?.IDNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                roles += attendantCrew?.Role + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewCounter++;
            }

            // Pads to eight Split pieces, that is seven delimiters: captain, copilot and five
            // attendant slots. Example: with three attendants there are five delimiters, Split
            // gives 6 pieces, so two more slots are added. More than five attendants are not
            // trimmed and push later slots along.
            if (crewNames.Split(FORMAT_FLTStructure.cmFLT_FieldDelimiter).Count() < 8)
            {
                // The count comes from crewNames only, so a full name containing the delimiter
                // would change the padding for all six strings.
                var missingCrewCount = 8 - crewNames.Split(FORMAT_FLTStructure.cmFLT_FieldDelimiter).Count();
                for (var i = 0; i < missingCrewCount; i++)
                {
                    crewNames += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    crewWeights += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    crewArms += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    gsmNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    idNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    roles += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                }
            }
            List<IECrew> additional = aircraftStructure.CrewCompartmentList.GetCrewByType(CrewType.eAdditional);
            // Same scheme as the attendants: all additional crew are appended, but only the first
            // two get an AdditionalCrewMember ID field.
            crewCounter = 1;
            foreach (IECrew a in additional)
            {
                ICrewMember additionalCrew = a.CrewMember;
                switch (crewCounter)
                {
                    case 1:
                        retval.AdditionalCrewMember1 = additionalCrew?.CrewMemberID ?? "";
                        retval.AdditionalCrewMember1 = retval.AdditionalCrewMember1 == null ? "" : retval.AdditionalCrewMember1;
                        break;
                    case 2:
                        retval.AdditionalCrewMember2 = additionalCrew?.CrewMemberID ?? "";
                        retval.AdditionalCrewMember2 = retval.AdditionalCrewMember2 == null ? "" : retval.AdditionalCrewMember2;
                        break;
                    default:
                        break;
                }
                crewNames += additionalCrew?.FullName + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewWeights += GetCrewWeight(flightSpec, a) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewArms += GetArmByCrewType(aircraftStructure, CrewType.eAdditional, a.CrewRole.Name) + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                gsmNumbers += additionalCrew?.GSMNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                idNumbers += additionalCrew?.IDNumber + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                roles += additionalCrew?.Role + FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                crewCounter++;
            }
            // Pads to ten Split pieces, nine delimiters, leaving two additional-crew slots after
            // the seven earlier ones. Example: one additional member after seven delimiters gives
            // eight delimiters and 9 pieces, so one empty slot is added.
            if (crewNames.Split(FORMAT_FLTStructure.cmFLT_FieldDelimiter).Count() < 10)
            {
                var missingCrewCount = 10 - crewNames.Split(FORMAT_FLTStructure.cmFLT_FieldDelimiter).Count();
                for (var i = 0; i < missingCrewCount; i++)
                {
                    crewNames += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    crewWeights += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    crewArms += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    gsmNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    idNumbers += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                    roles += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
                }
            }

            // The dispatcher is appended last without a trailing delimiter, and only to names, GSM
            // numbers, ID numbers and roles; weights and arms get nothing for this slot.
            if (flightSpec.Dispatcher != null)
            {
                retval.Disp = flightSpec.Dispatcher.CrewMemberID;
                crewNames += flightSpec.Dispatcher.FullName;
                gsmNumbers += flightSpec.Dispatcher.GSMNumber;
                idNumbers += flightSpec.Dispatcher.IDNumber;
                roles += flightSpec.Dispatcher.Role;
            }
            var cateringWeightString = string.Empty;
            var cateringArmString = string.Empty;
            // Catering
            if (aircraftStructure.CrewCompartmentList.HasRoomFor(CrewType.eCatering))
            {
                // Stops at the first compartment that has a catering role; without room for
                // catering both catering strings stay empty.
                foreach (ECrewCompartment crewCompartment in aircraftStructure.CrewCompartmentList as ECrewCompartmentList)
                {
                    IECrewRole cateringRole = crewCompartment.CrewRoles.FirstOrDefault(c => c.Type == CrewType.eCatering);
                    if (cateringRole != null)
                    {
                        var cargoWeight = GetCateringWeight(flightSpec, cateringRole);
                        cateringWeightString = cargoWeight;
                        // The arm is the compartment's station value written with invariant
                        // culture so the decimal separator does not depend on the machine.
                        cateringArmString = crewCompartment.Specification.Station.BaseValue.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }


            retval.CrewNames = crewNames;
            retval.CrewWeights = crewWeights;
            retval.CrewArms = crewArms;
            retval.CrewGSMNumbers = gsmNumbers;
            retval.CrewIdNumbers = idNumbers;
            retval.CrewRoles = roles;
            retval.CateringWeight = cateringWeightString;
            retval.CateringArm = cateringArmString;
        }

        /// <summary>
        /// Only the aircraft source marker is written here.
        /// </summary>
        private void WriteAircraftData(EFlightSpecification flightSpec, FLTFile retval)
        {
            SetAircraftSource(retval);
        }

        private void SetAircraftSource(FLTFile retval)
        {
            retval.AircraftSource = "PPS8AC7DB";
        }

        /// <summary>
        /// Fills route text, parsed waypoint lists, route identity fields and reclearance data;
        /// without a route, DCT text, an empty route name and the default route path are used.
        /// </summary>
        private void GetFLTFileRouteData(EFlightSpecification flightSpec, EFlightRoute route, FLTFile fltFile, EFlightCalculationType flightCalculationType)
        {
            fltFile.ATCRoute = route == null || string.IsNullOrEmpty(route.ATCRouteWithoutSIDSTAR) ? EFlightRoute.DCTString : route.ATCRouteWithoutSIDSTAR;

            var atcRouteParserResult = this.GetWaypointListFromATCRoute(route, flightSpec.DepartureTime, user: flightSpec.User);

            fltFile.ATCWaypointList = atcRouteParserResult.ToList();

            // With no route the path comes from GetDefaultRoutePath built from the flight
            // specification instead of from parsing.
            var completeRoutePathParserResult = route == null ? this.GetDefaultRoutePath(flightSpec) : this.GetCompleteRoutePathFromATCRoute(route, flightSpec.DepartureTime, user: flightSpec.User);

            fltFile.CompleteRoutePath = completeRoutePathParserResult.ToList();

            // Overrides the ATC route set above for a PDP route, using its original route text,
            // again falling back to the DCT string when empty.
            if (route is EPDPRoute pdpRoute)
            {
                fltFile.ATCRoute = string.IsNullOrEmpty(pdpRoute.GetOriginalATCRouteWithoutSIDSTAR()) ? EFlightRoute.DCTString : pdpRoute.GetOriginalATCRouteWithoutSIDSTAR();
            }

            fltFile.RouteName = route == null || string.IsNullOrEmpty(route.RouteName) ? "" : route.RouteName;
            if (route != null)
            {
                // DateTime.MinValue counts as never optimized and leaves an empty string; any
                // other time is written as fourteen digits, year to seconds.
                fltFile.LastOptimizedRouteTime = "";
                if (!flightSpec.LastOptimizedRouteTime.Equals(DateTime.MinValue))
                {
                    fltFile.LastOptimizedRouteTime = flightSpec.LastOptimizedRouteTime.ToString("yyyyMMddHHmmss");
                }

                // RouteSource is only set when a short name exists; otherwise the field keeps
                // whatever value it already had.
                if (route.RouteSource != null && !string.IsNullOrEmpty(route.RouteSource.ShortName))
                {
                    fltFile.RouteSource = route.RouteSource.ShortName;
                }

                fltFile.RouteId = route.FMSId;
                if (route is ECompanyFlightRoute companyFlightRoute)
                {
                    fltFile.RouteRemark = companyFlightRoute.RouteRemarks;
                }

                // For a custom route built from a company route, that original route's remarks
                // replace the custom route's own; with no original route this block leaves
                // RouteRemark unchanged.
                if (route is ECustomFlightRoute customFlightRoute && customFlightRoute.OriginalRoute != null)
                {
                    if (customFlightRoute.OriginalRoute is ECompanyFlightRoute originalFlightRoute)
                    {
                        fltFile.RouteRemark = originalFlightRoute.RouteRemarks;
                    }
                    else
                    {
                        fltFile.RouteRemark = customFlightRoute.RouteRemarks;
                    }
                }
            }

            fltFile.IsReclearenceFlight = flightSpec.IsReclearenceFlight;

            // The decision point position is written only when the flight is a reclearance flight
            // and a decision point was chosen.
            if (fltFile.IsReclearenceFlight && flightSpec.ReclearanceInFlightSelectedDecisionPoint != null)
            {
                fltFile.RIFDP = this.PositionToString(flightSpec.ReclearanceInFlightSelectedDecisionPoint.Position.SpherePos2D);
            }

            // Alternate route data is added only for Main and Recalculate. Other calculation
            // types leave it out.
            if (flightCalculationType == EFlightCalculationType.Main || flightCalculationType == EFlightCalculationType.Recalculate)
            {
                this.GetFLTFileAlternatesRouteData(flightSpec, fltFile);
            }
        }

        /// <summary>
        /// A null coordinate gives an empty string; otherwise latitude and longitude go through the
        /// overload below with the same format.
        /// </summary>
        private string PositionToString(ISphericalCoordinate coordinate, clsPosition.PositionFormats format = clsPosition.PositionFormats.eDDMMSS_XX_DDDMMSS_XX)
        {
            if (coordinate != null)
            {
                return this.PositionToString(coordinate.Latitude, coordinate.Longitude, format);
            }
            else
            {
                return string.Empty;
            }
        }

        private string PositionToString(double latitude, double longitude, clsPosition.PositionFormats format = clsPosition.PositionFormats.eDDMMSS_XX_DDDMMSS_XX)
        {
            clsPosition position = new clsPosition(latitude, longitude);

            // All spaces are removed from the formatted position so the result is one unbroken
            // token.
            return position.ToString(format).Replace(" ", "");
        }

        #endregion

        #region Data Writing

        #region Weight and Balance
        /// <summary>
        /// Writes contingency, SID/STAR, flight level optimisation, load distribution, passenger
        /// mix, approach fuel and taxi values. If the aircraft state or structure is not of the
        /// expected concrete type, the as-cast yields null and nothing at all is written.
        /// </summary>
        private void writeWeightDistributionParameters(FLTFile retval, EFlightSpecification flightSpec)
        {
            var aircraftState = flightSpec.AircraftState as EAircraftState;

            if (aircraftState == null)
            {
                return;
            }

            var aircraftStructure = aircraftState.Structure as EStructure;

            if (aircraftStructure == null)
            {
                return;
            }

            retval.FMS = flightSpec.ShouldUploadFMS ? "1" : "0";

            if (flightSpec.ContigencySpecification != null)
            {
                // The percentage field takes the custom percentage when the flight uses custom
                // contingency fuel, while the custom percentage field is written either way.
                retval.ContingencyPercentage = flightSpec.IsCustomContingencyFuelFlight ? flightSpec.CustomContingencyFuelPercentage.ToString() : flightSpec.ContigencySpecification.ContigencyPercentage.ToString();
                retval.ContingencyCustomPercentage = flightSpec.CustomContingencyFuelPercentage.ToString();
                retval.CalculateContigencyToAlternates = flightSpec.ContigencySpecification.IncludeContigencencyToAlternates;
                retval.IncludeContigencyTimeInEndurance = flightSpec.ContigencySpecification.IncludeContigencyFuelInEndurance;
                retval.ContingencyFuelIsFixed = flightSpec.ContigencySpecification.ContingencyFuelIsFixed;
                retval.ContingencyMinutesIsLesser = flightSpec.ContigencySpecification.ContingencyMinutesIsLesser;
                retval.ContigencyMinutes = flightSpec.ContigencySpecification.ContigencyMinutes.ToString();
                if (flightSpec.ContigencySpecification is EDPPContigencyFuelSpecification dppContigencyFuelSpecification)
                {
                    retval.ContingencyPercentageToDPPAlternate = dppContigencyFuelSpecification.ContigencyPercentageToDPPAlternate.ToString();
                }

                if (flightSpec.Aircraft != null && flightSpec.ContigencySpecification.MinimumContingencyFuel != null)
                {
                    // Minimum contingency fuel is expressed in the aircraft type's own weight
                    // unit, not in pounds like most other figures here.
                    retval.MinContigencyFuel = flightSpec.ContigencySpecification.MinimumContingencyFuel.In(flightSpec.Aircraft.Type.WeightUnit, -1).ToString();
                }
            }

            if (flightSpec.SIDSTARCalculationOptions != null)
            {
                if (flightSpec.SIDSTARCalculationOptions.DefaultSIDDistance != null)
                {
                    retval.DefaultSIDDistance = flightSpec.SIDSTARCalculationOptions.DefaultSIDDistance.In<NauticalMile>().ToString();
                }

                if (flightSpec.SIDSTARCalculationOptions.DefaultSTARDistance != null)
                {
                    retval.DefaultSTARDistance = flightSpec.SIDSTARCalculationOptions.DefaultSTARDistance.In<NauticalMile>().ToString();
                }
            }

            if (flightSpec.FlightLevelOptimizationSpecification != null)
            {
                if (flightSpec.FlightLevelOptimizationSpecification.AlternativeProfile != null)
                {
                    retval.AlternativeCruiseProfileId = flightSpec.FlightLevelOptimizationSpecification.AlternativeProfile.Id.ToString();
                }

                if (flightSpec.FlightLevelOptimizationSpecification.SecondAlternativeProfile != null)
                {
                    retval.SecondAlternativeCruiseProfileId = flightSpec.FlightLevelOptimizationSpecification.SecondAlternativeProfile.Id.ToString();
                }

                if (flightSpec.FlightLevelOptimizationSpecification.LoweredWeight != null)
                {
                    // The int cast truncates the pound value toward zero, so 1234.9 lb is written
                    // as "1234".
                    retval.FLOMLoweredWeight = ((int)flightSpec.FlightLevelOptimizationSpecification.LoweredWeight.In<Pound>()).ToString();
                }
            }

            // The cargo, fuel, passenger and crew distributions below are all written in pounds.
            IMassUnit usedUnit = new Pound();
            writeCargoWeightDistribution(retval, aircraftStructure.CargoCompartmentList as ECargoCompartmentList, usedUnit);

            writeFuelWeightDistribution(retval, aircraftStructure.FuelTankList as EFuelTankList, usedUnit);

            writePaxWeightDistribution(retval, aircraftStructure.PaxCompartmentList as EPaxCompartmentList, usedUnit);

            writeCrewWeightDistribution(retval, aircraftStructure.CrewCompartmentList, usedUnit);

            var paxTypeString = "";
            // Builds one token per passenger compartment, each ending in the field delimiter.
            // Example: a standard load of 10 male, 12 female, 2 child and 1 infant gives
            // "10M,12F,2C,1I"; an adult load of 40 gives "40A".
            foreach (EPaxCompartment compartment in aircraftStructure.PaxCompartmentList as EPaxCompartmentList)
            {
                if (compartment.PaxLoad is EAdultPaxLoad)
                {
                    paxTypeString += (compartment.PaxLoad as EAdultPaxLoad).AdultPax.ToString() + "A";
                }
                else if (compartment.PaxLoad is EStandardPaxLoad)
                {
                    var standardLoad = compartment.PaxLoad as EStandardPaxLoad;
                    paxTypeString += standardLoad.MalePax.ToString() + "M,";
                    paxTypeString += standardLoad.FemalePax.ToString() + "F,";
                    paxTypeString += standardLoad.ChildPax.ToString() + "C,";
                    paxTypeString += standardLoad.InfantPax.ToString() + "I";
                }
                // A custom weight above an empty mass adds ",nU" in whole pounds; a compartment
                // with neither load type then yields a token that starts with a comma.
                if (compartment.CustomWeight != null && compartment.CustomWeight > ASMass.Create())
                {
                    paxTypeString += "," + compartment.CustomWeight.In<Pound>(0).ToString() + "U";
                }

                paxTypeString += FORMAT_FLTStructure.cmFLT_FieldDelimiter;
            }

            retval.PaxTypeString = paxTypeString;

            if (flightSpec.DestinationApproachFuel != null)
            {
                // The en-GB culture fixes the number format instead of using the machine's current
                // culture.
                retval.DestApproachFuel = flightSpec.DestinationApproachFuel.In<Pound>(2).ToString(CultureInfo.CreateSpecificCulture("en-GB"));
            }

            if (flightSpec.AlternateApproachFuel != null)
            {
                retval.AltApproachFuel = flightSpec.AlternateApproachFuel.In<Pound>(2).ToString(CultureInfo.CreateSpecificCulture("en-GB"));
            }

            if (flightSpec.MininimumAlternateFuel != null)
            {
                retval.MinAltFuel = flightSpec.MininimumAlternateFuel.In<Pound>(2).ToString(CultureInfo.CreateSpecificCulture("en-GB"));
            }

            if (flightSpec.TaxiSpecification != null)
            {
                // Taxi-in fuel uses the aircraft type's weight unit while taxi-out fuel uses
                // pounds; this also reads Aircraft.Type, which the earlier null check on Aircraft
                // does not cover.
                retval.TaxiInFuel = flightSpec.TaxiSpecification.FuelIn.In(flightSpec.Aircraft.Type.WeightUnit, 0).ToString(CultureInfo.CreateSpecificCulture("en-GB"));
                retval.TaxiOutFuel = flightSpec.TaxiSpecification.FuelOut.In<Pound>(0).ToString(CultureInfo.CreateSpecificCulture("en-GB"));
                // TimeIn is taken as minutes and formatted as hours and minutes, so 75 becomes
                // "1:15"; TimeOut is written as its raw value.
                retval.TaxiInTime = new TimeSpan(0, flightSpec.TaxiSpecification.TimeIn, 0).ToString("h\\:mm");
                retval.TaxiOutTime = flightSpec.TaxiSpecification.TimeOut.ToString();
            }
        }
        
        #endregion
        #endregion
    }
}
