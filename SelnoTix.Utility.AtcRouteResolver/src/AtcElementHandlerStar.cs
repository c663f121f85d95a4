using System.Collections.Generic;
using System.Linq;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Resolves the last route item into a STAR connected from the preceding point.
    /// </summary>
    internal class AtcElementHandlerStar : AtcElementHandlerBase, IAtcElementHandlerStar
    {
        private readonly INavLookupService navLookupService;

        public AtcElementHandlerStar(INavLookupService navLookupService)
        {
            this.navLookupService = navLookupService;
        }


        public ElementHandlingResult Handle(AtcElement current, RoutePoint destination, SidStarInfo sidStar, Graph<RoutePoint> graph)
        {
            var result = new ElementHandlingResult();
            if (current == null)
            {
                return AdjustResult(result, HandlingStatus.Failed,
                    new AtcTokenError("<UNK>", "Current element in the ATC plan is not expected to be unassigned."));
            }

            // A STAR identifier has to be last in route
            var previous = current.Previous;
            var next = current.Next;

            if (navLookupService.IsSTAR(current.Ident, destination?.Identifier))
            {
                bool isWaypoint = navLookupService.IsWaypoint(current.Ident);
                if (isWaypoint)
                {
                    // A STAR name that is also a waypoint, at the end of the route but not after a
                    // point, is kept as a plain point.
                    if (next == null &&
                        !(previous != null && previous.Type == AtcElementType.Point)
                        )
                    {
                        // Do not treat this element as a STAR. Treat it as a point.
                        // ATC router will treat this as a DCT and will eventually log a warning 
                        // for the invalid ATC plan.
                        return result;
                    }
                }
                
                // The check for a missing previous element comes first, because the later branches
                // and the lookup dereference previous.Ident.
                if (previous == null && !isWaypoint)
                {
                    return AdjustResult(result, HandlingStatus.Failed,
                        new AtcTokenError(current.Ident, "STAR identifier must be last in an ATC route and following a point."));
                }
                else if (next != null)
                {
                    // A STAR ident that is not last is not claimed here, and no error is raised.
                    return result; // Leave it to ATC route parser for proper handling.
                }
                else if (previous != null && previous.Type != AtcElementType.Point && previous.Type != AtcElementType.Rule
                                          && previous.Type != AtcElementType.Stay)
                {
                    return AdjustResult(result, HandlingStatus.Failed,
                        new AtcTokenError(current.Ident, "A STAR identifier must follow a point, " +
                                                         previous.Ident + " is not recognized as a point."));
                }

                // Reaching here means next is null and previous is non-null: a waypoint with no
                // previous and no next returned above. The destination runway from sidStar narrows
                // the candidate STARs.
                IEnumerable<IPath> starPaths = navLookupService.GetStar(current.Ident, previous.Ident, destination?.Identifier, sidStar.DestRW);
                if (starPaths == null || !starPaths.Any())
                {
                    // For waypoint idents a failed lookup is silently left to the route parser and
                    // the item stays untyped.
                    if (isWaypoint)
                    {
                        // Suppress this error hoping that ATC route parser 
                        // will handle this in a proper way.
                        return result;
                    }

                    // Report error but treat the element as a point and hence this will be treated
                    // as a DCT by the ATC router.
                    result = AdjustResult(result, HandlingStatus.PartiallySuccessful,
                        new AtcTokenError(current.Ident, "Error resolving STAR " + current.Ident +
                                                         " connecting from " + previous.Ident + ". Treating the STAR as a DCT."));
                    current.Type = AtcElementType.STAR;
                    result.OffsetToNextElement = result.OffsetToNextElement + 1;
                    return result;
                }

                // A null path (strategy None) skips adding points but still marks the STAR as
                // fully resolved.
                IPath chosenPath = GetPathForBestProcedure(starPaths, sidStar);
                if (chosenPath != null)
                {
                    bool connPointFound = AddStarPoints(current, previous, chosenPath, graph);
                    if (!connPointFound)
                    {
                        // Could not find the connection point in the STAR.
                        // Make it fall back to a DCT point type.
                        result = AdjustResult(result, HandlingStatus.PartiallySuccessful,
                            new AtcTokenError(current.Ident, "Error finding the connection from " + previous.Ident +
                                                             " for STAR " + current.Ident + ". Treating the STAR as a DCT."));
                        current.Type = AtcElementType.STAR;
                        result.OffsetToNextElement = result.OffsetToNextElement + 1;
                        return result;
                    }
                }

                current.Type = AtcElementType.STAR;

                result.OffsetToNextElement = result.OffsetToNextElement + 1;
                result.Status = HandlingStatus.FullySuccessful;
            }
            else if (current.Ident?.Length <= 7 &&
                     ((current.Ident != "DCT" &&
                       (!AtcElementHandlerPoint.IsMatchForPointIdentifier(current.Ident) ||
                        !navLookupService.IsWaypoint(current.Ident)))
                      || (current.Ident == "DCT" && next == null))
                     && !navLookupService.IsAirway(current.Ident)
                     && !AtcElementHandlerFlightRule.IsFlightRule(current.Ident)
                     && !AtcElementHandlerStay.IsStay(current.Ident)
            )
            {
                if (next == null && previous?.Type == AtcElementType.Point)
                {
                    // The last element cannot be resolved as a STAR, treat it as a point. In the ATC route parser, 
                    // the STAR element will be assumed as a DCT. A warning will thus be reported.
                    if (current.Ident != "DCT") // Don't report the invalid STAR element if it is a DCT.
                        result = AdjustResult(result, HandlingStatus.PartiallySuccessful,
                            new AtcTokenError(current.Ident, "Error resolving last element " + current.Ident +
                                                             " as a STAR. Treating it as a [DCT] STAR."));
                    else result.Status = HandlingStatus.FullySuccessful;
                    current.Type = AtcElementType.STAR;
                    result.OffsetToNextElement = result.OffsetToNextElement + 1;
                    return result;
                }
            }

            return result;
        }


        /// <summary>
        /// Same Shortest/Longest selection as for SIDs, with a guard for a null or empty set.
        /// </summary>
        private static IPath GetPathForBestProcedure(IEnumerable<IPath> starPaths, SidStarInfo sidStar)
        {
            if (sidStar.StarStrategy != SidStarStrategyType.None)
            {
                if (starPaths != null && starPaths.Any())
                {
                    IPath chosebPath = starPaths.First();
                    double minArrDistanceLasIteration = chosebPath.Length;

                    // Iterate through paths to pick the shortest or the longest path depending on the strategy
                    foreach (IPath path in starPaths)
                    {
                        if (sidStar.StarStrategy == SidStarStrategyType.Shortest)
                        {
                            if (path.Length < minArrDistanceLasIteration)
                            {
                                minArrDistanceLasIteration = path.Length;
                                chosebPath = path;
                            }
                        }
                        else
                        {
                            if (path.Length > minArrDistanceLasIteration)
                            {
                                minArrDistanceLasIteration = path.Length;
                                chosebPath = path;
                            }
                        }
                    }

                    return chosebPath;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds only the path points after the connection point. The connection point is already in
        /// the graph as the preceding point, so adding it again would duplicate it. That existing
        /// last point is retagged as a STAR point instead.
        /// </summary>
        private bool AddStarPoints(AtcElement starElement, AtcElement connPointElement, IPath chosenPath, Graph<RoutePoint> graph)
        {
            bool connPointReached = false;

            for (int i = 0; i < chosenPath.Points.Count; i++)
            {
                var p = chosenPath.Points[i];
                if (!connPointReached)
                {
                    if (p.Identifier == connPointElement.Ident)
                    {
                        connPointReached = true;

                        // The retagging happens at the moment of the match, before any STAR points
                        // are appended, so it targets the connection point itself.
                        var lastPoint = AtcElementHandlerUtils.GetLastPoint(graph);
                        if (lastPoint != null)
                        {
                            lastPoint.Source = PointSource.STARPoint;
                        }
                    }
                }
                else
                {
                    RoutePoint ppi = new RoutePoint(
                        p,
                        PointSource.STARPoint,
                        starElement.Source,
                        string.Empty, // STAR must not have any airway info. Starts at the connection point.
                        string.Empty,
                        starElement.Ident
                    );
                    graph.AddNextStep(ppi);
                }
            }

            return connPointReached;
        }
    }
}
