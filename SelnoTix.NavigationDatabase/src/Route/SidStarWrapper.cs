using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.NavigationDatabase.Route
{
    /// <summary>
    /// A procedure as flown from one runway: a SID up to its enroute point, or a STAR or approach
    /// from its enroute point on.
    /// </summary>
    public partial class SidStarWrapper : ISidStarWrapper
    {
        public SidStarWrapper(ESIDSTAR sidStar, IRunway runway, IPoint point)
        {
            this.SidStar = sidStar;
            this.Runway = runway;
            this.EnroutePoint = point as ESIDSTARPoint ?? (point == null ? null : new ESIDSTARPoint(0, point, "", 0, 0));
        }

        public ESIDSTAR SidStar { get; private set; }
        public IRunway Runway { get; private set; }
        public ESIDSTARPoint EnroutePoint { get; private set; }

        IPoint ISidStarWrapper.EnroutePoint { get { return EnroutePoint; } }

        public string Identifier { get { return SidStar.Identifier; } }
        public string AirportIdentifier { get { return SidStar.Airport == null ? null : SidStar.Airport.Identifier; } }
        public string RunwayIdentifier { get { return Runway == null ? null : Runway.Identifier; } }
        public string EnroutePointIdentifier { get { return EnroutePoint == null ? null : EnroutePoint.Identifier; } }

        private bool IsDeparture
        {
            get { return SidStar.Type == ESIDSTAR.SIDSTARType.SID; }
        }

        /// <summary>
        /// The complete path of the runway through the enroute point, cut there: a SID ends at it,
        /// a STAR or approach starts at it.
        /// </summary>
        public virtual ESIDSTARMultiPartPath Path
        {
            get
            {
                var result = new ESIDSTARMultiPartPath();
                if (EnroutePoint == null)
                {
                    return result;
                }
                var paths = SidStar.GetCompletePaths(Runway);
                var complete = paths.FirstOrDefault(p => (IsDeparture ? p.LastPoint() : p.FirstPoint())?.Identifier == EnroutePoint.Identifier)
                    ?? paths.FirstOrDefault(p => p.Points.Any(x => x.Identifier == EnroutePoint.Identifier));
                if (complete == null)
                {
                    return result;
                }
                var parts = IsDeparture ? complete.Paths : Enumerable.Reverse(complete.Paths).ToList();
                var kept = new List<ESIDSTARPath>();
                foreach (var part in parts)
                {
                    int index = part.Points.FindIndex(x => x.Identifier == EnroutePoint.Identifier);
                    if (index < 0)
                    {
                        kept.Add(part);
                        continue;
                    }
                    var cut = new ESIDSTARPath(part.Part);
                    cut.Points.AddRange(IsDeparture ? part.Points.Take(index + 1) : part.Points.Skip(index));
                    kept.Add(cut);
                    break;
                }
                if (!IsDeparture)
                {
                    kept.Reverse();
                }
                kept.ForEach(result.AddPath);
                return result;
            }
        }

        public IAirport Airport { get { return SidStar.Airport; } }

        /// <summary>The user's additional distance (NM) flown on this procedure, null when none is set.</summary>
        public double? AdditionalDistance { get; set; }

        /// <summary>The path's last part ends in radar vectors (manual termination) rather than at a fix.</summary>
        public bool IsLastPartManualTermination
        {
            get
            {
                var last = Path.Paths.LastOrDefault();
                return last != null && last.Part != null && last.Part.ByATCOnly == ByATCType.ByRadarOnly;
            }
        }

        /// <summary>Length of the path (NM based).</summary>
        public virtual ASLength Distance
        {
            get { return SidStar.CalculateLength(Path, Runway); }
        }

        /// <summary>Length of the path from its start to the point (SID) or from the point to its end (STAR, approach).</summary>
        public ASLength GetIntermediateDistance(ESIDSTARPoint point)
        {
            var points = Path.Points;
            int index = point == null ? -1 : points.FindIndex(p => p.PointId == point.PointId);
            if (index < 0)
                return SidStar.CalculateLength(null, Runway);
            var part = new ESIDSTARMultiPartPath();
            var cut = new ESIDSTARPath(Path.Paths.First().Part);
            cut.Points.AddRange(IsDeparture ? points.Take(index + 1) : points.Skip(index));
            part.AddPath(cut);
            return SidStar.CalculateLength(part, Runway);
        }

        public bool HasPartsStartingAt(string pointIdentifier)
        {
            return SidStar.DoesAnyPartStartAtPoint(pointIdentifier);
        }

        public bool IsFirstPartApproachTransition()
        {
            var first = Path.Paths.FirstOrDefault();
            return first != null && first.Part.Type == ESIDSTARPart.PartType.EnrouteTransition;
        }

        public List<ESIDSTARMultiPartPath> GetCompletePathsWithoutEnrouteTransitions(string runwayIdentifier)
        {
            return SidStar.GetCompletePathsWithoutEnrouteTransitions(runwayIdentifier);
        }

        public List<ESIDSTARMultiPartPath> GetCompletePathsFromPartsStartingAt(string pointIdentifier)
        {
            return SidStar.GetCompletePathsFromPartsStartingAt(pointIdentifier);
        }

        public override string ToString()
        {
            return Identifier + " " + RunwayIdentifier + " " + EnroutePointIdentifier;
        }
    }

    /// <summary>An ATC route text ("ABC DCT DEF UL9 GHI") as the approach chooser reads it.</summary>
    public partial class Route
    {
        public Route(string atcRoute)
        {
            this.AtcRoute = atcRoute;
        }

        public string AtcRoute { get; set; }

        /// <summary>The points and airways of the route in order; DCT and speed/level groups after '/' are left out.</summary>
        public IEnumerable<string> SplitAtcRouteIntoRouteParts(string atcRoute)
        {
            return (atcRoute ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('/')[0].ToUpperInvariant())
                .Where(p => p.Length > 0 && p != "DCT")
                .ToList();
        }
    }
}
