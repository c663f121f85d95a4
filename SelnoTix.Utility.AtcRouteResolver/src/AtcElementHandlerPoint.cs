/*
 * Turns point tokens into candidate route points and adds them to the graph as one new step. Four
 * text formats are tried: a plain ident, an ident with a heading and distance, a
 * latitude/longitude pair, and a user-defined ident with an asterisk. A plain ident that is a
 * flight rule name, or that is also an airway joining its neighbours, returns the result unchanged
 * so the rule or airway handler can take it. Several nav points with the same ident become
 * alternatives within the one step. IsMatchForPointIdentifier shares these patterns with the DCT
 * and NAT track handlers for shape-only checks.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Handler of the <c>point identifier</c> element.
    /// </summary>
    internal class AtcElementHandlerPoint : AtcElementHandlerBase, IAtcElementHandlerPoint
    {
        /// <summary>
        /// Two to five letters or digits. Flight rule names and "DCT" also fit this pattern.
        /// </summary>
        private static readonly Regex rexWaypointIdentifier = new Regex(@"^[0-9A-Z]{2,5}$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Ident plus six digits: "ABC090025" is waypoint ABC, heading 090 and distance 025. Its
        /// minimum length of 8 keeps it apart from the plain-ident pattern.
        /// </summary>
        private static readonly Regex rexHeadingDistFromWaypoint = new Regex(@"^[0-9A-Z]{2,5}[0-9]{6}$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Latitude digits with N/S, then longitude digits with E/W, for example "46N078W" or
        /// "4630N07800W". Length pairing is checked separately below.
        /// </summary>
        private static readonly Regex rexAbsPointPosition = new Regex(@"^[0-9]{2,6}[NS][0-9]{3,7}[EW]$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Extracts the latitude part from the start of a token that already matched the full
        /// position pattern.
        /// </summary>
        private static readonly Regex rexPositionNS = new Regex(@"^[0-9]{2,6}[NS]",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Extracts the longitude part from the end of the same token.
        /// </summary>
        private static readonly Regex rexPositionEW = new Regex(@"[0-9]{3,7}[EW]$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex rexUserDefinedWaypointIdentifier = new Regex(@"^\*[0-9A-Z]{2,5}$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);


        private readonly INavLookupService navLookupService;
        private readonly IAtcElementHandlerAirway airwayHandler;

        /// <summary>
        /// The airway handler is used only through ResolveAirway, to settle point/airway ident
        /// clashes.
        /// </summary>
        public AtcElementHandlerPoint(INavLookupService navLookupService, IAtcElementHandlerAirway airwayHandler)
        {
            this.navLookupService = navLookupService;
            this.airwayHandler = airwayHandler;
        }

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
                var prevElement = current.Previous;
                var nextElement = current.Next;


                // Checking waypoint identifier.
                if (rexWaypointIdentifier.IsMatch(current.Ident))
                {
                    // A well-formed ident unknown as a waypoint skips the other formats and
                    // reaches the final unchanged return.
                    if (navLookupService.IsWaypoint(current.Ident))
                    {
                        // "VFR", "IFR", "OAT" and "GAT" fit the ident pattern. They are left to
                        // the flight rule handler even when a waypoint has the same name.
                        if (AtcElementHandlerFlightRule.IsFlightRule(current.Ident))
                        {
                            return result;
                        }

                        // Check whether we have a clash between an airway and a point.
                        // This can happen when the ATC plan contains an airway identifier
                        // that is also identical with an identifier of an existing point.
                        // To decide which needs to be used, we need to check if the airway
                        // identifier can serve as a valid airway: in such case we will let
                        // the airway handler do its job; if the airway is not valid, then 
                        // we will take it as a point.

                        IEnumerable<RoutePoint> pts = null;
                        // The token is treated as a point only when failedToResolveAirway ends up
                        // true. When it stays false, the unchanged result hands the token to the
                        // airway handler.
                        if (navLookupService.IsAirway(current.Ident))
                        {
                            bool failedToResolveAirway = false;
                            // An airway needs a point on both sides, so a token at either end of
                            // the plan is a point.
                            if (prevElement == null || nextElement == null)
                            {
                                failedToResolveAirway = true;
                            }
                            else
                            {
                                // An airway ident is never joined to DCT, so a DCT neighbour means
                                // a point.
                                if (prevElement.Ident == "DCT" || nextElement.Ident == "DCT")
                                {
                                    failedToResolveAirway = true;
                                }
                                else
                                {
                                    var prevIdent = prevElement.Ident;
                                    // After a rule the entry is the element before the rule. If
                                    // there is none, the rule's own ident is tried as the entry
                                    // and the resolve returns nothing.
                                    if (prevElement.Type == AtcElementType.Rule || prevElement.Type == AtcElementType.Stay)
                                    {
                                        if (prevElement.Previous != null)
                                        {
                                            prevIdent = prevElement.Previous.Ident;
                                        }
                                    }
                                    var airwayPts = airwayHandler.ResolveAirway(current.Ident, prevIdent, nextElement.Ident);
                                    // If the airway does not connect the neighbours, the ident
                                    // counts as a point only if some found point is not a
                                    // terminal. When every match is a terminal, or none is found,
                                    // the result is returned unchanged.
                                    if (!airwayPts.Any())
                                    {
                                        // lookup the db for the point
                                        pts = navLookupService.GetNavPoint(current.Ident);
                                        if (pts != null)
                                        {
                                            // make sure there is at least one non-terminal point with this identifier
                                            foreach (var pt in pts)
                                            {
                                                if (pt.Type != PointType.Terminal)
                                                {
                                                    failedToResolveAirway = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (!failedToResolveAirway)
                            {
                                // the airway check passed, let the airway handler do its job
                                return result;
                            }
                        }

                        // Points already fetched during the clash check are reused, avoiding a
                        // second lookup.
                        if (pts == null)
                        {
                            pts = navLookupService.GetNavPoint(current.Ident);
                        }

                        if (pts == null || !pts.Any())
                        {
                            return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                current.Ident, "Waypoint " + current.Ident + " not found."));
                        }
                        else
                        {
                            var routePoints = new List<RoutePoint>();
                            foreach (var point in pts)
                            {
                                // Each candidate keeps the token's source text, has empty altitude
                                // and speed, and takes its connector ident from the neighbouring
                                // elements.
                                var connectorIdent = AtcElementHandlerUtils.GetConnectorIdent(current);
                                var pt     = new RoutePoint(point, PointSource.Waypoint, current.Source, string.Empty, string.Empty, connectorIdent);
                                routePoints.Add(pt);
                            }
                            // All candidates go in as one step, so the graph holds them as
                            // alternatives for this position.
                            graph.AddNextStep(routePoints);

                            current.Type = AtcElementType.Point;
                            result.OffsetToNextElement++;
                            result.Status = HandlingStatus.FullySuccessful;
                        }

                        return result;
                    }
                }
                else if (rexHeadingDistFromWaypoint.IsMatch(current.Ident))
                {
                    var elements = current.Ident;
                    // Drops the six trailing digits: "ABC090025" gives "ABC".
                    var wptIdent = elements.Substring(0, elements.Length - 6);

                    // If the base ident is unknown as a waypoint, the result is returned unchanged
                    // at the end.
                    if (navLookupService.IsWaypoint(wptIdent))
                    {
                        IEnumerable<RoutePoint> pts = navLookupService.GetNavPoint(wptIdent);
                        if (pts == null || !pts.Any())
                        {
                            return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                wptIdent, "Waypoint " + wptIdent + " (in " + current.Source + ") not found."));
                        }

                        // The regex guarantees digits, so parsing cannot fail: "090" gives 90 and
                        // "025" gives 25.
                        var heading  = int.Parse (current.Ident.Substring(current.Ident.Length - 6, 3));
                        var distance = int.Parse (current.Ident.Substring(current.Ident.Length - 3, 3));

                        var routePoints = new List<RoutePoint>();
                        foreach (var point in pts)
                        {
                            // Each candidate is renamed to the full token and connected by DCT,
                            // then moved by the heading and distance from its base waypoint.
                            var absPoint    = new RoutePoint(point, PointSource.WaypointEx, current.Source, string.Empty, string.Empty, "DCT");
                            absPoint.Identifier = current.Ident;

                            AtcElementHandlerUtils.ChangePositionWithHeadingAndDistance(absPoint, heading, distance);
                            routePoints.Add(absPoint);
                        }
                        graph.AddNextStep(routePoints);

                        current.Type = AtcElementType.Point;
                        result.OffsetToNextElement++;
                        result.Status = HandlingStatus.FullySuccessful;
                        return result;
                    }
                }
                else
                {
                    // <position><position> format (latitude first, then longitude).
                    if (rexAbsPointPosition.IsMatch(current.Ident))
                    {
                        // Both extractions succeed because the token matched the full position
                        // pattern.
                        var latitude  = rexPositionNS.Match(current.Ident).Value;
                        var longitude = rexPositionEW.Match(current.Ident).Value;

                        // Latitude formats (in a element) are XXN(S), XXXXN(S) or XXXXXXN(S),
                        // longitude formats are XXXE(W), XXXXXE(W) or XXXXXXXE(W) respectively.
                        if (latitude.Length % 2 == 1 && longitude.Length == latitude.Length + 1)
                        {
                            // "46N078W" passes (3 odd, 4 equals 3+1) and "4630N07800W" passes (5
                            // and 6). "46N07800W" fails, since 6 is not 3+1.
                            RoutePoint absPoint = AtcElementHandlerUtils.LatLongToPoint(latitude, longitude);
                            absPoint.Identifier = current.Ident;
                            absPoint.Source     = PointSource.Absolute;
                            absPoint.ATCSource  = current.Source;
                            absPoint.Connection = "DCT";

                            // A position yields exactly one point, added as a step on its own.
                            graph.AddNextStep(absPoint);

                            current.Type = AtcElementType.Point;
                            result.OffsetToNextElement++;
                            result.Status = HandlingStatus.FullySuccessful;
                        }
                        else
                        {
                            // The token matched the loose position pattern but paired latitude and
                            // longitude precisions wrongly.
                            result = AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                current.Ident, "Wrong waypoint format for " + current.Ident + "."));
                        }
                        return result;
                    }
                    else if (rexUserDefinedWaypointIdentifier.IsMatch(current.Ident))
                    {
                        // An asterisk ident unknown as a user-defined waypoint reaches the final
                        // unchanged return.
                        if (navLookupService.IsUserDefinedWaypoint(current.Ident))
                        {
                            IEnumerable<RoutePoint> pts = navLookupService.GetUserDefinedWaypoint(current.Ident);
                            if (pts == null || !pts.Any())
                            {
                                return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                    current.Ident, "User-defined waypoint " + current.Ident + " not found."));
                            }
                            else
                            {
                                var routePoints = new List<RoutePoint>();
                                foreach (var point in pts)
                                {
                                    // User-defined points are connected by DCT and keep the
                                    // token's source text.
                                    var pt = new RoutePoint(point, PointSource.Waypoint, current.Source, string.Empty, string.Empty, "DCT");
                                    routePoints.Add(pt);
                                }
                                graph.AddNextStep(routePoints);


                                current.Type = AtcElementType.Point;
                                result.OffsetToNextElement++;
                                result.Status = HandlingStatus.FullySuccessful;
                            }

                            return result;
                        }
                    }
                }
                // Tokens matching no format, and known formats whose lookup found nothing
                // suitable, return the result unchanged for other handlers.
                return result;
            }
        }

        /// <summary>
        /// A shape-only test with no lookup. "DCT" is excluded because it fits the plain-ident
        /// pattern, but flight rule names such as "IFR" still return true.
        /// </summary>
        public static bool IsMatchForPointIdentifier(string atcItem)
        {
            if (atcItem == "DCT")
                return false;

            return  rexWaypointIdentifier.IsMatch       (atcItem) ||
                    rexHeadingDistFromWaypoint.IsMatch  (atcItem) ||
                    rexAbsPointPosition.IsMatch         (atcItem) ||
                    rexUserDefinedWaypointIdentifier.IsMatch         (atcItem);
        }
    }
}
