using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Resolves the first route item into a SID, or decides to leave it for other handlers. Only an
    /// initial speed/level item may precede it.
    /// </summary>
    internal class AtcElementHandlerSid : AtcElementHandlerBase, IAtcElementHandlerSid
    {
        private readonly INavLookupService navLookupService;

        public AtcElementHandlerSid(INavLookupService navLookupService)
        {
            this.navLookupService = navLookupService;
        }

        public ElementHandlingResult Handle(AtcElement current, RoutePoint departure, SidStarInfo sidStar, Graph<RoutePoint> graph)
        {
            var result = new ElementHandlingResult();
            if (current == null)
            {
                return AdjustResult(result, HandlingStatus.Failed,
                    new AtcTokenError("<UNK>", "Current element in the ATC plan is not expected to be unassigned."));
            }

            // A SID identifier has to be first in route
            var previous = current.Previous;
            var next = current.Next;

            // The departure identifier is passed through with ?. so a missing departure reaches
            // the lookup as null rather than throwing here.
            if (navLookupService.IsSID(current.Ident, departure?.Identifier))
            {
                if (previous != null && previous.Type != AtcElementType.InitialSpeedAltitude)
                {
                    return AdjustResult(result, HandlingStatus.Failed,
                        new AtcTokenError(current.Ident, "SID identifier must be first in an ATC route and followed by a point."));
                }
                else if (next == null)
                {
                    // A lone identifier that is both a SID name and a waypoint is left untouched,
                    // so the router treats it as a direct point.
                    if (navLookupService.IsWaypoint(current.Ident))
                    {
                        // Do not treat this element as a SID. Treat it as a point.
                        // No connection point, hence we can safely bail out.
                        // ATC router will treat this as a DCT.
                        return result;
                    }

                    return AdjustResult(result, HandlingStatus.Failed,
                        new AtcTokenError(current.Ident, "No SID exit point specified."));
                }
                else if (navLookupService.IsWaypoint(current.Ident))
                {
                    // When the ident is also a waypoint and the next item is a waypoint, only an
                    // airway as the next item makes it return early. Any other waypoint falls
                    // through and is resolved as a SID.
                    if (navLookupService.IsWaypoint(next.Ident))
                    {
                        if (navLookupService.IsAirway(next.Ident))
                        {
                            // We are good. Let something else handle the airway.
                            return result;
                        }
                    }
                    else
                    {
                        // Do not treat this element as a SID. Treat it as a point.
                        // ATC router will treat this as a DCT and will eventually log a warning 
                        // for the invalid ATC plan.
                        return result;
                    }
                }
                else if (!navLookupService.IsWaypoint(next.Ident))
                {
                    return AdjustResult(result, HandlingStatus.Failed,
                        new AtcTokenError(current.Ident, "A SID identifier must be followed by a point, " +
                                                         next.Ident + " is not recognized as a point."));
                }

                // The empty string is passed as the runway for departures, unlike the STAR lookup,
                // which passes the destination runway.
                IEnumerable<IPath> sidPaths = navLookupService.GetSid(current.Ident, next.Ident, departure?.Identifier, "");
                if (sidPaths == null || !sidPaths.Any())
                {
                    // Report error but treat the element as a point and hence this will be treated
                    // as a DCT by the ATC router.
                    result = AdjustResult(result, HandlingStatus.PartiallySuccessful,
                        new AtcTokenError(current.Ident, "Error resolving SID " + current.Ident +
                                                         " connecting to " + next.Ident + ". Treating the SID as a DCT."));
                    // On fallback only the SID item is consumed. The next item stays in the list
                    // to be read as an ordinary point.
                    result.OffsetToNextElement = result.OffsetToNextElement + 1;
                    current.Type = AtcElementType.SID;
                    return result;
                }

                // A null path means the strategy is None. The SID is then accepted without adding
                // any points to the graph.
                IPath chosenPath = GetPathForBestProcedure(sidPaths, sidStar);
                if (chosenPath != null)
                {
                    bool connPointFound = AddSidPoints(current, next, chosenPath, graph);
                    if (!connPointFound)
                    {
                        // Could not find the connection point in the SID.
                        // Make it fall back to a DCT point type.
                        result = AdjustResult(result, HandlingStatus.PartiallySuccessful,
                            new AtcTokenError(current.Ident, "Error finding the connection to " + next.Ident +
                                                             " for SID " + current.Ident + ". Treating the SID as a DCT."));
                        result.OffsetToNextElement = result.OffsetToNextElement + 1;
                        current.Type = AtcElementType.SID;
                        return result;
                    }

                    // Types are set only after the points were added, so a failed connection
                    // leaves the next item untyped.
                    current.Type = AtcElementType.SID;

                    // The connection point must also be modified.
                    next.Type = AtcElementType.Point;

                    // Skip both current and next elements.
                    result.OffsetToNextElement = result.OffsetToNextElement + 2;
                }
                else
                {
                    // No point. All fine. Continue.
                    current.Type = AtcElementType.SID;
                    result.OffsetToNextElement = result.OffsetToNextElement + 1;
                }

                result.Status = HandlingStatus.FullySuccessful;
            }
            else if (current.Ident?.Length <= 7 &&
                     ((current.Ident != "DCT" &&
                      (!AtcElementHandlerPoint.IsMatchForPointIdentifier(current.Ident) ||
                       !navLookupService.IsWaypoint(current.Ident))) ||
                      (current.Ident == "DCT" && (previous == null || previous.Type == AtcElementType.InitialSpeedAltitude))) &&
                     !navLookupService.IsAirway(current.Ident) && !AtcElementHandlerFlightRule.IsFlightRule(current.Ident)
                     && !AtcElementHandlerStay.IsStay(current.Ident))
            {
                // Fallback applies only at the start of the route and only when a plain point
                // follows. Otherwise the result keeps its default status and offset.
                if ((previous == null || previous.Type == AtcElementType.InitialSpeedAltitude) &&
                    (next != null && next.Ident != "DCT") &&
                    AtcElementHandlerPoint.IsMatchForPointIdentifier(next.Ident))
                {
                    // The first element cannot be resolved as a SID, treat it as a point. In the ATC route parser, 
                    // the SID element will be assumed as a DCT. A warning will thus be reported.
                    if (current.Ident != "DCT") // Don't report the invalid SID element if it is a DCT.
                    {
                        result = AdjustResult(result, HandlingStatus.PartiallySuccessful,
                            new AtcTokenError(current.Ident, "Error resolving first element " + current.Ident +
                                                             " as a SID. Treating it as a [DCT] SID."));
                    }
                    else
                    {
                        result.Status = HandlingStatus.FullySuccessful;
                    }

                    current.Type = AtcElementType.SID;
                    result.OffsetToNextElement = result.OffsetToNextElement + 1;
                }
            }

            return result;
        }

        /// <summary>
        /// Picks among candidate procedures by Length: Shortest keeps the first strict minimum, any
        /// other non-None strategy keeps the first strict maximum. For lengths 12, 9, 9, Shortest
        /// returns the first 9. Callers guarantee sidPaths is non-empty, because First() throws on
        /// empty.
        /// </summary>
        private IPath GetPathForBestProcedure(IEnumerable<IPath> sidPaths, SidStarInfo sidStar)
        {
            if (sidStar.SidStrategey != SidStarStrategyType.None)
            {
                IPath chosebPath = sidPaths.First();
                double minDepDistanceLasIteration = chosebPath.Length;

                // Iterate through paths to pick the shortest or the longest path depending on the strategy
                foreach (IPath path in sidPaths)
                {
                    if (sidStar.SidStrategey == SidStarStrategyType.Shortest)
                    {
                        if (path.Length < minDepDistanceLasIteration)
                        {
                            minDepDistanceLasIteration = path.Length;
                            chosebPath = path;
                        }
                    }
                    else
                    {
                        if (path.Length > minDepDistanceLasIteration)
                        {
                            minDepDistanceLasIteration = path.Length;
                            chosebPath = path;
                        }
                    }
                }

                return chosebPath;
            }
            else
            {
                return null;
            }
        }

        private void AddConnection(string connection, Graph<RoutePoint> graph)
        {
            foreach (var child in graph.BuildExtendList())
            {
                child.Value.Connection = connection;
            }
        }

        /// <summary>
        /// Adds the SID points from the start of the path up to and including the connection point.
        /// Nothing is added unless the connection point is present, so the graph is never left with
        /// a partial SID.
        /// </summary>
        private bool AddSidPoints(AtcElement sidElement, AtcElement connPointElement, IPath chosenPath, Graph<RoutePoint> graph)
        {
            bool connPointReached = false;

            var tmpPointList = new List<RoutePoint>();
            for (int i = 0; i < chosenPath.Points.Count; i++)
            {
                var p = chosenPath.Points[i];
                RoutePoint ppi = new RoutePoint(p, PointSource.SIDPoint, sidElement.Source, string.Empty, string.Empty,
                    sidElement.Ident);
                tmpPointList.Add(ppi);
                if (p.Identifier == connPointElement.Ident)
                {
                    // The connection point takes the source text of its own item rather than the
                    // SID's, so speed/level changes written on it are kept.
                    ppi.ATCSource = connPointElement.Source;
                    connPointReached = true;
                    break; // Truncated.
                }
            }

            if (connPointReached)
            {
                foreach (var rp in tmpPointList)
                {
                    graph.AddNextStep(rp);
                }
            }

            return connPointReached;
        }
    }
}
