/*
 * Holds the SID, STAR and approach data of one route, as plain settable properties for the FLT
 * file code to fill and read. Nothing is checked or derived here.
 */
using System.Collections.Generic;
using SelnoTix.LegacyFoundation.LanvaDex;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// The departure, arrival and approach procedures of a route as the FLT file takes them: idents,
    /// runways, transition points, procedure points and distances (NM).
    /// </summary>
    public class FLTSIDSTARRouteData
    {
        public string ATCRoute { get; set; }
        public string SidSource { get; set; }
        public string StarSource { get; set; }

        /// <summary>
        /// Departure group: the SID, its runway, the departure procedure type, the transition
        /// point, the point list and the total distance.
        /// </summary>
        public string SIDIdentifier { get; set; }
        public string DepartureRunway { get; set; }
        public FLTFile.DepType DepartureProcedureType { get; set; }
        public string DeparturePointIdentifier { get; set; }
        public string DepartureInfo { get; set; }
        /// <summary>
        /// The point lists start empty, so a route without a procedure has zero points instead of
        /// null, unless a caller assigns null.
        /// </summary>
        public List<FLTPoint> SIDPoints { get; set; } = new List<FLTPoint>();
        public double SIDDistance { get; set; }

        /// <summary>
        /// Arrival group, built the same way as the departure group but without a procedure type.
        /// </summary>
        public string STARIdentifier { get; set; }
        public string DestinationRunway { get; set; }
        public string ArrivalPointIdentifier { get; set; }
        public string ArrivalInfo { get; set; }
        public List<FLTPoint> STARPoints { get; set; } = new List<FLTPoint>();
        public double STARDistance { get; set; }

        /// <summary>
        /// Approach group: the approach and its path idents, with their points and distance.
        /// </summary>
        public string ApproachIdentifier { get; set; }
        public string ApproachPathIdentifier { get; set; }
        public List<FLTPoint> ApproachPoints { get; set; } = new List<FLTPoint>();
        public double ApproachDistance { get; set; }
    }
}
