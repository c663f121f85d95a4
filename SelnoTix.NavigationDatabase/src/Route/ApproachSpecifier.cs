/*
 * Picks the approach procedures a route can fly into at the destination, from a shared list of
 * approach wrappers that callers fill with SetApproachCollection. The public entry points check
 * the route and airport, then choose a connection point: the last point of a given STAR's path,
 * the last part of the ATC route, or a named enroute point. PossibleApproaches narrows the list by
 * runway and passes it to GetPossibleApproaches, which matches approaches on that point and may
 * build new wrappers that start partway into a procedure. The results are then cut to one wrapper
 * per identifier, runway, enroute point and path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.NavigationDatabase.Route
{
    public class ApproachSpecifier
    {
        /// <summary>
        /// When null, both public lookups return an empty list without searching.
        /// </summary>
        public EAirport DestinationAirport { get; set; }

        /// <summary>
        /// Source list for every lookup; null entries are skipped when searching, and the
        /// constructor starts it empty.
        /// </summary>
        public List<ISidStarWrapper> ApproachCollection { get; private set; }

        public ApproachSpecifier()
        {
            ApproachCollection = new List<ISidStarWrapper>();
        }

        /// <summary>
        /// Returns false for the empty list the constructor creates, so true means a non-empty list
        /// has been set.
        /// </summary>
        public bool HasApproachCollectionBeenInitialized()
        {
            return ApproachCollection != null && ApproachCollection.Any();
        }

        public void SetApproachCollection(List<ISidStarWrapper> approachCollection)
        {
            // Keeps the caller's list itself rather than a copy, so later changes to that list
            // show up in lookups.
            ApproachCollection = approachCollection;
        }

        /// <summary>
        /// Returns approaches that connect to the given STAR or, without one, to the end of the
        /// route; when nothing matches, it widens the search step by step instead of returning
        /// empty at once.
        /// </summary>
        public IEnumerable<ISidStarWrapper> AvailableApproaches(Route route, string destinationRunwayIdentifier, bool doesRouteContainStar, ISidStarWrapper star = null,
            bool shouldAlwaysConnectApproachesToStars = false)
        {
            var approaches = new List<ISidStarWrapper>();
            if (route == null)
            {
                throw new ArgumentNullException("route");
            }    
            if (this.DestinationAirport == null)
            {
                return approaches;
            }

            if (star != null)
            {
                // The approach must join where the STAR ends; an empty STAR path yields an empty
                // point, so the fallback in PossibleApproaches accepts every approach for the
                // STAR's runway.
                string starPoint = star.Path == null || !star.Path.Any() ? string.Empty : star.Path.LastPoint().Identifier;
                List<ISidStarWrapper> allArrivalPossibilities = PossibleApproaches(starPoint, star);

                if (allArrivalPossibilities != null && allArrivalPossibilities.Any())
                {
                    return allArrivalPossibilities;
                }

                // No approach fits the STAR's end point, so optionally retry ignoring both point
                // and runway, with approaches that open with a transition rebuilt to start at
                // their longest transition-free path; if that finds nothing, keep only the STAR's
                // runway with no point filter.
                if (shouldAlwaysConnectApproachesToStars)
                {
                    allArrivalPossibilities = PossibleApproaches(starPoint: null, star: null, approachTransitionOption: ApproachTransitionOption.InitialPartIsNotTransition);
                    if (allArrivalPossibilities == null || !allArrivalPossibilities.Any())
                    {
                        allArrivalPossibilities = PossibleApproaches(null, star);
                    }
                }

                return allArrivalPossibilities;
            }

            // Without a STAR, the connection point is the last part of the ATC route string.
            IEnumerable<string> routeParts = route.SplitAtcRouteIntoRouteParts(route.AtcRoute);

            if (!routeParts.Any())
            {
                return approaches;
            }

            // When the caller says the route holds a STAR but passes none, this is skipped and the
            // fallback below lists every approach with a non-empty path.
            if (!doesRouteContainStar)
            {
                approaches = PossibleApproaches(routeParts.Last());
            }

            // Star is always null at this point, so an empty match falls back to all approaches
            // with a non-empty path, with no runway filter.
            if (star == null && !approaches.Any())
            {
                return PossibleApproaches(null);
            }

            return approaches;
        }

        /// <summary>
        /// Unlike AvailableApproaches, this filters by the given runway and matches only on the
        /// supplied point, with no STAR and no fallback when nothing matches.
        /// </summary>
        public IEnumerable<ISidStarWrapper> AvailableApproachesFromEnroutePoint(Route route, string destinationRunwayIdentifier, string enroutePoint)
        {
            var approaches = new List<ISidStarWrapper>();
            if (route == null)
            {
                throw new ArgumentNullException("route");
            }
            if (this.DestinationAirport == null)
            {
                return approaches;
            }
          
            approaches = PossibleApproaches(enroutePoint, null, ApproachTransitionOption.All, destinationRunwayIdentifier);

            return approaches;
        }

        private List<ISidStarWrapper> PossibleApproaches(string starPoint, ISidStarWrapper star = null, ApproachTransitionOption approachTransitionOption = ApproachTransitionOption.All,
            string destinationRunwayIdentifier = null)
        {
            var result = new List<ISidStarWrapper>();
            var approaches = this.ApproachCollection.Where(a => a != null).ToList();

            // The STAR's runway takes priority over destinationRunwayIdentifier; an empty or
            // missing identifier leaves all runways in.
            string runwayIdentifier = string.Empty;
            bool doesRouteContainStar = star != null;
            if (doesRouteContainStar)
            {
                runwayIdentifier = star.RunwayIdentifier;
            }
            else if (destinationRunwayIdentifier != null)
            {
                runwayIdentifier = destinationRunwayIdentifier;
            }

            if (!string.IsNullOrEmpty(runwayIdentifier))
            {
                approaches = approaches.Where(a => a.RunwayIdentifier == runwayIdentifier).ToList();
            }   
            result = GetPossibleApproaches(approaches, starPoint, doesRouteContainStar, approachTransitionOption);
           
            // With a STAR, a failed exact first-point match falls back to approaches that have
            // parts starting at the point.
            if (doesRouteContainStar)
            {
                if (result == null || !result.Any())
                {
                    result = GetPossibleApproachesFromStar(approaches, starPoint);
                }  
            }

            return GetUniqueApproachWrappers(result);
        }

        private List<ISidStarWrapper> GetPossibleApproachesFromStar(List<ISidStarWrapper> approaches, string starPoint)
        {
            var result = new List<ISidStarWrapper>();
            // An empty point accepts every approach; otherwise only those with parts starting at
            // it. An approach is added once for each complete transition-free path whose first
            // point is not already the enroute point of a result with the same identifier and
            // runway, so repeats can occur and are removed later by GetUniqueApproachWrappers.
            foreach (var approach in approaches.Where(a => string.IsNullOrEmpty(starPoint) || a.HasPartsStartingAt(starPoint)))
            {
                var approachMpp = approach.GetCompletePathsWithoutEnrouteTransitions(approach.RunwayIdentifier);

                if (approachMpp != null)
                {
                    foreach (var path in approachMpp)
                    {
                        if (path == null || !path.Any())
                            continue;
                        var point = path.FirstPoint();
                        if (!result.Any(a => a.Identifier == approach.Identifier && a.RunwayIdentifier == approach.RunwayIdentifier && a.EnroutePoint == point))
                        {
                            result.Add(approach);
                        }
                    }
                }
            }
            return result;
        }

        private List<ISidStarWrapper> GetPossibleApproaches(List<ISidStarWrapper> approaches, string starPoint, bool doesRouteContainStar, ApproachTransitionOption approachTransitionOption)
        {
            var result = new List<ISidStarWrapper>();
            // A non-empty point keeps only approaches whose path passes through it; a null or
            // empty point keeps all of them.
            foreach (var approach in approaches.Where(a => !string.IsNullOrEmpty(starPoint) ? a.Path != null && a.Path.Points != null && a.Path.Points.Any(p => p.Identifier == starPoint) : true))
            {
                if (approach == null)
                    continue;
                // InitialPartIsTransition keeps only approaches that open with a transition and
                // then handles them like the other options do.
                if (approachTransitionOption == ApproachTransitionOption.InitialPartIsTransition && !approach.IsFirstPartApproachTransition())
                    continue;

                // Approaches that open with a transition are replaced by a new wrapper that starts
                // at the first point of their longest transition-free path, and are then kept out
                // of the matching below.
                if (approachTransitionOption == ApproachTransitionOption.InitialPartIsNotTransition && approach.IsFirstPartApproachTransition())
                {
                    var approachMpp = approach.GetCompletePathsWithoutEnrouteTransitions(approach.RunwayIdentifier);
                    if (approachMpp != null && approachMpp.Any())
                    {
                        var longestPath = GetLongestPath(approachMpp);
                        if (longestPath != null)
                        {
                            var oldStarWrapper = approach as SidStarWrapper;
                            var newStarWrapper = new SidStarWrapper(oldStarWrapper.SidStar, oldStarWrapper.Runway, longestPath.Points.First());
                            result.Add(newStarWrapper);
                        }
                    }
                    continue;
                }


                // Without a STAR, an approach can be added twice: once as it is when it begins at
                // the point or no point is given, and once for each complete path from parts
                // starting at the point, as a new wrapper whose enroute point is that path's first
                // point.
                if (!doesRouteContainStar)
                {
                    if (approach.Path != null && approach.Path.Any())
                    {
                        if (string.IsNullOrEmpty(starPoint) || approach.Path.FirstPoint().Identifier == starPoint)
                        {
                            result.Add(approach);
                        }
                    }

                    if (approach.Path != null && approach.Path.Points != null)
                    {
                        if (approach.Path.Points.Any(p => p.Identifier == starPoint))
                        {
                            var approachMpp = approach.GetCompletePathsFromPartsStartingAt(starPoint);
                            if (approachMpp != null)
                            {
                                foreach (var path in approachMpp)
                                {
                                    if (path == null || !path.Any())
                                        continue;
                                    var point = path.FirstPoint();
                                    if (!result.Any(a => a.Identifier == approach.Identifier && a.RunwayIdentifier == approach.RunwayIdentifier && a.EnroutePoint == point))
                                    {
                                        var oldStarWrapper = approach as SidStarWrapper;
                                        var newStarWrapper = new SidStarWrapper(oldStarWrapper.SidStar, oldStarWrapper.Runway, point);
                                        result.Add(newStarWrapper);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With a STAR, only approaches that begin exactly at the STAR's end point are
                    // kept.
                    if (approach.Path != null && approach.Path.Any() && approach.Path.FirstPoint().Identifier == starPoint)
                    {
                        result.Add(approach);
                    }                        
                }
            }
            return result;
        }

        /// <summary>
        /// While the best length so far is zero, any path replaces it, so a zero-length path never
        /// blocks a later one: lengths 0, 5, 3 pick the 5, and if all are zero the last path is
        /// returned.
        /// </summary>
        private ESIDSTARMultiPartPath GetLongestPath(IEnumerable<ESIDSTARMultiPartPath> paths)
        {
            if (paths == null || !paths.Any())
            {
                return null;
            }

            ESIDSTARMultiPartPath longestPath = null;
            double distance = 0;
            foreach (var path in paths)
            {
                double calculatedDistance = CalculatePathDistance(path);

                if (Math.Abs(distance) < double.Epsilon || (calculatedDistance > distance))
                {
                    distance = calculatedDistance;
                    longestPath = path;
                }
            }
            return longestPath;
        }

        private double CalculatePathDistance(ESIDSTARMultiPartPath path)
        {
            if (path == null || path.Points == null || !path.Points.Any())
            {
                return 0;
            }
   
            // Sums leg distances between consecutive points, and a point with no position adds 0
            // for its legs: points A, B, C with legs of 2 and 3 give 5.
            double distance = 0;
            ESIDSTARPoint lastPoint = null;

            foreach (var point in path.Points)
            {
                if (lastPoint != null)
                {
                    distance = distance + CalculateDistance(lastPoint.Position, point.Position);
                }

                lastPoint = point;
            }
            return distance;
        }
    
        private double CalculateDistance(ISphericalCoordinate fromPoint, ISphericalCoordinate toPoint)
        {
            if (fromPoint == null || toPoint == null)
            {
                return 0;
            }
            return fromPoint.CalcDistanceTo(toPoint, true);
        }

        /// <summary>
        /// Keeps the first wrapper for each combination of identifier, runway, enroute point
        /// identifier and path identifier, in input order.
        /// </summary>
        private List<ISidStarWrapper> GetUniqueApproachWrappers(List<ISidStarWrapper> approachWrappers)
        {
            var result = new List<ISidStarWrapper>();
            foreach (var approachWrapper in approachWrappers)
            {
                if (!result.Any(a => a.Identifier == approachWrapper.Identifier && a.RunwayIdentifier == approachWrapper.RunwayIdentifier 
                    && a.EnroutePointIdentifier == approachWrapper.EnroutePointIdentifier 
                    && a.Path.Identifier == approachWrapper.Path.Identifier))
                {
                    result.Add(approachWrapper);
                }
            }
            return result;
        }    
    }
}
