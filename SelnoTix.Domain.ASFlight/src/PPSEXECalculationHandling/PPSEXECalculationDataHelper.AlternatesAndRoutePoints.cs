/*
 * Fills an FLT file object with routing data for the first alternate, the second alternate and the
 * take-off alternate, and turns resolved ATC route points and load lists into the string fields
 * that file carries. For each alternate that is set, either a route created from the DCT default
 * string and the alternate's flight rules or the stored alternate route is resolved into a
 * complete path, and for stored routes also a waypoint list and SID, STAR and approach details.
 * GetFLTRoute converts resolved points into numbered FLTRoutePoint records, matching
 * position-style identifiers against the navigation database for their names. The
 * write...Distribution methods each join per-compartment values into a space-separated string.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.NavLookup;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.LegacyFoundation.LanvaDex;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public partial class PPSEXECalculationDataHelper : IPPSEXECalculationDataHelper
    {
        /// <summary>
        /// Writes the alternate routing fields of fltFile in a fixed order: ALT1, then ALT2, then
        /// the take-off alternate (DALT). A missing alternate leaves its fields untouched. A null
        /// flightSpec leaves the whole file untouched.
        /// </summary>
        private void GetFLTFileAlternatesRouteData(EFlightSpecification flightSpec, FLTFile fltFile) {
            if (flightSpec == null) {
                return;
            }

            // The reference time for the alternate lookups is the latest of the estimated arrival,
            // the scheduled arrival and the departure time. For example, with ETA 10:40, STA 10:30
            // and departure 08:00, dateTime ends as 10:40.
            DateTime dateTime = flightSpec.EstimatedArrivalTime;

            if (flightSpec.ScheduledTimeOfArrival > dateTime) {
                dateTime = flightSpec.ScheduledTimeOfArrival;
            }

            if (flightSpec.DepartureTime > dateTime) {
                dateTime = flightSpec.DepartureTime;
            }

            if (flightSpec.ALT1 != null) {
                // Without a stored ALT1 route, only the complete path is produced; the waypoint
                // list, route id and SID/STAR/approach fields for ALT1 are not written in this
                // case.
                if (flightSpec.ALT1Route == null) {
                    //Route from table is no used, but full remaining route instead

                    fltFile.ATCA1 = EFlightRoute.DCTString; //Default route

                    // ATCA1 is set to the DCT default first because that same string is handed to
                    // CreateFlightRoute as the route text to build from.
                    EFlightRoute alt1FlightRoute = flightSpec.ALT1FlightRouteController.CreateFlightRoute(GetAlternate1FlightRules(flightSpec), fltFile.ATCA1);

                    IEnumerable<FLTRoutePoint> completePathATCA1 = GetCompleteRoutePathFromATCRoute(alt1FlightRoute, dateTime, flightSpec.User);
                    fltFile.CompleteRoutePathAlt1 = completePathATCA1.ToList();

                } else {
                    // RouteSource is written even for non-company routes; it stays null when the
                    // route has no source.
                    fltFile.Alt1RouteSource = flightSpec.ALT1Route.RouteSource?.ToString();

                    //FMS Identifier can be defined for ECompanyFlightRoute only.
                    if (flightSpec.ALT1Route.RouteSource != null && flightSpec.ALT1Route.RouteSource.Equals(ERouteSource.CompanyRouteSource)) {
                        // Only a route whose source is the company route source has its FMS id,
                        // name and remarks copied into the file.
                        ECompanyFlightRoute companyRoute = (flightSpec.ALT1Route as ECompanyFlightRoute);
                        fltFile.Alt1RouteId = companyRoute.FMSId;
                        fltFile.Alt1RouteName = companyRoute.RouteName;
                        fltFile.Alt1RouteRemark = companyRoute.RouteRemarks;
                    }

                    // One call supplies the ATC route string and all SID, STAR and approach fields
                    // written below, all resolved at the reference time.
                    FLTSIDSTARRouteData alt1RouteData = GetFLTSIDSTARRouteData(flightSpec.ALT1Route, dateTime);

                    fltFile.ATCA1 = alt1RouteData.ATCRoute;

                    IEnumerable<FLTRoutePoint> wptATCA1 = GetWaypointListFromATCRoute(flightSpec.ALT1Route, dateTime, flightSpec.User);
                    fltFile.ATCWaypointListAlt1 = wptATCA1.ToList();

                    IEnumerable<FLTRoutePoint> completePathATCA1 = GetCompleteRoutePathFromATCRoute(flightSpec.ALT1Route, dateTime, flightSpec.User);
                    fltFile.CompleteRoutePathAlt1 = completePathATCA1.ToList();


                    fltFile.DepartureALT1Info = alt1RouteData.DepartureInfo;
                    fltFile.DEPALT1Id = alt1RouteData.SIDIdentifier;
                    fltFile.DEPALT1Source = alt1RouteData.SidSource;
                    fltFile.DEPALT1Points = alt1RouteData.SIDPoints;
                    // Distances are formatted with the invariant culture so the file always gets a
                    // point as decimal separator, whatever the machine's locale.
                    fltFile.DEPALT1Distance = alt1RouteData.SIDDistance.ToString(CultureInfo.InvariantCulture);
                    fltFile.DEPTYPEALT1 = alt1RouteData.DepartureProcedureType;

                    fltFile.STARALT1Id = alt1RouteData.STARIdentifier;
                    fltFile.STARALT1Source = alt1RouteData.StarSource;
                    fltFile.ArrivalPointALT1 = alt1RouteData.ArrivalPointIdentifier;
                    fltFile.ArrivalALT1Info = alt1RouteData.ArrivalInfo;
                    fltFile.STARALT1Points = alt1RouteData.STARPoints;
                    fltFile.STARALT1Distance = alt1RouteData.STARDistance.ToString(CultureInfo.InvariantCulture);
                    fltFile.ALT1Runway = alt1RouteData.DestinationRunway;

                    fltFile.ApproachALT1Id = alt1RouteData.ApproachIdentifier;
                    fltFile.ApproachALT1PathIdentifier = alt1RouteData.ApproachPathIdentifier;
                    fltFile.ApproachALT1Points = alt1RouteData.ApproachPoints;
                    fltFile.ApproachALT1Distance = alt1RouteData.ApproachDistance.ToString(CultureInfo.InvariantCulture);
                }
            }

            if (flightSpec.ALT2 != null) {
                // Same handling as ALT1, applied to the second alternate, its flight rules and its
                // own set of file fields.
                if (flightSpec.ALT2Route == null) {
                    //Route from table is no used, but full remaining route instead

                    fltFile.ATCA2 = EFlightRoute.DCTString; //Default route

                    // ATCA2 must already hold the DCT default here, since it is the route text
                    // passed to CreateFlightRoute.
                    EFlightRoute alt2FlightRoute = flightSpec.ALT2FlightRouteController.CreateFlightRoute(GetAlternate2FlightRules(flightSpec), fltFile.ATCA2);

                    IEnumerable<FLTRoutePoint> completePathATCA2 = GetCompleteRoutePathFromATCRoute(alt2FlightRoute, dateTime, flightSpec.User);
                    fltFile.CompleteRoutePathAlt2 = completePathATCA2.ToList();

                } else {
                    fltFile.Alt2RouteSource = flightSpec.ALT2Route.RouteSource?.ToString();

                    //FMS Identifier can be defined for ECompanyFlightRoute only.
                    if (flightSpec.ALT2Route.RouteSource != null && flightSpec.ALT2Route.RouteSource.Equals(ERouteSource.CompanyRouteSource)) {
                        // Company route details are copied only when the route source is the
                        // company route source, as for ALT1.
                        ECompanyFlightRoute companyRoute = (flightSpec.ALT2Route as ECompanyFlightRoute);
                        fltFile.Alt2RouteId = companyRoute.FMSId;
                        fltFile.Alt2RouteName = companyRoute.RouteName;
                        fltFile.Alt2RouteRemark = companyRoute.RouteRemarks;
                    }

                    // The ALT2 route data is resolved at the same reference time as ALT1.
                    FLTSIDSTARRouteData alt2RouteData = GetFLTSIDSTARRouteData(flightSpec.ALT2Route, dateTime);

                    fltFile.ATCA2 = alt2RouteData.ATCRoute;

                    IEnumerable<FLTRoutePoint> wptATCA2 = GetWaypointListFromATCRoute(flightSpec.ALT2Route, dateTime, flightSpec.User);
                    fltFile.ATCWaypointListAlt2 = wptATCA2.ToList();

                    IEnumerable<FLTRoutePoint> completePathATCA2 = GetCompleteRoutePathFromATCRoute(flightSpec.ALT2Route, dateTime, flightSpec.User);
                    fltFile.CompleteRoutePathAlt2 = completePathATCA2.ToList();


                    fltFile.DepartureALT2Info = alt2RouteData.DepartureInfo;
                    fltFile.DEPALT2Id = alt2RouteData.SIDIdentifier;
                    fltFile.DEPALT2Source = alt2RouteData.SidSource;
                    fltFile.DEPALT2Points = alt2RouteData.SIDPoints;
                    // Invariant culture keeps a point as decimal separator in the written
                    // distances.
                    fltFile.DEPALT2Distance = alt2RouteData.SIDDistance.ToString(CultureInfo.InvariantCulture);
                    fltFile.DEPTYPEALT2 = alt2RouteData.DepartureProcedureType;

                    fltFile.STARALT2Id = alt2RouteData.STARIdentifier;
                    fltFile.STARALT2Source = alt2RouteData.StarSource;
                    fltFile.ArrivalPointALT2 = alt2RouteData.ArrivalPointIdentifier;
                    fltFile.ArrivalALT2Info = alt2RouteData.ArrivalInfo;
                    fltFile.STARALT2Points = alt2RouteData.STARPoints;
                    fltFile.STARALT2Distance = alt2RouteData.STARDistance.ToString(CultureInfo.InvariantCulture);
                    fltFile.ALT2Runway = alt2RouteData.DestinationRunway;

                    fltFile.ApproachALT2Id = alt2RouteData.ApproachIdentifier;
                    fltFile.ApproachALT2PathIdentifier = alt2RouteData.ApproachPathIdentifier;
                    fltFile.ApproachALT2Points = alt2RouteData.ApproachPoints;
                    fltFile.ApproachALT2Distance = alt2RouteData.ApproachDistance.ToString(CultureInfo.InvariantCulture);
                }
            }

            // we don't care if don't have a DALT
            if (flightSpec.DALT == null) {
                // Returning here is safe because both alternates above have already been written.
                return;
            }

            // Without a stored DALT route, a route is built from the DCT default with the take-off
            // alternate flight rules and only its complete path is written, then the method ends.
            if (flightSpec.DALTRoute == null) {
                //Route from table is not used, but full remaining route instead

                fltFile.ATCDALT = EFlightRoute.DCTString; //Default route
                EFlightRoute dAltFlightRoute = flightSpec.DALTFlightRouteController.CreateFlightRoute(
                    GetTakeOffAlternateFlightRules(flightSpec), fltFile.ATCDALT);

                IEnumerable<FLTRoutePoint> completePathDAlt = GetCompleteRoutePathFromATCRoute(dAltFlightRoute, dateTime, flightSpec.User);
                fltFile.CompleteRoutePathDAlt = completePathDAlt.ToList();
                // Nothing after this point applies to the generated DCT route, so the procedure
                // fields for DALT stay unwritten.
                return;
            }

            EFlightRoute tofbRoute = flightSpec.DALTRoute;
            // SID/STAR data for the take-off alternate is resolved at the departure time, while
            // its waypoint list and complete path below use the reference time computed at the
            // top.
            FLTSIDSTARRouteData tofbRouteData = GetFLTSIDSTARRouteData(tofbRoute, flightSpec.DepartureTime);
            fltFile.ATCDALT = tofbRouteData.ATCRoute;

            IEnumerable<FLTRoutePoint> wptATCFB = GetWaypointListFromATCRoute(tofbRoute, dateTime, flightSpec.User);
            fltFile.ATCWaypointListDAlt = wptATCFB.ToList();

            IEnumerable<FLTRoutePoint> completePathATCFB = GetCompleteRoutePathFromATCRoute(tofbRoute, dateTime, flightSpec.User);
            fltFile.CompleteRoutePathDAlt = completePathATCFB.ToList();

            fltFile.DepartureTOALTInfo = tofbRouteData.DepartureInfo;
            fltFile.DEPTOALTId = tofbRouteData.SIDIdentifier;
            fltFile.DEPTOALTSource = tofbRouteData.SidSource;
            fltFile.DEPTOALTPoints = tofbRouteData.SIDPoints;
            // Distances again use the invariant culture for a point decimal separator.
            fltFile.DEPTODistance = tofbRouteData.SIDDistance.ToString(CultureInfo.InvariantCulture);

            fltFile.STARTOALTId = tofbRouteData.STARIdentifier;
            fltFile.STARTOALTSource = tofbRouteData.StarSource;
            fltFile.ArrivalPointTOALT = tofbRouteData.ArrivalPointIdentifier;
            fltFile.ArrivalTOALTInfo = tofbRouteData.ArrivalInfo;
            fltFile.STARTTOPoints = tofbRouteData.STARPoints;
            fltFile.STARTODistance = tofbRouteData.STARDistance.ToString(CultureInfo.InvariantCulture);

            fltFile.ApproachTOALTId = tofbRouteData.ApproachIdentifier;
            fltFile.ApproachTOALTPathIdentifier = tofbRouteData.ApproachPathIdentifier;
            fltFile.ApproachTOALTPoints = tofbRouteData.ApproachPoints;
            fltFile.ApproachTOALTDistance = tofbRouteData.ApproachDistance.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Starts from the rules for AlternateRoute1 and swaps in a mixed rule when the rule kind
        /// disagrees with the alternate's IFR flag: VFR rules with an IFR alternate become
        /// VFRThenIFR, IFR rules with a non-IFR alternate become IFRThenVFR. The two tests need
        /// opposite IFR values, so at most one swap happens. Only the speed is carried into the new
        /// rule; the flight level is then always overwritten with FlightlevelAlt1.
        /// </summary>
        private IEFlightRules GetAlternate1FlightRules(EFlightSpecification flightSpec) {
            IEFlightRules flightRules = EFlightRule.GetFlightRules(SpecificRouteType.AlternateRoute1, flightSpec);

            if (flightRules is EVisualFlightRules && flightSpec.ALT1 != null && flightSpec.ALT1.IFR) {
                // The speed is read before the rule is replaced, since it is the only value kept
                // from the original rule.
                int speed = flightRules.Speed;
                flightRules = new VFRThenIFRFlightRule() { Speed = speed };
            }
            if (flightRules is EInstrumentalFlightRules && flightSpec.ALT1 != null && !flightSpec.ALT1.IFR) {
                int speed = flightRules.Speed;
                flightRules = new IFRThenVFRFlightRule() { Speed = speed };
            }

            // The ALT1 flight level is applied last so it holds whether or not a swap happened.
            flightRules.Flightlevel = flightSpec.FlightlevelAlt1;

            return flightRules;
        }

        /// <summary>
        /// Same selection as for ALT1, using AlternateRoute2, the ALT2 IFR flag and
        /// FlightlevelAlt2.
        /// </summary>
        private IEFlightRules GetAlternate2FlightRules(EFlightSpecification flightSpec) {
            IEFlightRules flightRules = EFlightRule.GetFlightRules(SpecificRouteType.AlternateRoute2, flightSpec);

            if (flightRules is EVisualFlightRules && flightSpec.ALT2 != null && flightSpec.ALT2.IFR) {
                int speed = flightRules.Speed;
                flightRules = new VFRThenIFRFlightRule() { Speed = speed };
            }
            if (flightRules is EInstrumentalFlightRules && flightSpec.ALT2 != null && !flightSpec.ALT2.IFR) {
                int speed = flightRules.Speed;
                flightRules = new IFRThenVFRFlightRule() { Speed = speed };
            }

            flightRules.Flightlevel = flightSpec.FlightlevelAlt2;

            return flightRules;
        }

        /// <summary>
        /// Same selection as for ALT1, using TakeOffAlternateRoute, the DALT IFR flag and
        /// FlightlevelDAlt.
        /// </summary>
        private IEFlightRules GetTakeOffAlternateFlightRules(EFlightSpecification flightSpec) {
            IEFlightRules flightRules = EFlightRule.GetFlightRules(SpecificRouteType.TakeOffAlternateRoute, flightSpec);

            if (flightRules is EVisualFlightRules && flightSpec.DALT != null && flightSpec.DALT.IFR) {
                int speed = flightRules.Speed;
                flightRules = new VFRThenIFRFlightRule() { Speed = speed };
            }
            if (flightRules is EInstrumentalFlightRules && flightSpec.DALT != null && !flightSpec.DALT.IFR) {
                int speed = flightRules.Speed;
                flightRules = new IFRThenVFRFlightRule() { Speed = speed };
            }

            flightRules.Flightlevel = flightSpec.FlightlevelDAlt;

            return flightRules;
        }

        /// <summary>
        /// Joins each cargo compartment's calculated weight, converted into the given unit, with
        /// single spaces: two compartments give the first weight, a space, then the second. A null
        /// list leaves CargoMassDistr unchanged; an empty list sets it to an empty string.
        /// </summary>
        private void writeCargoWeightDistribution(FLTFile retval, ECargoCompartmentList cargoCompartmentList, SelnoTix.Utility.ASUnits.ASMass.IMassUnit unit) {
            if (cargoCompartmentList != null) {
                string cargoMassDistr = "";
                // isFirst keeps a separator from being put before the first value, so the string
                // has no leading or trailing space.
                bool isFirst = true;
                foreach (ECargoCompartment compartment in cargoCompartmentList) {
                    SelnoTix.Utility.ASUnits.ASMass.ASMass weight = compartment.calculateWeight();
                    if (!isFirst) {
                        cargoMassDistr += " ";
                    }
                    else {
                        isFirst = false;
                    }
                    cargoMassDistr += weight.In(unit).ToString();
                }
                retval.CargoMassDistr = cargoMassDistr;
            }

        }

        /// <summary>
        /// Joins each tank's calculated weight in the given unit with single spaces, in list order.
        /// A null list leaves FuelMassDistr unchanged; an empty list yields an empty string.
        /// </summary>
        private void writeFuelWeightDistribution(FLTFile retval, EFuelTankList fuelTankList, SelnoTix.Utility.ASUnits.ASMass.IMassUnit unit) {
            if (fuelTankList != null) {
                string fuelMassDistr = "";
                bool isFirst = true;
                foreach (EFuelTank tank in fuelTankList) {
                    if (!isFirst) {
                        fuelMassDistr += " ";
                    }
                    else {
                        isFirst = false;
                    }
                    fuelMassDistr += tank.calculateWeight().In(unit).ToString();
                }
                retval.FuelMassDistr = fuelMassDistr;
            }

        }

        /// <summary>
        /// Builds two parallel space-separated strings, one with occupied seat counts and one with
        /// weights, so the nth entry of each belongs to the same compartment. Both are written
        /// together, and a null list leaves both untouched.
        /// </summary>
        private void writePaxWeightDistribution(FLTFile retval, EPaxCompartmentList paxCompartmentList, SelnoTix.Utility.ASUnits.ASMass.IMassUnit unit) {
            if (paxCompartmentList != null) {
                string passengerDistr = "";
                string passengerMassDistr = "";
                bool isFirst = true;
                foreach (EPaxCompartment compartment in paxCompartmentList) {
                    SelnoTix.Utility.ASUnits.ASMass.ASMass weight = compartment.calculateWeight();
                    int noOfPax = compartment.NumberOfOccupiedSeats;
                    if (!isFirst) {
                        passengerDistr += " ";
                        passengerMassDistr += " ";
                    }
                    else {
                        isFirst = false;
                    }
                    passengerDistr += noOfPax.ToString();
                    // The passenger weight is converted to pounds with the extra argument 2, and
                    // any comma is replaced by a point so the file never gets a comma as decimal
                    // separator.
                    passengerMassDistr += weight.In(new SelnoTix.Utility.ASUnits.ASMass.Pound(), 2).ToString().Replace(",", ".");
                }
                retval.PaxDistr = passengerDistr;
                retval.PaxMassDistr = passengerMassDistr;
            }
        }

        /// <summary>
        /// Joins each crew compartment's weight in the given unit with single spaces. The interface
        /// parameter is cast to ECrewCompartmentList to enumerate its compartments.
        /// </summary>
        private void writeCrewWeightDistribution(FLTFile retval, IECrewCompartmentList crewCompartmentList, SelnoTix.Utility.ASUnits.ASMass.IMassUnit unit) {
            if (crewCompartmentList != null) {
                string crewMassDistr = "";
                bool isFirst = true;
                foreach (ECrewCompartment compartment in (crewCompartmentList as ECrewCompartmentList)) {
                    SelnoTix.Utility.ASUnits.ASMass.ASMass weight = compartment.calculateWeight();
                    if (!isFirst) {
                        crewMassDistr += " ";
                    }
                    else {
                        isFirst = false;
                    }
                    // With load type "3" each compartment still contributes an entry, written as
                    // "0", so the count of entries matches the count of compartments.
                    if (retval.LoadType == "3") { // For load type 3 the weight is set to zero
                        crewMassDistr += "0";
                    }
                    else {
                        crewMassDistr += weight.In(unit).ToString();
                    }
                }
                retval.CrewMassDistr = crewMassDistr;
            }
        }

        /// <summary>
        /// Converts the start coordinate into a clsPosition and delegates to the overload below, so
        /// both overloads measure the same way.
        /// </summary>
        private double CalculateDistance(SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate fromPosition, SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate toPosition) {
            SelnoTix.Legacy.Navigation.clsPosition pos = new SelnoTix.Legacy.Navigation.clsPosition(fromPosition.Latitude, fromPosition.Longitude);
            return CalculateDistance(pos, toPosition);
        }

        /// <summary>
        /// The result is the GCDistanceTo value between the two positions, in whatever unit
        /// clsPosition returns.
        /// </summary>
        private double CalculateDistance(SelnoTix.Legacy.Navigation.clsPosition fromPosition, SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate toPosition) {
            SelnoTix.Legacy.Navigation.clsPosition toPos = new SelnoTix.Legacy.Navigation.clsPosition(toPosition.Latitude, toPosition.Longitude);

            return fromPosition.GCDistanceTo(toPos);
        }

        /// <summary>
        /// Returns the navigation lookup service instance for the given time and user.
        /// </summary>
        private IPPS8NavLookupService GetNavLookup(DateTime dateTime, IUser user) {
            return global::NavLookup.NavLookupService.Instance(dateTime, user);
        }

        /// <summary>
        /// Turns resolved ATC points into FLT route points with ids counting up from 0. Null or
        /// empty input gives an empty list, and null entries are dropped. For a DP planning route,
        /// distance fields are computed here from Distance_previous; otherwise they come from the
        /// point's own ATC route distance helpers. Every point with stay info is followed by a copy
        /// named STAY1, STAY2 and so on.
        /// </summary>
        private IEnumerable<FLTRoutePoint> GetFLTRoute(IEnumerable<ResolvedATCRoutePoint> atcRoutePoints, EFlightRoute flightRoute, DateTime dateTime, bool isDPPlanningRoute = false) {
            List<FLTRoutePoint> fltRoutePoints = new List<FLTRoutePoint>();
            if (atcRoutePoints == null || !atcRoutePoints.Any()) {
                return fltRoutePoints;
            }

            int pointId = 0;

            // Nulls are removed before the DP planning skip, so the point skipped is the first
            // non-null one.
            List<ResolvedATCRoutePoint> atcRoutePointsList = atcRoutePoints.Where(a => a != null).ToList();

            if (isDPPlanningRoute) {
                // The DPPlanningRoute also includes the departure airport
                // First remove the first point (the airport) but keep the first signifficant point as DPAirport
                atcRoutePointsList = atcRoutePointsList.Skip(1).ToList<ResolvedATCRoutePoint>();
            }

            // This should not happen
            if (!atcRoutePointsList.Any()) {
                // Reached when every entry was null, or a DP planning route held only its
                // departure airport.
                return fltRoutePoints;
            }

            // Otherwise prepare to create fltfile route...
            double accDistance = 0;
            // The running sums are kept for every route but only read when isDPPlanningRoute is
            // set. Example: points A, B (Distance_previous 12.5), C (7.5) give distances 0, 12.5,
            // 7.5 and accumulated distances 0, 12.5, 20.
            double prevDistance = 0;
            double convertedAccDistance = 0;

            // The first point's Distance_previous is ignored, so it always gets 0 for both
            // distance and accumulated distance on a DP planning route.
            bool isDeparture = true;

            // stayCount runs across the whole route, so stay copies are numbered STAY1, STAY2, ...
            // in route order.
            int stayCount = 1;

            foreach (ResolvedATCRoutePoint atcRoutePoint in atcRoutePointsList) {
                if (!isDeparture) {
                    prevDistance = atcRoutePoint.Distance_previous;
                    convertedAccDistance = accDistance + atcRoutePoint.Distance_previous;
                }

                string distance = isDPPlanningRoute
                    ? prevDistance.ToString(CultureInfo.InvariantCulture) 
                    : GetAtcRouteDistance(atcRoutePoint);

                string accumDistance = isDPPlanningRoute
                    ? convertedAccDistance.ToString(CultureInfo.InvariantCulture) 
                    : GetAtcRouteAccumDistance(atcRoutePoint);
                    
                // The database point is looked up once per route point and passed to the name,
                // FIR, magnetic variation and ICAO area helpers, so all of them see the same
                // match.
                NavigationDatabase.Interfaces.IPoint positionNavPoint = GetPositionNavPoint(atcRoutePoint, dateTime);

                FLTRoutePoint fltRp = new FLTRoutePoint() {
                    Id = pointId++,
                    PointType = GetPointType(atcRoutePoint, flightRoute),
                    CruiseTable = atcRoutePoint.CruiseTable,
                    Identifier = atcRoutePoint.Identifier,
                    Latitude = atcRoutePoint.Lat.ToString(CultureInfo.InvariantCulture),
                    Longitude = atcRoutePoint.Lon.ToString(CultureInfo.InvariantCulture),
                    Name = GetPointName(atcRoutePoint, positionNavPoint),
                    FIR = GetPointFIR(atcRoutePoint, positionNavPoint),
                    AirwayIdentifier = atcRoutePoint.ConnectionFromPrevious,
                    ConnectionType = atcRoutePoint.ConnectionType.ToString(),
                    Flightlevel = GetAtcRouteFlightlevel(atcRoutePoint),
                    Course = atcRoutePoint.CourseFromPrevious.ToString(CultureInfo.InvariantCulture),
                    Distance = distance,
                    AccumulatedDistance = accumDistance,
                    MagneticVariation = GetPointMagneticVariation(atcRoutePoint, positionNavPoint),
                    MinFlightlevel = atcRoutePoint.LowerLevel.ToString(),
                    MaxFlightlevel = atcRoutePoint.UpperLevel.ToString(),
                    Frequency = GetFrequency(atcRoutePoint, dateTime),
                    IcaoAreaCode = GetPointIcaoAreaCode(atcRoutePoint, positionNavPoint),
                    IsBorderCrossing = atcRoutePoint.IsBorderCrossing ? "true" : "false",
                    FlightRules = atcRoutePoint.FlightRules
                };

                fltRoutePoints.Add(fltRp);
                // Carries the running total forward; on the first point convertedAccDistance is
                // still 0, so the total starts at zero.
                accDistance = convertedAccDistance;

                if (!string.IsNullOrEmpty(atcRoutePoint.StayInfo)) {
                    // The copy takes the next id so ids stay unique and consecutive, and it sits
                    // directly after the point it duplicates.
                    FLTRoutePoint copyPoint = CopyPoint(fltRp, pointId++, string.Format("STAY{0}", stayCount));
                    fltRoutePoints.Add(copyPoint);
                    stayCount++;
                }

                isDeparture = false;
            }
            return fltRoutePoints;
        }

        /// <summary>
        /// Duplicates every field of the point except Id, Identifier and Name; the given ident
        /// becomes both identifier and name.
        /// </summary>
        private FLTRoutePoint CopyPoint(FLTRoutePoint point, int id, string ident) {
            return new FLTRoutePoint() {
                Id = id,
                PointType = point.PointType,
                CruiseTable = point.CruiseTable,
                Identifier = ident,
                Latitude = point.Latitude,
                Longitude = point.Longitude,
                Name = ident,
                FIR = point.FIR,
                AirwayIdentifier = point.AirwayIdentifier,
                ConnectionType = point.ConnectionType,
                Flightlevel = point.Flightlevel,
                Course = point.Course,
                Distance = point.Distance,
                AccumulatedDistance = point.AccumulatedDistance,
                MagneticVariation = point.MagneticVariation,
                MinFlightlevel = point.MinFlightlevel,
                MaxFlightlevel = point.MaxFlightlevel,
                Frequency = point.Frequency,
                IcaoAreaCode = point.IcaoAreaCode,
                IsBorderCrossing = point.IsBorderCrossing,
                FlightRules = point.FlightRules
            };
        }

        /// <summary>
        /// Only identifiers that clsPosition.IsPosition accepts are looked up; any other identifier
        /// yields null. The point's lat/lon is compared with every waypoint in the repository for
        /// the given time, and a match decides the name and other details used by GetFLTRoute.
        /// </summary>
        private NavigationDatabase.Interfaces.IPoint GetPositionNavPoint(ResolvedATCRoutePoint atcRoutePoint, DateTime dateTime) {
            if (!SelnoTix.Legacy.Navigation.clsPosition.IsPosition(atcRoutePoint.Identifier)) {
                return null;
            }

            global::NavigationDatabase.Route.NavigationRepository navDb =
                NavigationDataManagerAccessor.Instance(dateTime, true).Repository;

            SelnoTix.Legacy.Navigation.clsPosition referencePosition =
                new SelnoTix.Legacy.Navigation.clsPosition(atcRoutePoint.Lat, atcRoutePoint.Lon);

            // PositionsAreEqual decides which waypoints count as being at this position, so
            // several can match.
            List<NavigationDatabase.Interfaces.IPoint> possibleNavPoints = navDb.GetAllWaypoints(false).Where(
                w => PositionsAreEqual(w.Position, referencePosition)).ToList();

            // No match
            if (!possibleNavPoints.Any()) {
                return null;
            }
            // Just one match: lets go with that one
            if (possibleNavPoints.Count() == 1) {
                return possibleNavPoints.First();
            }
            // Two or more matches: return the closest one
            else {
                // With several matches, the one with the smallest CalculateDistance to the
                // reference position wins; on equal distances the first in repository order is
                // kept.
                return possibleNavPoints.OrderBy(p => CalculateDistance(referencePosition, p.Position)).First();
            }
        }

        /// <summary>
        /// Picks a display name by precedence: the matched database point's name, then the route
        /// point's own non-empty Name, then its Identifier. A null route point gives an empty
        /// string.
        /// </summary>
        private string GetPointName(ResolvedATCRoutePoint atcRoutePoint, NavigationDatabase.Interfaces.IPoint positionNavPoint) {
            if (atcRoutePoint == null) {
                return string.Empty;
            }

            //Position navpoints
            if (positionNavPoint != null) {
                return positionNavPoint.Name;
            }

            //Custom navpoints
            if (!string.IsNullOrEmpty(atcRoutePoint.Name)) {
                return atcRoutePoint.Name;
            }

            return atcRoutePoint.Identifier;
        }
    }
}
