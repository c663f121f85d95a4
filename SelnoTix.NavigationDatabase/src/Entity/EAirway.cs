using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.NavigationDatabase.Entity
{
    /// <summary>An airway (Airway row) and its segments in order.</summary>
    public class EAirway
    {
        public EAirway(int id, string identifier)
        {
            this.Id = id;
            this.Identifier = identifier;
            this.Segments = new List<EAirwaySegment>();
        }

        public int Id { get; private set; }
        public string Identifier { get; private set; }
        public List<EAirwaySegment> Segments { get; private set; }

        /// <summary>A copy with its own segment list (the segments are shared).</summary>
        public EAirway Clone()
        {
            var clone = new EAirway(Id, Identifier);
            clone.Segments.AddRange(Segments);
            return clone;
        }

        public override string ToString()
        {
            return Identifier;
        }
    }

    /// <summary>A segment of an airway (AirwaySegment row) from one point to the next.</summary>
    public class EAirwaySegment
    {
        /// <summary>Which way the segment may be flown; Normal/Forward/From and Reverse/Backward/To are the same values.</summary>
        public enum DirectionType
        {
            Both = 0,
            Normal = 1,
            Forward = 1,
            From = 1,
            Reverse = 2,
            Backward = 2,
            To = 2,
            Closed = 3
        }

        public EAirwaySegment(int id, EAirway airway, IPoint from, IPoint to, DirectionType direction, string minFlightLevel, string maxFlightLevel, string minFlightLevelReverse, string cruiseTable)
        {
            this.Id = id;
            this.Airway = airway;
            this.From = from;
            this.To = to;
            this.Direction = direction;
            this.MinFlightLevel = minFlightLevel;
            this.MaxFlightLevel = maxFlightLevel;
            this.MinFlightLevelReverse = minFlightLevelReverse;
            this.CruiseTable = cruiseTable;
        }

        public int Id { get; private set; }
        public EAirway Airway { get; private set; }
        public IPoint From { get; private set; }
        public IPoint To { get; private set; }
        public string FromIdentifier { get { return From == null ? null : From.Identifier; } }
        public string ToIdentifier { get { return To == null ? null : To.Identifier; } }
        public DirectionType Direction { get; set; }
        /// <summary>Level limits as published ("FL245", "245"; empty when none).</summary>
        public string MinFlightLevel { get; private set; }
        public string MaxFlightLevel { get; private set; }
        public string MinFlightLevelReverse { get; private set; }
        public string CruiseTable { get; private set; }

        public override string ToString()
        {
            return FromIdentifier + "-" + ToIdentifier;
        }
    }

    /// <summary>A fixed route (SRS row) with its route items in order.</summary>
    public class ESRSData
    {
        public ESRSData(int id, string identifier, string type, int fromFl = 0, int toFl = 0, string radAnnex = "", int number = 0)
        {
            this.Id = id;
            this.Identifier = identifier;
            this.Type = type;
            this.FromFl = fromFl;
            this.ToFl = toFl;
            this.RADAnnex = radAnnex;
            this.Number = number;
            this.SRSRouteItems = new List<ESRSRouteItem>();
        }

        public int Id { get; private set; }
        public string Identifier { get; private set; }
        public string Type { get; private set; }
        public int FromFl { get; private set; }
        public int ToFl { get; private set; }
        public string RADAnnex { get; private set; }
        public int Number { get; private set; }
        public List<ESRSRouteItem> SRSRouteItems { get; private set; }
    }

    /// <summary>A point of an SRS route (SRS_RouteItems row).</summary>
    public class ESRSRouteItem
    {
        public int Id { get; set; }
        public int SRSId { get; set; }
        public int Number { get; set; }
        public IPoint Point { get; set; }
        public ESRSData SRSData { get; private set; }

        /// <summary>Links the item to its route and adds it there, keeping the route's items in Number order.</summary>
        public void SetSRSData(ESRSData srsData)
        {
            this.SRSData = srsData;
            if (!srsData.SRSRouteItems.Contains(this))
            {
                srsData.SRSRouteItems.Add(this);
                srsData.SRSRouteItems.Sort((a, b) => a.Number.CompareTo(b.Number));
            }
        }
    }
}
