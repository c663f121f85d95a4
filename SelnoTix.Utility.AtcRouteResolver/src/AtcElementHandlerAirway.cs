/*
 * Resolves an airway token into the ordered points between the point before it and the point after
 * it, using airway data from the nav lookup service. Handle checks the neighbouring elements and
 * calls ResolveAirway to walk the airway's directed portions from the entry ident to the exit
 * ident. It then swaps the graph's last step for the resolved sequence, copying the entry point's
 * level, speed, rule and connection onto the first airway point. On success it marks the airway
 * and the following element as handled and moves the offset forward by two. The point handler also
 * calls ResolveAirway to decide whether an ident is used as an airway or a point.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Handler of the <c>airway identifier</c> element.
    /// </summary>
    internal class AtcElementHandlerAirway : AtcElementHandlerBase, IAtcElementHandlerAirway
    {
        private readonly INavLookupService navLookupService;

        public AtcElementHandlerAirway(INavLookupService navLookupService)
        {
            this.navLookupService = navLookupService;
        }

        /// <summary>
        /// A token that is not a known airway returns the fresh result unchanged, so other handlers
        /// can try it. Every failure goes through AdjustResult with one token error.
        /// </summary>
        public ElementHandlingResult Handle(AtcElement current, Graph<RoutePoint> graph)
        {
            var result = new ElementHandlingResult();

            if (current == null)
            {
                return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError("<UNK>",
                        "Current element in the ATC plan is not expected to be unassigned."));
            }
            else
            {
                if (navLookupService.IsAirway(current.Ident))
                {
                    var prevElement = current.Previous;
                    var nextElement = current.Next;

                    // Without a previous element, or with only the initial speed/altitude element
                    // before it, there is no entry point to join the airway from.
                    if (prevElement == null || prevElement.Type == AtcElementType.InitialSpeedAltitude)
                    {
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "An ATC route cannot start with an airway identifier."));
                    }
                    else if (nextElement == null)
                    {
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "An ATC route cannot end with an airway identifier."));
                    }
                    else if (prevElement.Type != AtcElementType.Point && prevElement.Type != AtcElementType.Rule)
                    {
                        // The entry must be a point, or a flight rule that itself follows a point;
                        // DCT, tracks or other airways before the token are rejected here.
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "An airway identifier " + current.Ident + " must follow a point or a flight rule, " +
                            prevElement.Ident + " is neither."));
                    }
                    else
                    {
                        var prevIdent = prevElement.Ident;
                        // After a flight rule, the entry point is the element before the rule: in
                        // "ABC IFR UL9 XYZ", UL9 is entered at ABC, not at IFR.
                        if (prevElement.Type == AtcElementType.Rule || prevElement.Type == AtcElementType.Stay)
                        {
                            if (prevElement.Previous != null)
                            {
                                prevIdent = prevElement.Previous.Ident;
                            }
                            else
                            {
                                // A rule with nothing before it leaves no entry point, which
                                // counts as the route starting with the airway.
                                return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                    current.Ident, "An ATC route cannot start with an airway identifier."));
                            }
                        }

                        var nextIdent = nextElement.Ident;
                        // An empty result covers three cases: an unknown airway, an airway with no
                        // portions, or no portion passing the entry before the exit.
                        var pts = ResolveAirway(current.Ident, prevIdent, nextIdent);
                        if (!pts.Any())
                        {
                            return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                current.Ident, current.Ident + " does not connect " + prevIdent + " and " + nextIdent +
                                " in the specified direction."));
                        }
                        else
                        {
                            // The resolved sequence begins with the entry point itself. So the
                            // last point is read first, to carry its attributes over, and then its
                            // step is removed so the entry does not appear twice.
                            var lastPt = AtcElementHandlerUtils.GetLastPoint(graph);
                            graph.RemoveLastStep();

                            AdjustFirstPoint(pts.First(), lastPt);
                            AdjustLastPoint( pts.Last() , nextElement);
                            // The whole ordered sequence goes in as one entry of the outer list,
                            // so the airway's points form a single step.
                            graph.AddNextStep(new List<List<RoutePoint>>() { pts.ToList() });

                            // A Source longer than the Ident means a speed/level suffix was
                            // attached to the token. The graph has already been changed by the
                            // time this check runs.
                            if (current.Source.Length > current.Ident.Length)
                            {
                                return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                    current.Ident, "Speed/level change is not allowed on the airway element: " + current.Source + "."));
                            }
                            else
                            {
                                current.Type = AtcElementType.Airway;
                                result.OffsetToNextElement++;

                                // Here we do something that we normally do not do.
                                // We have to indicate that the next element in the ATC plan (which is a point)
                                // has already been handled.
                                nextElement.Type = AtcElementType.Point;
                                // With the second increment the total offset is 2: one for the
                                // airway and one for the exit point, which already ends the
                                // resolved sequence.
                                result.OffsetToNextElement++;

                                result.Status = HandlingStatus.FullySuccessful;
                                return result;
                            }
                        }
                    }
                }
                else
                {
                    // Not an airway: the unchanged result lets the caller move on to another
                    // handler.
                    return result;
                }
            }
        }
        /// <summary>
        /// Gives the airway's entry point the attributes of the point that preceded the airway. The
        /// level, speed, rule and connection set before the airway therefore carry onto it.
        /// </summary>
        private void AdjustFirstPoint(RoutePoint firstPoint, RoutePoint prevPoint)
        {
            firstPoint.Altitude = prevPoint.Altitude;
            firstPoint.Speed = prevPoint.Speed;
            firstPoint.FlightRule = prevPoint.FlightRule;
            firstPoint.Connection = prevPoint.Connection;

            // First point may be a connector point belonging to an airway
            // in such case we keep the original cruise table and ATC source.
            if (!string.IsNullOrEmpty(prevPoint.CruiseTable))
                firstPoint.CruiseTable = prevPoint.CruiseTable;

            firstPoint.ATCSource = prevPoint.ATCSource;
        }

        /// <summary>
        /// The exit point takes the source text of the element that named it, so any suffix written
        /// there stays with the point.
        /// </summary>
        private void AdjustLastPoint(RoutePoint lastPoint, AtcElement next)
        {
            lastPoint.ATCSource = next.Source;
        }

        /// <summary>
        /// Scans each directed portion in order and returns the first one where the entry ident
        /// appears and the exit ident follows it. For example, with portion A B C D, entry B and
        /// exit D give B C D, with B and D as connector points and C as an airway point. Entry D
        /// and exit B on the same portion give nothing, so direction matters. When entry equals
        /// exit, that single point is returned.
        /// </summary>
        public IEnumerable<RoutePoint> ResolveAirway(string identifier, string entryPointIdentifier, string exitPointIdentifier)
        {
            var aw = navLookupService.GetAirway(identifier);
            if (aw != null)
            {
                // A null or empty portion list falls through to the empty result.
                if (aw.DirectedRoutePortions?.Any() == true)
                {
                    foreach (DirectedRoutePortion edge in aw.DirectedRoutePortions)
                    {
                        var pts = new List<RoutePoint>();
                        // The collected points and flags reset for each portion, so a partial
                        // match on one portion never leaks into the next.
                        bool hasStarted = false, hasFinished = false;

                        foreach (RoutePoint pt in edge.ConnectedPoints)
                        {
                            var source = PointSource.Airway;
                            if (!hasStarted && pt.Identifier == entryPointIdentifier)
                            {
                                hasStarted = true;
                                source = PointSource.AirwayConnectorPoint;
                            }

                            if (hasStarted)
                            {
                                if (pt.Identifier == exitPointIdentifier)
                                {
                                    hasFinished = true;
                                    source = PointSource.AirwayConnectorPoint;
                                }

                                pts.Add(GetAdjustedPoint(pt, source));
                            }

                            // Returns as soon as the exit is added, so points after the exit on
                            // the same portion are ignored.
                            if (hasStarted & hasFinished)
                            {
                                return pts;
                            }
                        }
                    }
                }
            }

            // Callers get an empty sequence rather than null and can call Any() directly.
            return Enumerable.Empty<RoutePoint>();
        }

        /// <summary>
        /// Returns a copy with altitude and speed cleared. Inner airway points take the point's
        /// Connection value as their ATCSource, while connector points keep their own ATCSource.
        /// </summary>
        private RoutePoint GetAdjustedPoint(RoutePoint point, PointSource source)
        {
            return new RoutePoint(point)
            {
                Source      = source,
                Altitude    = string.Empty,
                Speed       = string.Empty,
                ATCSource   = source == PointSource.Airway ? point.Connection : point.ATCSource
            };
        }
    }
}
