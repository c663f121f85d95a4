/*
 * Turns a departure, a destination and a free-text ATC route into resolved route points.
 * ResolveAtcRoute validates the inputs, looks up both airports and splits the route into a doubly
 * linked list of elements with speed and altitude suffixes stripped. It walks that list with
 * handlers: an optional leading speed/altitude token, the SID handler once, then for each
 * remaining element the STAR handler followed by the common handlers in fixed order. Handlers add
 * steps to a Graph built with a great-circle distance function and a point-type penalty. The
 * shortest path, completed by the final route handler, becomes the result with a rebuilt route
 * string and the non-fatal errors, while a failing handler ends resolution at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Extensions;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    class AtcRouteResolver
    {
        readonly INavLookupService navLookupService;
        readonly IAtcElementHandlerSpeedAltitude speedAltHandler;
        readonly IAtcElementHandlerSid sidHandler;
        readonly IAtcElementHandlerStar starHandler;
        readonly IAtcElementHandlerAirway airwayHandler;
        readonly IAtcElementHandlerPoint pointHandler;
        readonly IAtcElementHandlerDct dctHandler;
        readonly IAtcElementHandlerNatTrack natHandler;
        readonly IAtcElementHandlerFlightRule flightRuleHandler;
        readonly IAtcElementHandlerStay stayHandler;
        readonly IFinalRouteHandler finalRouteHandler;
        readonly IAtcProfileChecker profileChecker;

        /// <summary>
        /// All collaborators are supplied by the caller; RouteResolver builds the standard set.
        /// </summary>
        public AtcRouteResolver(
            INavLookupService navLookupService,
            IAtcElementHandlerSpeedAltitude speedAltHandler,
            IAtcElementHandlerSid sidHandler,
            IAtcElementHandlerStar starHandler,
            IAtcElementHandlerAirway airwayHandler,
            IAtcElementHandlerPoint pointHandler,
            IAtcElementHandlerDct dctHandler,
            IAtcElementHandlerNatTrack natHandler,
            IAtcElementHandlerFlightRule flightRuleHandler,
            IAtcElementHandlerStay stayHandler,
            IFinalRouteHandler finalRouteHandler,
            IAtcProfileChecker profileChecker) {
            this.navLookupService = navLookupService;
            this.speedAltHandler = speedAltHandler;
            this.sidHandler = sidHandler;
            this.starHandler = starHandler;
            this.airwayHandler = airwayHandler;
            this.pointHandler = pointHandler;
            this.dctHandler = dctHandler;
            this.natHandler = natHandler;
            this.flightRuleHandler = flightRuleHandler;
            this.stayHandler = stayHandler;
            this.finalRouteHandler = finalRouteHandler;
            this.profileChecker = profileChecker;
        }

        public ResolveResult ResolveAtcRoute(string dep, string dest, string atcRoute,
            string initialFlightlevel, string initialSpeed,
            SidStarInfo sidStar) {
            // Errors are collected rather than returned one at a time, so the checks up to the
            // airport lookups report every missing or unknown input together.
            List<AtcTokenError> errorList = new List<AtcTokenError>();

            if (string.IsNullOrWhiteSpace(dep)) {
                errorList.Add(new AtcTokenError("DEP", "Departure is required."));
            }
            if (string.IsNullOrWhiteSpace(dest)) {
                errorList.Add(new AtcTokenError("DEST", "Destination is required."));
            }
            if (string.IsNullOrWhiteSpace(atcRoute)) {
                errorList.Add(new AtcTokenError("ROUTE","ATC route is required."));
            }

            RoutePoint depPoint = this.navLookupService.GetAirport(dep);
            if (depPoint == null) {
                errorList.Add(new AtcTokenError(dep, $"Departure airport {dep} not found."));
            }
            RoutePoint destPoint = this.navLookupService.GetAirport(dest);
            if (destPoint == null) {
                errorList.Add(new AtcTokenError(dest, $"Destination airport {dest} not found."));
            }
            if (errorList.Count > 0) {
                return new ResolveFailure(errorList);
            }

            // Departure and destination are rebuilt as route points that carry their source, ident
            // and the initial level and speed. The destination's "DCT" connection is replaced at
            // the end from the last route element.
            RoutePoint depPointIn = new RoutePoint(depPoint, PointSource.Departure, dep, initialFlightlevel, initialSpeed);
            RoutePoint destPointIn = new RoutePoint(destPoint, PointSource.Destination, dest, initialFlightlevel, initialSpeed, "DCT");
            Graph<RoutePoint> g = new Graph<RoutePoint>(
                AtcElementHandlerUtils.GetGCDistance,
                GetNavPointPenalty);

            // Line breaks become spaces, so a route pasted over several lines splits into the same
            // tokens.
            string modifiedAtcRoute = atcRoute.Replace('\r', ' ').Replace('\n', ' '); 
            // The SID is prefixed and the STAR appended only when their strategy is not None, so
            // their handlers meet them as ordinary tokens at the ends of the route.
            if (sidStar != null) {
                if (sidStar.SidStrategey != SidStarStrategyType.None) {
                    modifiedAtcRoute = $"{sidStar.SID} {modifiedAtcRoute}";
                }
                if (sidStar.StarStrategy != SidStarStrategyType.None) {
                    modifiedAtcRoute = $"{modifiedAtcRoute} {sidStar.STAR}";
                }
            }
            string[] rawRouteElements = modifiedAtcRoute.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (rawRouteElements.Length == 0) { // result of an empty ATC route input
                List<RoutePoint> directPts = new List<RoutePoint> { depPointIn, destPointIn };
                return AtcRouteBuilder.BuildRouteResult(directPts, "", errorList);
            }

            List<AtcElement> atcElements = new List<AtcElement>();
            AtcElement prev = null;
            // Each token keeps its raw text in Source and its stripped form in Ident. Previous and
            // Next link neighbours so handlers can look around the current element.
            foreach (string atcItem in rawRouteElements) {
                AtcElement elem = new AtcElement {
                    Ident = StripAtcElement(atcItem, errorList),
                    Source = atcItem,
                    Type = AtcElementType.Empty,
                    Previous = prev,
                };
                if (prev != null) {
                    prev.Next = elem;
                }

                atcElements.Add(elem);
                prev = elem;
            }
            // Syntax errors found while stripping stop resolution before any handler runs.
            if (errorList.Count > 0) {
                return new ResolveFailure(errorList);
            }

            // i indexes the next unhandled element, and each handler reports through
            // OffsetToNextElement how many elements it consumed.
            int i = 0;
            string currentFlightlevel = initialFlightlevel;
            string currentSpeed = initialSpeed;
            ElementHandlingResult handlingResult;
            // Only the first token can set the initial speed and level. When it does, i moves to 1
            // and the argument values are replaced.
            handlingResult = CheckInitialSpeedAltitude(atcElements[i], ref currentSpeed, ref currentFlightlevel);
            if (AnySuccess(handlingResult.Status)) {
                errorList.AddRange(handlingResult.Errors);
                i += handlingResult.OffsetToNextElement;
            }
            else if (handlingResult.Status == HandlingStatus.Failed) {
                return new ResolveFailure(handlingResult.Errors);
            }

            // "VFR" as the initial level marks the departure VFR and leaves no level to carry
            // forward.
            if (currentFlightlevel == "VFR") {
                depPointIn.FlightRule = "VFR";
                currentFlightlevel = string.Empty;
            }
            depPointIn.Altitude = currentFlightlevel;
            depPointIn.Speed = currentSpeed;

            // The departure must be the first graph step so that the SID and later elements
            // connect from it.
            g.AddNextStep(depPointIn);

            // A route made only of the initial speed/level token goes straight to adding the
            // destination.
            if (i < atcElements.Count) {
                // The SID handler gets one attempt at the element at i. A Skipped result leaves i
                // unchanged for the loop below.
                handlingResult = sidHandler.Handle(atcElements[i], depPointIn, sidStar, g);
                if (AnySuccess(handlingResult.Status)) {
                    errorList.AddRange(handlingResult.Errors);
                    i += handlingResult.OffsetToNextElement;
                }
                else if (handlingResult.Status == HandlingStatus.Failed) {
                    return new ResolveFailure(handlingResult.Errors);
                }

                // Although these handlers are next to each other in the list, it's mandatory to dig into all
                // of them until the first one succeeds, so that each element type has to define their means to resolve
                // only their own types!
                IAtcElementHandlerCommon[] elementCommonHandlers =
                    new IAtcElementHandlerCommon[] {
                        pointHandler, dctHandler, natHandler, flightRuleHandler, airwayHandler, stayHandler
                    };
                int stuckDetector = 0;
                while (i < atcElements.Count) {
                    // The STAR handler runs first on every element, with the destination point,
                    // before the common handlers get a chance.
                    handlingResult = starHandler.Handle(atcElements[i], destPointIn, sidStar, g);
                    if (AnySuccess(handlingResult.Status)) {
                        errorList.AddRange(handlingResult.Errors);
                    }
                    else {
                        if (handlingResult.Status == HandlingStatus.Failed) {
                            return new ResolveFailure(handlingResult.Errors);
                        }

                        // If the STAR handling fails, then we the remaining elements can be handled by other handlers
                        foreach (IAtcElementHandlerCommon handler in elementCommonHandlers) {
                            handlingResult = handler.Handle(atcElements[i], g);
                            if (AnySuccess(handlingResult.Status)) {
                                errorList.AddRange(handlingResult.Errors);
                                break;
                            }
                            if (handlingResult.Status == HandlingStatus.Failed) {
                                return new ResolveFailure(handlingResult.Errors);
                            }
                        }
                    }

                    // Skipped here means neither the STAR handler nor any common handler claimed
                    // the element.
                    if (handlingResult.Status == HandlingStatus.Skipped) {
                        errorList.Add(new AtcTokenError(atcElements[i].Source, 
                            $"Unrecognized element in the ATC route: {atcElements[i].Source}."));
                        return new ResolveFailure(errorList);
                    }

                    // A successful handler that consumes no elements does not advance i; six such
                    // results in a row on the same element end resolution.
                    if (handlingResult.OffsetToNextElement == 0) {
                        stuckDetector++;
                    }
                    else {
                        i += handlingResult.OffsetToNextElement;
                        stuckDetector = 0;
                    }
                    if (stuckDetector > 5) {
                        errorList.Add(new AtcTokenError(atcElements[i].Source,
                            $"Processing seems to have been stuck on element {atcElements[i].Source}. Terminated."));
                        return new ResolveFailure(errorList);
                    }
                }
            }

            // The destination connects through the ident derived from the last element and is
            // added as the final graph step before the shortest path is taken.
            destPointIn.Connection = AtcElementHandlerUtils.GetConnectorIdent(atcElements.Last());
            g.AddNextStep(destPointIn);
            List<RoutePoint> shortestRoute = g.ShortestPath();
            // Composition starts from the speed and level left after the initial token, and
            // ComposeFinalRoute applies per-point changes from each point's ATC source.
            List<RoutePoint> finalRoute = finalRouteHandler.ComposeFinalRoute(shortestRoute, currentSpeed, currentFlightlevel);
            // The route string is built from the elements' raw Source text with DCT inserted, so
            // it includes the SID and STAR when they were added above.
            List<string> fastCheckRoute = finalRouteHandler.AddMissingDirects(atcElements);

            string atc = string.Join(" ", fastCheckRoute);
            return AtcRouteBuilder.BuildRouteResult(finalRoute, atc, errorList);
        }

        /// <summary>
        /// Partial success counts as success everywhere in this class.
        /// </summary>
        bool AnySuccess(HandlingStatus status) => status == HandlingStatus.FullySuccessful || status == HandlingStatus.PartiallySuccessful;

        /// <summary>
        /// Removes the speed/altitude suffix and validates what remains. A '/' left in a non-STAY
        /// token always adds the generic format error, plus a more specific one when a regex below
        /// matches. A '/' in any stripped token shorter than 5 characters adds a syntax error. The
        /// stripped text is returned even when errors were added.
        /// </summary>
        string StripAtcElement(string atcItem, List<AtcTokenError> errorList) {
            string removedSpeedAltitude = this.speedAltHandler.RemoveSpeedAltitude(atcItem);

            if (removedSpeedAltitude.Contains('/')) {
                if (removedSpeedAltitude.Length < 5) {
                    errorList.Add(new AtcTokenError(atcItem,
                        $"Syntax error near '/' for item '{atcItem}'."));
                }
                // ignore for STAYS
                if (!removedSpeedAltitude.StartsWith("STAY")) {
                    if (rexShortSpeedNKError.IsMatch(removedSpeedAltitude)) {
                        errorList.Add(new AtcTokenError(atcItem,
                            $"A speed change requires 4 digits on element {atcItem}."));
                    }
                    if (rexNoAltitudeError.IsMatch(removedSpeedAltitude)) {
                        errorList.Add(new AtcTokenError(atcItem,
                            $"A speed change must include a flight level on element {atcItem}."));
                    }
                    errorList.Add(new AtcTokenError(atcItem,
                        $"Invalid format of speed and flight level change on element {atcItem}."));
                }
            }
            return removedSpeedAltitude;
        }

        /// <summary>
        /// Treats the element as the initial speed and level only when both components are found
        /// and together make up the whole token; for example, components of 5 and 4 characters need
        /// a 9-character token. Otherwise the result stays Skipped with offset 0, and the ref
        /// values are untouched.
        /// </summary>
        ElementHandlingResult CheckInitialSpeedAltitude(AtcElement current, ref string speed, ref string altitude) {
            ElementHandlingResult result = new ElementHandlingResult();
            string initialSpeed = this.speedAltHandler.ExtractInitialSpeedComponent(current.Source);
            string initialAltitude = this.speedAltHandler.ExtractInitialAltitudeComponent(current.Source);
            if (!string.IsNullOrEmpty(initialSpeed) && !string.IsNullOrEmpty(initialAltitude)  // first SPEED/ALT in the route string takes precedence
        && current.Source.Length == initialSpeed.Length + initialAltitude.Length) {
                speed = initialSpeed;
                altitude = initialAltitude;
                current.Type = AtcElementType.InitialSpeedAltitude;
                result.OffsetToNextElement++;
                result.Status = HandlingStatus.FullySuccessful;
            }

            return result;
        }

        /// <summary>
        /// Waypoints and unlisted types add nothing, NDBs add 20 and terminal points 40, making the
        /// last two costlier for the graph than waypoints.
        /// </summary>
        double GetNavPointPenalty(RoutePoint point) {
            switch (point.Type) {
                case PointType.Waypoint: return 0;
                case PointType.NDB: return 20;
                case PointType.Terminal: return 40;
            }
            return 0;
        }

        #region Speed / Altitude regular expressions
        /// <summary>
        /// Matches a trailing '/' followed by N or K with only three digits, optionally followed by
        /// a level, e.g. "/N450F350".
        /// </summary>
        static readonly Regex rexShortSpeedNKError = new Regex(@"/[NK]\d{3}(?:[FA]\d{3}|[SM]\d{4}|VFR)?$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches a trailing speed with nothing after it: N or K with four digits, or M with
        /// three, e.g. "/N0450" or "/M082".
        /// </summary>
        static readonly Regex rexNoAltitudeError = new Regex(@"/(?:[NK]\d{4}|M\d{3})$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        #endregion Speed / Altitude regular expressions
    }
}
