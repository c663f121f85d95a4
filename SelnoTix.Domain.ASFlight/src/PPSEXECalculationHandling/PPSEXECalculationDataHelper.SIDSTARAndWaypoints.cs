/*
 * Turns flight-planning entities into the flat records of an FLT file: airports, the ATC route
 * summary, SID/STAR/approach procedures with their points and distances, deselected AFTN
 * addresses, airport CSV lines, a PDP validity check and resolved waypoint lists.
 * GetFLTSIDSTARRouteData builds one FLTSIDSTARRouteData from a route. The three UpdateFLTFile
 * methods then copy it onto an FLTFile. The approach update writes the arrival fields only when no
 * STAR identifier was set, so the STAR and approach updates never overwrite each other's arrival
 * data. Waypoint lists resolve the route's ATC text on demand and pass the result to GetFLTRoute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASRoute.Route_entities;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Utility.ASUnits.Time;
using global::ASInterfaces.UserInterfaces;
using NavigationDatabase.Route;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.NavigationDatabase;
using SelnoTix.Utility.TalnoRex;
using SelnoTix.Utility.ASStringUtility;
using ConvertExtensionMethods = SelnoTix.Domain.Airport.ConvertExtensionMethods;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public partial class PPSEXECalculationDataHelper : IPPSEXECalculationDataHelper
    {
        #region PPSAirport methods

        /// <summary>
        /// Maps an airport to its FLT record, or returns null for a null airport. IATA code and
        /// name become empty strings when the identifier is null or the value is empty. A missing
        /// position gives coordinates 0/0. The longest runway length is converted to feet.
        /// </summary>
        private PPSFLTAirport GetFLTAirport(IAirport airport)
        {
            if (airport == null)
            {
                return null;
            }

            return new PPSFLTAirport
            {
                Identifier = airport.Identifier,
                IATACode =
                    airport.Identifier == null || airport.IATA == null || string.IsNullOrEmpty(airport.IATA)
                        ? string.Empty
                        : airport.IATA,
                Name =
                    airport.Identifier == null || string.IsNullOrEmpty(airport.Name) ? string.Empty : airport.Name,
                Latitude = airport.Position == null ? 0 : airport.Position.Latitude,
                Longitude = airport.Position == null ? 0 : airport.Position.Longitude,
                Variation = airport.MagneticVariation,
                Elevation = airport.AirportElevation,
                LongestRwyLength = ConvertExtensionMethods.LongestRunwayLength(airport).In(new Feet(), -1)
            };
        }

        #endregion

        #region PPSATCRoute methods
        /// <summary>
        /// Returns null for a null route; otherwise the interface is cast to EFlightRoute to read
        /// its destination airport, route source and distance. The destination airport identifier
        /// fills ICAOCode.
        /// </summary>
        private PPSFLTATCRoute GetFLTATCRoute(IEFlightRoute iRoute)
        {
            if (iRoute == null)
            {
                return null;
            }

            var route = iRoute as EFlightRoute;
            // A route without a source is written as "N/A". The flight level is stored as text and
            // the distance in nautical miles.
            return new PPSFLTATCRoute
            {
                ICAOCode = route.DestinationAirport.Airport.Identifier,
                RouteSource = route.RouteSource == null ? "N/A" : route.RouteSource.ShortName,
                ATCRoute = route.ATCRoute,
                FlightLevel = route.FlightLevel.ToString(),
                Distance = route.RouteDistance.In(new NauticalMile(), -1)
            };
        }
        #endregion

        /// <summary>
        /// Builds the SID, STAR and approach data for the file from the route. Returns null only
        /// for a null route; a failure while building is logged and rethrown.
        /// </summary>
        private FLTSIDSTARRouteData GetFLTSIDSTARRouteData(EFlightRoute route, DateTime departureTime)
        {
            if (route == null)
            {
                return null;
            }
            // The source fields start as the name of ProcedureSourceType.None when the route has
            // no SID or STAR source. The SID and STAR blocks below replace them when a procedure
            // is present.
            var fltSidStarRouteData = new FLTSIDSTARRouteData
            {
                ATCRoute = route.ATCRouteWithoutSIDSTAR,
                SidSource = route.SidSource != null ? route.SidSource.ProcedureType.ToString() : ProcedureSourceType.None.ToString(),
                StarSource = route.StarSource != null ? route.StarSource.ProcedureType.ToString() : ProcedureSourceType.None.ToString()
            };

            // Any exception is logged and rethrown, so no partly filled data is returned.
            try
            {
                
                if (route.SID != null)
                {
                    var strSid = route.SID.Identifier;

                    fltSidStarRouteData.SIDIdentifier = strSid;
                    fltSidStarRouteData.DepartureRunway = route.SID.RunwayIdentifier;
                    fltSidStarRouteData.SidSource = route.SidSource.ProcedureType.ToString();

                    // A SID that wraps a missed approach is typed MAP; every other SID is typed
                    // SID.
                    if (route.SID is IMissedApproachWrapper)
                    {
                        fltSidStarRouteData.DepartureProcedureType = SelnoTix.LegacyFoundation.LanvaDex.FLTFile.DepType.MAP;
                    }
                    else
                    {
                        fltSidStarRouteData.DepartureProcedureType = SelnoTix.LegacyFoundation.LanvaDex.FLTFile.DepType.SID;
                    }

                    // Takes the first fix of the enroute text after the SID, which is everything
                    // before the first space. For example, "AAA B1 CCC" gives "AAA", and a text
                    // with no space is used whole.
                    var routeFixes = route.ATCRouteWithoutSID.Trim();
                    var firstATCRouteWaypointIdentifier = routeFixes.Contains(" ")
                        ? routeFixes.Substring(0, routeFixes.IndexOf(" ", StringComparison.Ordinal)).Trim()
                        : routeFixes;

                    // Picks the departure point. It is the SID's last point when the enroute text
                    // begins with that identifier. It is the first ATC fix when that fix lies on
                    // the SID path or the SID ends in a manual termination; because && binds
                    // tighter than ||, manual termination alone is enough. Otherwise it falls back
                    // to the SID's last point.
                    if (route.SID.Path.Points.Any() && routeFixes.StartsWith(route.SID.Path.LastPoint().Identifier))
                    {
                        fltSidStarRouteData.DeparturePointIdentifier = route.SID.Path.LastPoint().Identifier;
                    }
                    else if (route.SID.Path != null && route.SID.Path.Points.Any(p => p.Identifier == firstATCRouteWaypointIdentifier) || route.SID.IsLastPartManualTermination)
                    {
                        fltSidStarRouteData.DeparturePointIdentifier = firstATCRouteWaypointIdentifier;
                    }
                    else
                    {
                        fltSidStarRouteData.DeparturePointIdentifier = route.SID.Path.LastPoint().Identifier;
                    }

                    // The placeholders are reordered, so the text reads runway.SID.point, for
                    // example "27L.ABC1D.XYZ".
                    fltSidStarRouteData.DepartureInfo = string.Format("{2}.{1}.{0}", fltSidStarRouteData.DeparturePointIdentifier, strSid, route.SID.RunwayIdentifier);
                    // Starts from the full SID distance. It is cut back to the distance at the
                    // departure point if that point is found in the path below.
                    var dis = route.SID.Distance;

                    if (route.SID.Path != null)
                    {
                        // The "-M" suffix marks missed-approach points only in each point's
                        // ProcedureIdentifier. SIDIdentifier keeps the plain identifier set above.
                        if (route.SID is IMissedApproachWrapper)
                        {
                            strSid = strSid + "-M";
                        }

                        // Points are copied up to and including the departure point, then the loop
                        // stops. If the departure point is not on the path, every point is copied
                        // and the full SID distance is kept. Point identifiers are cut to 5
                        // characters, and coordinates use the invariant culture.
                        foreach (ESIDSTARPoint esidstarPoint in route.SID.Path.Points)
                        {
                            var fltPoint = new FLTPoint
                            {
                                FIR = esidstarPoint.FIR,
                                Latitude = esidstarPoint.Position.Latitude.ToString(CultureInfo.InvariantCulture),
                                Longitude = esidstarPoint.Position.Longitude.ToString(CultureInfo.InvariantCulture),
                                Identifier =
                                    esidstarPoint.Identifier.Length > 5 ? esidstarPoint.Identifier.Substring(0, 5) : esidstarPoint.Identifier,
                                AltitudeType = esidstarPoint.AltitudeType,
                                Altitude = esidstarPoint.Altitude,
                                Altitude2 = esidstarPoint.Altitude2,
                                ProcedureIdentifier = strSid
                            };
                            fltSidStarRouteData.SIDPoints.Add(fltPoint);
                            if (esidstarPoint.Identifier == fltSidStarRouteData.DeparturePointIdentifier)
                            {
                                dis = route.SID.GetIntermediateDistance(esidstarPoint);
                                break;
                            }
                        }

                        // Several waypoints in the navigation database for the departure date can
                        // share the first fix's name, so the nearest one is chosen below.
                        var waypointsInDatabaseWithSameATCRouteFixName = NavigationDataManagerAccessor.Instance(departureTime, true).Repository
                            .GetAllWaypointsByIdentifier(firstATCRouteWaypointIdentifier, true).ToList();

                        if (waypointsInDatabaseWithSameATCRouteFixName.Any())
                        {
                            if (route.SID.Path.Points.Any())
                            {
                                var lastSIDPoint = route.SID.Path.Points.Last();
                                // Adds a connecting leg only when the first ATC fix is not itself
                                // a SID point. For example, with a manual termination the whole
                                // path is copied. The leg from the last SID point to the nearest
                                // waypoint with the fix's name is then added to the full SID
                                // distance.
                                if (route.SID.Path.Points.All(p => p.Identifier != firstATCRouteWaypointIdentifier))
                                {
                                    var waypoint = waypointsInDatabaseWithSameATCRouteFixName
                                        .OrderBy(w => CalculateDistance(w.Position, lastSIDPoint.Position)).First();

                                    dis = dis + ASLength.Create(new NauticalMile(), CalculateDistance(lastSIDPoint.Position, waypoint.Position));
                                }
                            }
                            else
                            {
                                // A SID with no path points is measured from the SID's airport to
                                // the nearest same-named waypoint instead.
                                var nearestWaypoint = waypointsInDatabaseWithSameATCRouteFixName.OrderBy(w => CalculateDistance(w.Position, route.SID.Airport.Position)).First();
                                dis = dis + ASLength.Create(new NauticalMile(), CalculateDistance(route.SID.Airport.Position, nearestWaypoint.Position));
                            }
                        }

                        fltSidStarRouteData.SIDDistance = dis.In(new NauticalMile(), -1);
                    }
                }

                // Collects the STAR leg lengths from the arrival point onward, plus any gap
                // between the STAR and the approach. It is used only when an approach exists.
                double procedureDistance = 0;

                if (route.STAR != null)
                {
                    var strstar = route.STAR.Identifier;
                    // The STAR identifier is cut to 7 characters for STARIdentifier. ArrivalInfo
                    // and the point records keep the full identifier.
                    if (!string.IsNullOrEmpty(strstar))
                        fltSidStarRouteData.STARIdentifier = ((strstar.Length > 7) ? strstar.Substring(0, 7) : strstar);
                    fltSidStarRouteData.DestinationRunway = route.STAR.RunwayIdentifier;
                    fltSidStarRouteData.StarSource = route.StarSource.ProcedureType.ToString();
                    var fixes = route.ATCRouteWithoutSTAR.Trim();
                    // The arrival point is the STAR's first point when the enroute text ends with
                    // it. Otherwise it is the last enroute fix, if that fix lies on the STAR path.
                    // Failing both, it falls back to the STAR's first point.
                    if (fixes.EndsWith(route.STAR.Path.FirstPoint().Identifier))
                    {
                        fltSidStarRouteData.ArrivalPointIdentifier = route.STAR.Path.FirstPoint().Identifier;
                    }
                    else
                    {
                        // Takes the text after the last space. For example, "AAA B1 CCC" gives
                        // "CCC".
                        var lastAtcRouteWaypoint = fixes.Contains(" ")
                            ? fixes.Substring(fixes.LastIndexOf(" ", StringComparison.Ordinal)).Trim()
                            : fixes;

                        if (route.STAR.Path != null && !string.IsNullOrEmpty(lastAtcRouteWaypoint) && route.STAR.Path.Points.Any(p => p.Identifier == lastAtcRouteWaypoint))
                        {
                            fltSidStarRouteData.ArrivalPointIdentifier = lastAtcRouteWaypoint;
                        }
                        else
                        {
                            fltSidStarRouteData.ArrivalPointIdentifier = route.STAR.Path.FirstPoint().Identifier;
                        }
                    }

                    // Arrival info reads point.STAR.runway, the reverse order of the departure
                    // info.
                    fltSidStarRouteData.ArrivalInfo = $"{fltSidStarRouteData.ArrivalPointIdentifier}.{strstar}.{route.STAR.RunwayIdentifier}";

                    var dis = route.STAR.Distance;

                    if (route.STAR.Path != null)
                    {
                        // Points before the arrival point are skipped. From the arrival point on,
                        // every point is copied, and the distance becomes the STAR's distance at
                        // the arrival point.
                        var isArrivalPointSet = false;
                        ESIDSTARPoint lastPoint = null;
                        foreach (ESIDSTARPoint esidstarPoint in route.STAR.Path.Points)
                        {
                            if (esidstarPoint.Identifier == fltSidStarRouteData.ArrivalPointIdentifier)
                            {
                                isArrivalPointSet = true;
                                dis = route.STAR.GetIntermediateDistance(esidstarPoint);
                            }

                            if (isArrivalPointSet)
                            {
                                var fltPoint = new FLTPoint
                                {
                                    FIR = esidstarPoint.FIR,
                                    Latitude = esidstarPoint.Position.Latitude.ToString(CultureInfo.InvariantCulture),
                                    Longitude = esidstarPoint.Position.Longitude.ToString(CultureInfo.InvariantCulture),
                                    Identifier = esidstarPoint.Identifier.Length > 5 ? esidstarPoint.Identifier.Substring(0, 5) : esidstarPoint.Identifier,
                                    AltitudeType = esidstarPoint.AltitudeType,
                                    Altitude = esidstarPoint.Altitude,
                                    Altitude2 = esidstarPoint.Altitude2,
                                    ProcedureIdentifier = strstar
                                };

                                fltSidStarRouteData.STARPoints.Add(fltPoint);

                                // Adds each leg between copied points, but not the leg that ends
                                // at the arrival point itself. For example, with path P1 P2 P3 P4
                                // and arrival point P2, the sum is d(P2,P3) + d(P3,P4).
                                if (lastPoint != null && esidstarPoint.Identifier != fltSidStarRouteData.ArrivalPointIdentifier)
                                {
                                    procedureDistance += CalculateDistance(lastPoint.Position, esidstarPoint.Position);
                                }
                            }

                            // Updated on every pass, so after the loop it holds the STAR's final
                            // point.
                            lastPoint = esidstarPoint;
                        }
                        // Without an approach, the leg from the final STAR point to the
                        // destination airport completes the STAR distance.
                        if (route.Approach == null)
                        {
                            dis = dis + ASLength.Create(new NauticalMile(), CalculateDistance(lastPoint.Position, route.DestinationAirport.Airport.Position));
                        }
                    }

                    // When an approach exists, this value is replaced further down by the combined
                    // STAR and approach total.
                    fltSidStarRouteData.STARDistance = dis.In(new NauticalMile(), -1);
                }

                if (route.Approach != null)
                {
                    var appr = route.Approach.Identifier;
                    // The approach identifier is cut to 7 characters, while the full identifier
                    // goes into ArrivalInfo and the point records.
                    if (!string.IsNullOrEmpty(appr))
                        fltSidStarRouteData.ApproachIdentifier = ((appr.Length > 7) ? appr.Substring(0, 7) : appr);

                    ASLength distanceToThisArrivalFix;
                    // With no STAR, the approach provides the arrival point, arrival info and
                    // destination runway, using the same rules as the STAR block.
                    if (route.STAR == null)
                    {
                        var fixes = route.ATCRouteWithoutSTAR.Trim();
                        if (fixes.EndsWith(route.Approach.Path.FirstPoint().Identifier))
                        {
                            fltSidStarRouteData.ArrivalPointIdentifier = route.Approach.Path.FirstPoint().Identifier;
                        }
                        else
                        {
                            var lastAtcRouteWaypoint = fixes.Contains(" ") ? fixes.Substring(fixes.LastIndexOf(" ", StringComparison.Ordinal)).Trim() : fixes;
                            if (route.Approach.Path != null && !string.IsNullOrEmpty(lastAtcRouteWaypoint) && route.Approach.Path.Points.Any(p => p.Identifier == lastAtcRouteWaypoint))
                            {
                                fltSidStarRouteData.ArrivalPointIdentifier = lastAtcRouteWaypoint;
                            }
                            else
                            {
                                fltSidStarRouteData.ArrivalPointIdentifier = route.Approach.Path.FirstPoint().Identifier;
                            }
                        }

                        fltSidStarRouteData.ArrivalInfo = $"{fltSidStarRouteData.ArrivalPointIdentifier}.{appr}.{route.Approach.RunwayIdentifier}";
                        fltSidStarRouteData.DestinationRunway = route.Approach.RunwayIdentifier;
                    }

                    // Unlike the STAR distance, the approach distance is kept whole; it is not cut
                    // at the arrival point.
                    distanceToThisArrivalFix = route.Approach.Distance;
                    if (route.Approach.Path != null)
                    {
                        fltSidStarRouteData.ApproachPathIdentifier = route.Approach.Path.Identifier;
                        // Every approach point is copied, with no cut at the arrival point.
                        foreach (ESIDSTARPoint esidstarPoint in route.Approach.Path.Points)
                        {
                            var fltPoint = new FLTPoint
                            {
                                FIR = esidstarPoint.FIR,
                                Latitude = esidstarPoint.Position.Latitude.ToString(CultureInfo.InvariantCulture),
                                Longitude = esidstarPoint.Position.Longitude.ToString(CultureInfo.InvariantCulture),
                                Identifier = esidstarPoint.Identifier.Length > 5 ? esidstarPoint.Identifier.Substring(0, 5) : esidstarPoint.Identifier,
                                AltitudeType = esidstarPoint.AltitudeType,
                                Altitude = esidstarPoint.Altitude,
                                Altitude2 = esidstarPoint.Altitude2,
                                ProcedureIdentifier = appr
                            };

                            fltSidStarRouteData.ApproachPoints.Add(fltPoint);
                        }

                        var apprPointIdentifier = string.Empty;
                        
                        // Works on a copy, so ApproachPoints itself stays whole. The approach
                        // points are appended to STARPoints to form one arrival sequence. The
                        // first approach point is dropped when it repeats the last STAR point: for
                        // STAR ending X and approach X Y Z, only Y Z are appended.
                        var approachFlpPoints = new List<FLTPoint>(fltSidStarRouteData.ApproachPoints);
                        if (approachFlpPoints.Any())
                        {
                            if (fltSidStarRouteData.STARPoints == null)
                                fltSidStarRouteData.STARPoints = new List<FLTPoint>();

                            apprPointIdentifier = approachFlpPoints.First().Identifier;
                            if (fltSidStarRouteData.STARPoints.Any() && fltSidStarRouteData.STARPoints.Last().Identifier == apprPointIdentifier)
                                approachFlpPoints.RemoveAt(0);

                            fltSidStarRouteData.STARPoints.AddRange(approachFlpPoints);
                        }
                    }

                    fltSidStarRouteData.ApproachDistance = distanceToThisArrivalFix.In(new NauticalMile(), -1);
                    //The distance from the end of the STAR to the start of the Approach
                    if (route.STAR != null && route.STAR.Path != null && route.STAR.Path.Points.Any() && route.Approach != null && route.Approach.Path != null && route.Approach.Path.Points.Any())
                    {
                        // A gap is added only when the STAR does not end where the approach
                        // starts.
                        if ((route.STAR.Path.LastPoint().Identifier != route.Approach.Path.FirstPoint().Identifier))
                        {
                            procedureDistance += CalculateDistance(route.STAR.Path.LastPoint().Position, route.Approach.Path.FirstPoint().Position);
                        }
                    }
                    // Combines the STAR legs from the arrival point, the STAR-to-approach gap and
                    // the whole approach distance. For example, 12 + 8 NM of STAR legs, a 3 NM gap
                    // and a 15 NM approach give 38. Without a STAR this equals the approach
                    // distance.
                    fltSidStarRouteData.STARDistance = procedureDistance + distanceToThisArrivalFix.In(new NauticalMile(), -1);
                }
            }
            catch (Exception exception)
            {
                // Logged at debug level before the original exception is rethrown.
                ASLogManager.Instance.GetLogger(GetType())
                    .Debug("Error occurred getting FLT SID STAR Route Data", exception);
                throw;
            }

            return fltSidStarRouteData;
        }

        /// <summary>
        /// Identifier and source are copied even when empty. All other SID fields are written only
        /// when a SID identifier exists, so without one the file keeps whatever values it already
        /// had.
        /// </summary>
        private void UpdateFLTFileSID(FLTFile fltFile, FLTSIDSTARRouteData fltSidStarRouteData)
        {
            if (fltSidStarRouteData == null)
                return;

            fltFile.SIDId = fltSidStarRouteData.SIDIdentifier;
            fltFile.SIDSource = fltSidStarRouteData.SidSource;

            if (string.IsNullOrEmpty(fltFile.SIDId))
                return;

            fltFile.DeparturePoint = fltSidStarRouteData.DeparturePointIdentifier;
            fltFile.DepartureInfo = fltSidStarRouteData.DepartureInfo;
            fltFile.DepartureProcedureType = fltSidStarRouteData.DepartureProcedureType.ToString();
            fltFile.SIDPoints = fltSidStarRouteData.SIDPoints;
            // Distances are written with the invariant culture so the decimal separator does not
            // depend on the machine's locale.
            fltFile.SIDDistance = fltSidStarRouteData.SIDDistance.ToString(CultureInfo.InvariantCulture);
            fltFile.DepartureRunway = fltSidStarRouteData.DepartureRunway;
        }

        /// <summary>
        /// Follows the same pattern as the SID update. STARPoints and STARDistance here already
        /// include the approach points and distance when an approach was merged in.
        /// </summary>
        private void UpdateFLTFileSTAR(FLTFile fltFile, FLTSIDSTARRouteData fltSidStarRouteData)
        {
            if (fltSidStarRouteData == null)
                return;

            fltFile.STARId = fltSidStarRouteData.STARIdentifier;
            fltFile.STARSource = fltSidStarRouteData.StarSource;

            if (string.IsNullOrEmpty(fltFile.STARId))
                return;

            fltFile.ArrivalPoint = fltSidStarRouteData.ArrivalPointIdentifier;
            fltFile.ArrivalInfo = fltSidStarRouteData.ArrivalInfo;
            fltFile.STARPoints = fltSidStarRouteData.STARPoints;
            fltFile.STARDistance = fltSidStarRouteData.STARDistance.ToString(CultureInfo.InvariantCulture);
            fltFile.DestinationRunway = fltSidStarRouteData.DestinationRunway;
        }

        /// <summary>
        /// Only when no STAR identifier exists does the approach supply the arrival fields. In that
        /// case STARDistance is taken from ApproachDistance, and STARPoints holds the approach
        /// points appended earlier. The approach path, points and distance are always written when
        /// an approach identifier exists.
        /// </summary>
        private void UpdateFLTFileApproach(FLTFile fltFile, FLTSIDSTARRouteData fltSidStarRouteData)
        {
            if (fltSidStarRouteData == null)
                return;

            fltFile.ApproachId = fltSidStarRouteData.ApproachIdentifier;

            if (string.IsNullOrEmpty(fltFile.ApproachId))
                return;

            if (string.IsNullOrEmpty(fltSidStarRouteData.STARIdentifier))
            {
                fltFile.ArrivalPoint = fltSidStarRouteData.ArrivalPointIdentifier;
                fltFile.ArrivalInfo = fltSidStarRouteData.ArrivalInfo;
                fltFile.STARDistance = fltSidStarRouteData.ApproachDistance.ToString(CultureInfo.InvariantCulture);
                fltFile.DestinationRunway = fltSidStarRouteData.DestinationRunway;
                fltFile.STARPoints = fltSidStarRouteData.STARPoints;
            }

            fltFile.ApproachPathIdentifier = fltSidStarRouteData.ApproachPathIdentifier;
            fltFile.ApproachPoints = fltSidStarRouteData.ApproachPoints;
            fltFile.ApproachDistance = fltSidStarRouteData.ApproachDistance.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Collects the codes of addresses with ShouldFileTo false, separated by single spaces, for
        /// example "AAAA BBBB". It returns an empty string when the collection is not an
        /// AFTNAddressesCollection or nothing is deselected.
        /// </summary>
        private string GetDeselectedAFTNAddresses(IAFTNAddressesCollection userSpecifiedAftnAdresses)
        {
            var deselectedAftnAddresses = new StringBuilder();
            var addresses = userSpecifiedAftnAdresses as AFTNAddressesCollection;
            if (addresses == null)
            {
                return string.Empty;
            }
            foreach (EAFTNAddress eftnAddress in addresses.OfType<EAFTNAddress>())
            {
                if (eftnAddress.ShouldFileTo == false)
                {
                    if (deselectedAftnAddresses.Length == 0)
                    {
                        deselectedAftnAddresses.Append(eftnAddress.Code);
                    }
                    else
                    {
                        deselectedAftnAddresses.AppendFormat(" {0}", eftnAddress.Code);
                    }
                }
            }
            return deselectedAftnAddresses.ToString();
        }

        /// <summary>
        /// Reads aptdata.csv from the account's shared common data directory and returns its
        /// non-empty lines. A null user or a missing file gives an empty list.
        /// </summary>
        private List<string> LoadAptDataFromCSV(IUser user)
        {
            var aptDatas = new List<string>();

            try
            {
                if (user != null)
                {
                    var path = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.Common, user.CurrentAccount);
                    // The directory name and file name are joined with a backslash.
                    var filename = new ASFileName(string.Format("{0}\\{1}", path.Name,"aptdata.csv"));

                    if (filename.Exists)
                    {
                        using (var fileStream = new FileStream(filename.ToString(), FileMode.Open, FileAccess.Read))
                        {
                            try
                            {
                                var streamReader = new StreamReader(fileStream);
                                // This first line read is never added, because the loop reads the
                                // next line before each add. The null that ends the file is
                                // filtered out by the empty check.
                                var line = streamReader.ReadLine();
                                while (line != null)
                                {
                                    line = streamReader.ReadLine();
                                    if (!String.IsNullOrEmpty(line))
                                    {
                                        aptDatas.Add(line);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // The exception is rethrown with only its message, and the outer
                                // handler logs it. Lines read before the failure remain in the
                                // returned list.
                                throw new Exception(exception.Message);
                            }
                            finally
                            {
                                fileStream.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as warnings rather than thrown, so callers always get a list.
                ASLogManager.Instance.GetLogger(GetType()).Warning(@"AptData.csv - Error reading data - " + ex.Message, ex);
            }
            return aptDatas;
        }

        /// <summary>
        /// A flight counts as a valid PDP flight only when it is a PDP planning flight and every
        /// required item is present. The items are the enroute alternate, a PDP point with an
        /// identifier and position, and a PDP route carrying both fuel and time packages. Any
        /// pending recalculation also makes it invalid.
        /// </summary>
        private bool IsValidPDPFlight(EFlightSpecification flightSpec)
        {
            if (!flightSpec.IsPDPPlanningFlight)
            {
                return false;
            }

            if (flightSpec.PDPEnrouteAlternateAirport == null)
            {
                return false;
            }

            if (flightSpec.PDPPoint == null || string.IsNullOrEmpty(flightSpec.PDPPoint.Identifier))
            {
                return false;
            }

            if (flightSpec.PDPPoint.Position == null)
            {
                return false;
            }

            if (flightSpec.PDPRoute == null || flightSpec.PDPRoute.PDPFuelPackage == null || flightSpec.PDPRoute.PDPTimePackage == null)
            {
                return false;
            }

            if (flightSpec.NeedPDPPlanningReCalc)
            {
                return false; 
            }

            return true;
        }

        /// <summary>
        /// Resolves the ATC route only when it has not been resolved yet. An empty list is returned
        /// for a null route or when resolution still leaves nothing. Otherwise the resolved route
        /// goes to GetFLTRoute together with the PDP planning flag.
        /// </summary>
        private IEnumerable<FLTRoutePoint> GetWaypointListFromATCRoute(EFlightRoute flightRoute, DateTime dateTime, IUser user, bool isDPPlanningRoute = false)
        {
            var waypointList = new List<FLTRoutePoint>();

            if (flightRoute == null)
            {
                return waypointList;
            }

            if (flightRoute.ResolvedAtcRoute == null)
            {
                UpdateResolvedATCRoute(flightRoute, dateTime, user);
            }

            var resolvedATCRoute = flightRoute.ResolvedAtcRoute;

            if (resolvedATCRoute == null)
            {
                return waypointList;
            }
            return GetFLTRoute(resolvedATCRoute.Route, flightRoute, dateTime, isDPPlanningRoute);
        }

        /// <summary>
        /// Unlike the main-route method, this always re-resolves the PDP route before building the
        /// list. The main-route method then skips resolving again unless the result is still null,
        /// and the PDP planning flag stays at its default false.
        /// </summary>
        private IEnumerable<FLTRoutePoint> GetWaypointListFromPDPATCRoute(EPDPRoute pdpRoute, DateTime departureTime, IUser user)
        {
            var waypointList = new List<FLTRoutePoint>();

            if (pdpRoute == null)
                return waypointList;

            UpdateResolvedATCRoute(pdpRoute, departureTime, user);

            return GetWaypointListFromATCRoute(pdpRoute, departureTime, user);
        }
    }
}
