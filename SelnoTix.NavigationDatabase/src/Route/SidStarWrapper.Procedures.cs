using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.NavigationDatabase.Route
{
    public partial class SidStarWrapper
    {
        /// <summary>ByATCOnly when a part of the path may only be flown when ATC gives it, else ByRadarOnly when one is radar vectors only.</summary>
        public ByATCType ATCOnly
        {
            get
            {
                var types = Path.Paths.Where(p => p.Part != null).Select(p => p.Part.ByATCOnly).ToList();
                return types.Contains(ByATCType.ByATCOnly) ? ByATCType.ByATCOnly : types.Contains(ByATCType.ByRadarOnly) ? ByATCType.ByRadarOnly : ByATCType.NotByATC;
            }
        }

        /// <summary>Length of the path from its start up to the fix (the whole path when the fix is not on it).</summary>
        public ASLength DistanceToApproachFix(ESIDSTARPoint approachFix)
        {
            var points = Path.Points;
            int index = approachFix == null ? -1 : points.FindIndex(p => p.Identifier == approachFix.Identifier);
            if (index < 0 || !Path.Paths.Any())
                return Distance;
            var part = new ESIDSTARMultiPartPath();
            var cut = new ESIDSTARPath(Path.Paths.First().Part);
            cut.Points.AddRange(points.Take(index + 1));
            part.AddPath(cut);
            return SidStar.CalculateLength(part, Runway);
        }

        /// <summary>The approach starts where this STAR ends.</summary>
        public bool IsStarConnectedToApproach(ISidStarWrapper approach)
        {
            var starEnd = Path.Points.LastOrDefault()?.Identifier;
            if (approach == null || starEnd == null)
                return false;
            return approach.Path?.Points.FirstOrDefault()?.Identifier == starEnd || approach.HasPartsStartingAt(starEnd);
        }

        /// <summary>This STAR, the direct leg from its last point to the approach's first point, and the approach (NM).</summary>
        public ASLength CalculateNonConnectedStarApproachDistance(ISidStarWrapper approach)
        {
            double distance = Distance.In<NauticalMile>();
            var starEnd = Path.Points.LastOrDefault()?.Position;
            var approachStart = approach?.Path?.Points.FirstOrDefault()?.Position;
            if (starEnd != null && approachStart != null)
                distance += starEnd.CalcDistanceTo(approachStart, true);
            if (approach?.Distance != null)
                distance += approach.Distance.In<NauticalMile>();
            return ASLength.Create<NauticalMile>(distance);
        }
    }

    public partial class Route
    {
        /// <summary>The first and last enroute points (or airways) of the route, null when it has none.</summary>
        public string FirstPart => SplitAtcRouteIntoRouteParts(AtcRoute).FirstOrDefault();

        public string LastPart => SplitAtcRouteIntoRouteParts(AtcRoute).LastOrDefault();

        /// <summary>The SID and STAR the route names, null when none.</summary>
        public string SidIdentifier { get; set; }

        public string StarIdentifier { get; set; }

        /// <summary>The SIDs and STARs not to be used, by runway (with or without its "RW" prefix).</summary>
        public Dictionary<string, List<string>> NoUseSids { get; set; } = new Dictionary<string, List<string>>();

        public Dictionary<string, List<string>> NoUseStars { get; set; } = new Dictionary<string, List<string>>();

        public bool UseShortestSIDSTAR { get; set; }

        /// <summary>Only the STAR the route names is possible, wherever it joins.</summary>
        public bool ForceUseNamedStar { get; set; }
    }
}
