/*
 * Models SIDs, STARs and approaches as lists of parts, each part a path of points with altitude
 * constraints, and assembles them into complete flyable paths. BuildPaths combines every matching
 * runway transition with the common route and every enroute transition, reversing the order for
 * arrivals. ESIDSTARMultiPartPath joins the parts while dropping a point repeated at a joint.
 * Enroute points, path selection, lengths and the longest SID or STAR all come from these
 * assembled paths, and the runway connections decide which runway transitions are used.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.NavigationDatabase.Entity
{
    /// <summary>A point of a procedure part (a SIDSTARPoint row over its Point) with its altitude constraint.</summary>
    public class ESIDSTARPoint : IPoint
    {
        /// <summary>
        /// The wrapped point is held by reference; the settable properties below write through to
        /// it, so renaming here renames it for every holder of the same IPoint.
        /// </summary>
        private readonly IPoint m_Point;

        public ESIDSTARPoint(int id, IPoint point, string altitudeType, int altitude, int altitude2, bool byAtcOnly = false)
        {
            this.Id = id;
            this.m_Point = point;
            this.AltitudeType = altitudeType;
            this.Altitude = altitude;
            this.Altitude2 = altitude2;
            this.ByAtcOnly = byAtcOnly;
        }

        public int Id { get; private set; }
        public IPoint Point { get { return m_Point; } }
        public string AltitudeType { get; private set; }
        public int Altitude { get; private set; }
        public int Altitude2 { get; private set; }
        /// <summary>The procedure may be joined at this point only when ATC gives it.</summary>
        public bool ByAtcOnly { get; private set; }

        public int PointId { get { return m_Point.PointId; } }
        public string Identifier { get { return m_Point.Identifier; } set { m_Point.Identifier = value; } }
        public string Name { get { return m_Point.Name; } set { m_Point.Name = value; } }
        public string ICAO { get { return m_Point.ICAO; } }
        public string FIR { get { return m_Point.FIR; } set { m_Point.FIR = value; } }
        public string UIR { get { return m_Point.UIR; } }
        public string Frequency { get { return m_Point.Frequency; } }
        public ISphericalCoordinate Position { get { return m_Point.Position; } }
        public double MagneticVariation { get { return m_Point.MagneticVariation; } }
        public string MagneticVariationString { get { return m_Point.MagneticVariationString; } }

        public void SetPosition(ISphericalCoordinate position)
        {
            // Moves the underlying point as well, so every procedure holding that point sees the
            // new position.
            m_Point.SetPosition(position);
        }

        public override string ToString()
        {
            return Identifier;
        }
    }

    /// <summary>A part of a procedure (SIDSTARPart): runway transition, common route, enroute transition or missed approach.</summary>
    public class ESIDSTARPart
    {
        public enum PartType
        {
            RunwayTransition = 1,
            CommonRoute = 2,
            EnrouteTransition = 3,
            MissedApproach = 4
        }

        public ESIDSTARPart(int id, PartType type, string runwayIdentifier, ByATCType byATCOnly = ByATCType.NotByATC)
        {
            this.Id = id;
            this.Type = type;
            this.RunwayIdentifier = runwayIdentifier;
            this.ByATCOnly = byATCOnly;
        }

        public int Id { get; private set; }
        public PartType Type { get; private set; }
        public string RunwayIdentifier { get; private set; }
        public ByATCType ByATCOnly { get; private set; }
        /// <summary>The part's whole path (the first path made for it).</summary>
        public ESIDSTARPath Path { get; internal set; }
    }

    /// <summary>The points of one part, in flown order.</summary>
    public class ESIDSTARPath
    {
        public ESIDSTARPath(ESIDSTARPart part)
        {
            this.Part = part;
            this.Points = new List<ESIDSTARPoint>();
            // Only the first path made for a part becomes its Path; later paths built for the same
            // part leave it unchanged, and a null part is accepted.
            if (part != null && part.Path == null)
            {
                part.Path = this;
            }
        }

        public ESIDSTARPart Part { get; private set; }
        public List<ESIDSTARPoint> Points { get; private set; }

        public ESIDSTARPoint FirstPoint()
        {
            // Null when the path has no points; the callers below check for this before reading
            // Identifier.
            return Points.FirstOrDefault();
        }

        public ESIDSTARPoint LastPoint()
        {
            return Points.LastOrDefault();
        }
    }

    /// <summary>Parts joined into one flyable path; enumerates its points (a point shared by two parts once).</summary>
    public class ESIDSTARMultiPartPath : IEnumerable<ESIDSTARPoint>
    {
        public ESIDSTARMultiPartPath()
        {
            this.Paths = new List<ESIDSTARPath>();
        }

        public List<ESIDSTARPath> Paths { get; private set; }

        public string Identifier
        {
            // Joins the part ids of the combined paths, so parts 12, 14 and 20 give "12-14-20";
            // every path therefore needs a part.
            get { return string.Join("-", Paths.Select(p => p.Part.Id)); }
        }

        /// <summary>
        /// Rebuilt on every read. A point is skipped only when it has the same PointId as the point
        /// just before it, so where one part ends at C and the next begins at C the joint appears
        /// once: [A,B,C] and [C,D] give A,B,C,D. A point repeated further apart is kept.
        /// </summary>
        public List<ESIDSTARPoint> Points
        {
            get
            {
                var points = new List<ESIDSTARPoint>();
                foreach (var path in Paths)
                {
                    foreach (var point in path.Points)
                    {
                        if (points.Count == 0 || points[points.Count - 1].PointId != point.PointId)
                        {
                            points.Add(point);
                        }
                    }
                }
                return points;
            }
        }

        public void AddPath(ESIDSTARPath path)
        {
            // Null paths are dropped, which lets BuildPaths pass null for a missing runway
            // transition or enroute transition.
            if (path != null)
            {
                Paths.Add(path);
            }
        }

        public ESIDSTARPoint FirstPoint()
        {
            // Uses the joined point list, so this is the first point of the first part that has
            // points, or null when no part has any.
            return Points.FirstOrDefault();
        }

        public ESIDSTARPoint LastPoint()
        {
            return Points.LastOrDefault();
        }

        public IEnumerator<ESIDSTARPoint> GetEnumerator()
        {
            return Points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A SID, STAR or approach of an airport (SidStar row) with its parts. A SID is flown runway
    /// transition, common route, enroute transition; a STAR or approach the other way round.
    /// </summary>
    public class ESIDSTAR
    {
        public enum SIDSTARType
        {
            SID = 1,
            STAR = 2,
            Approach = 3
        }

        public ESIDSTAR(int id, string identifier, IAirport airport, SIDSTARType type)
        {
            this.Id = id;
            this.Identifier = identifier;
            this.Airport = airport;
            this.Type = type;
            this.Parts = new List<ESIDSTARPath>();
            this.RunwayConnections = new List<IRunway>();
        }

        public int Id { get; private set; }
        public string Identifier { get; private set; }
        public IAirport Airport { get; private set; }
        public SIDSTARType Type { get; private set; }
        public List<ESIDSTARPath> Parts { get; private set; }
        public List<IRunway> RunwayConnections { get; private set; }

        private bool IsDeparture
        {
            get { return Type == SIDSTARType.SID; }
        }

        /// <summary>The enroute points: where the complete paths end (SID) or start (STAR, approach).</summary>
        public List<ESIDSTARPoint> EnroutePoints
        {
            get
            {
                // For a SID the last point of each complete path is taken, and for a STAR or
                // approach the first. Empty paths give null and are dropped, and points met twice
                // by PointId are kept once, in first-seen order.
                return AllPaths().Select(p => IsDeparture ? p.LastPoint() : p.FirstPoint())
                    .Where(p => p != null).GroupBy(p => p.PointId).Select(g => g.First()).ToList();
            }
        }

        private IEnumerable<ESIDSTARPath> PartsOf(ESIDSTARPart.PartType type)
        {
            // Filters by the type of each path's part, so every entry of Parts needs a non-null
            // Part.
            return Parts.Where(p => p.Part.Type == type);
        }

        private List<ESIDSTARMultiPartPath> BuildPaths(string runwayIdentifier, bool withTransitions)
        {
            // A null runwayIdentifier keeps every runway transition.
            var runwayParts = PartsOf(ESIDSTARPart.PartType.RunwayTransition).ToList();
            var forRunway = runwayParts.Where(p => runwayIdentifier == null || p.Part.RunwayIdentifier == runwayIdentifier).ToList();
            var result = new List<ESIDSTARMultiPartPath>();
            // When the procedure has runway transitions but none for this runway, no path is built
            // at all; when it has none, the paths start at the common route.
            if (runwayParts.Any() && !forRunway.Any())
            {
                return result;
            }

            // A list with one null entry makes the loop run once when there is no runway
            // transition, and AddPath drops the null; the same holds for transitions below.
            var runwayChoices = forRunway.Any() ? forRunway.Cast<ESIDSTARPath>().ToList() : new List<ESIDSTARPath> { null };
            // When withTransitions is false, only the null choice is used, so the paths end at the
            // common route.
            var transitions = withTransitions ? PartsOf(ESIDSTARPart.PartType.EnrouteTransition).ToList() : new List<ESIDSTARPath>();
            var transitionChoices = transitions.Any() ? transitions : new List<ESIDSTARPath> { null };
            var common = PartsOf(ESIDSTARPart.PartType.CommonRoute).ToList();

            // Every runway transition is paired with every enroute transition: a SID with runway
            // parts R1 and R2, common route C and transitions T1 and T2 yields four paths,
            // R1-C-T1, R1-C-T2, R2-C-T1 and R2-C-T2. Missed approach parts are never included.
            foreach (var runwayPart in runwayChoices)
            {
                foreach (var transition in transitionChoices)
                {
                    var path = new ESIDSTARMultiPartPath();
                    var parts = new List<ESIDSTARPath> { runwayPart };
                    parts.AddRange(common);
                    parts.Add(transition);
                    // Parts are collected in departure order; for a STAR or approach the list is
                    // reversed, so T1-C-R1 runs from the enroute transition to the runway.
                    if (!IsDeparture)
                    {
                        parts.Reverse();
                    }
                    parts.ForEach(path.AddPath);
                    // A combination with no parts at all is left out, so a procedure without parts
                    // returns an empty list.
                    if (path.Paths.Any())
                    {
                        result.Add(path);
                    }
                }
            }
            return result;
        }

        public List<ESIDSTARMultiPartPath> GetCompletePaths(IRunway runway)
        {
            // Matches runway transitions by the runway's Identifier; a null runway keeps all of
            // them.
            return BuildPaths(runway == null ? null : runway.Identifier, true);
        }

        public List<ESIDSTARMultiPartPath> GetCompletePathsWithoutEnrouteTransitions(string runwayIdentifier)
        {
            return BuildPaths(runwayIdentifier, false);
        }

        public List<ESIDSTARMultiPartPath> AllPaths()
        {
            // Without runway connections every runway transition is used. Otherwise paths are
            // built for each connected runway and concatenated, so a runway transition whose
            // runway is not connected is never used.
            if (!RunwayConnections.Any())
            {
                return BuildPaths(null, true);
            }
            return RunwayConnections.SelectMany(GetCompletePaths).ToList();
        }

        public bool DoesAnyPartStartAtPoint(string pointIdentifier)
        {
            // Compares point identifiers, not PointIds, across every part, including missed
            // approaches.
            return Parts.Any(p => p.FirstPoint() != null && p.FirstPoint().Identifier == pointIdentifier);
        }

        /// <summary>The complete paths cut to begin with the part that starts at the point.</summary>
        public List<ESIDSTARMultiPartPath> GetCompletePathsFromPartsStartingAt(string pointIdentifier)
        {
            var result = new List<ESIDSTARMultiPartPath>();
            foreach (var path in AllPaths())
            {
                // Finds the first part of the complete path whose first point has this identifier;
                // that part and all parts after it form the cut path, and complete paths with no
                // such part are left out. For T1-C-R1 and a point that starts C, the result is
                // C-R1.
                int index = path.Paths.FindIndex(p => p.FirstPoint() != null && p.FirstPoint().Identifier == pointIdentifier);
                if (index >= 0)
                {
                    var cut = new ESIDSTARMultiPartPath();
                    path.Paths.Skip(index).ToList().ForEach(cut.AddPath);
                    result.Add(cut);
                }
            }
            return result;
        }

        public List<ESIDSTARMultiPartPath> GetMissedApproachPaths(IRunway runway)
        {
            var result = new List<ESIDSTARMultiPartPath>();
            // A missed approach part without a runway identifier applies to every runway, and a
            // null runway takes all parts; each part becomes its own single-part path.
            foreach (var part in PartsOf(ESIDSTARPart.PartType.MissedApproach).Where(p => runway == null || p.Part.RunwayIdentifier == null || p.Part.RunwayIdentifier == runway.Identifier))
            {
                var path = new ESIDSTARMultiPartPath();
                path.AddPath(part);
                result.Add(path);
            }
            return result;
        }

        /// <summary>The missed-approach part of the runway that ends at the point.</summary>
        public ESIDSTARPath GetSpecificMissedApproachPath(IRunway runway, IPoint point)
        {
            // Matches the last point by identifier and returns the first such part, or null.
            return GetMissedApproachPaths(runway).SelectMany(p => p.Paths)
                .FirstOrDefault(p => p.LastPoint() != null && point != null && p.LastPoint().Identifier == point.Identifier);
        }

        /// <summary>Great-circle length of the path (NM based); the last point's leg is left out when includeLastPoint is false.</summary>
        public ASLength CalculateLength(ESIDSTARMultiPartPath path, IRunway runway, bool includeLastPoint = true, bool includeRunway = false)
        {
            // A null path counts as having no points, giving a length of 0.
            var points = path == null ? new List<ESIDSTARPoint>() : path.Points;
            if (!includeLastPoint && points.Any())
            {
                // Drops the final point, so the last leg is left out: points A, B, C are measured
                // only from A to B.
                points = points.Take(points.Count - 1).ToList();
            }
            var positions = points.Select(p => p.Position).ToList();
            var runwayPoint = runway as ERunway;
            if (includeRunway && runwayPoint != null && runwayPoint.Point != null)
            {
                // The runway point is measured as the start of a SID and as the end of a STAR or
                // approach; it is added only for an ERunway that has a point.
                if (IsDeparture) positions.Insert(0, runwayPoint.Point.Position); else positions.Add(runwayPoint.Point.Position);
            }
            double distance = 0;
            // Sums the legs between consecutive positions; fewer than two positions give 0.
            for (int i = 1; i < positions.Count; i++)
            {
                distance += positions[i - 1].CalcDistanceTo(positions[i], true);
            }
            return ASLength.Create<NauticalMile>(distance);
        }

        /// <summary>Length of the complete path of the runway that ends (SID) or starts (STAR) at the enroute point.</summary>
        public ASLength Distance(IRunway runway, IPoint enroutePoint, bool includeRunway)
        {
            // Picks the first complete path of the runway whose last point (SID) or first point
            // (STAR, approach) has the enroute point's identifier; if none matches, the result is
            // a length of 0.
            var path = GetCompletePaths(runway).FirstOrDefault(p => enroutePoint != null &&
                (IsDeparture ? p.LastPoint() : p.FirstPoint())?.Identifier == enroutePoint.Identifier);
            return CalculateLength(path, runway, true, includeRunway);
        }

        private IEnumerable<T> Longest<T>(System.Func<IRunway, ESIDSTARMultiPartPath, ASLength, T> create)
        {
            // Builds every complete path of every connected runway with its full length and keeps
            // the longest; OrderByDescending is stable, so on equal lengths the path found first
            // wins. Without runway connections nothing is returned and the callers give null.
            return RunwayConnections.SelectMany(r => GetCompletePaths(r).Select(p => new { Runway = r, Path = p, Length = CalculateLength(p, r) }))
                .OrderByDescending(x => x.Length.In<NauticalMile>()).Take(1).Select(x => create(x.Runway, x.Path, x.Length));
        }

        /// <summary>The runway and enroute point of the longest complete path of a SID.</summary>
        public ELongestSID GetLongestSID()
        {
            // For a SID the enroute point is the last point of the longest path.
            return Longest((r, p, l) => new ELongestSID(this, r, p.LastPoint(), l)).FirstOrDefault();
        }

        /// <summary>The runway and enroute point of the longest complete path of a STAR.</summary>
        public ELongestSTAR GetLongestSTAR()
        {
            // For a STAR the enroute point is the first point of the longest path.
            return Longest((r, p, l) => new ELongestSTAR(this, r, p.FirstPoint(), l)).FirstOrDefault();
        }

        public override string ToString()
        {
            return Identifier;
        }
    }

    public class ELongestSID
    {
        public ELongestSID(ESIDSTAR sid, IRunway runway, ESIDSTARPoint enroutePoint, ASLength distance)
        {
            this.SID = sid;
            this.Runway = runway;
            this.EnroutePoint = enroutePoint;
            this.Distance = distance;
        }

        public ESIDSTAR SID { get; private set; }
        public IRunway Runway { get; private set; }
        public ESIDSTARPoint EnroutePoint { get; private set; }
        public ASLength Distance { get; private set; }
    }

    public class ELongestSTAR
    {
        public ELongestSTAR(ESIDSTAR star, IRunway runway, ESIDSTARPoint enroutePoint, ASLength distance)
        {
            this.STAR = star;
            this.Runway = runway;
            this.EnroutePoint = enroutePoint;
            this.Distance = distance;
        }

        public ESIDSTAR STAR { get; private set; }
        public IRunway Runway { get; private set; }
        public ESIDSTARPoint EnroutePoint { get; private set; }
        public ASLength Distance { get; private set; }
    }
}
