using System;
using SelnoTix.Domain.ASNAV.Entity.OrganizedTracks;

namespace SelnoTix.Domain.ASNAV.Entity
{
    /// <summary>
    /// One part ("NAT-1/3", ...) of a North Atlantic Track message: its text, header and tracks
    /// </summary>
    public class ENATTrackMessagePart
    {
        public string Text { get; set; }
        public ENATTrackMessageHeader Header { get; set; }
        public EOrganizedTrackCollection Tracks { get; set; }
    }

    public class ENATTrackMessageHeader
    {
        public ENATTrackMessageHeaderValidity Validity { get; set; }
        public ENATTrackMessageHeaderFLSLine FLSLine { get; set; }
    }

    public class ENATTrackMessageHeaderValidity
    {
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }

    /// <summary>The header line with the flight level band ("FLS 310/390")</summary>
    public class ENATTrackMessageHeaderFLSLine
    {
        public string Text { get; set; }
        public int MinimumLevel { get; set; }
        public int MaximumLevel { get; set; }
    }

    public class ENATTrackMessageHeaderPartLine
    {
        public string Text { get; set; }
    }

    /// <summary>A user-defined waypoint as a line of usernav.csv</summary>
    public class UserDefinedWaypointDTO
    {
        public string Ident { get; set; }
        public string Icao { get; set; }
        public double Frequency { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public short MagneticVariation { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string NoInUse8 { get; set; }
        public string Comment { get; set; }
    }
}
