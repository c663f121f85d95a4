/*
 * Holds one availability record as plain settable properties with no checks or logic of its own.
 * FromTime and ToTime are nullable, so a record may lack either end of its period, and IsAvailable
 * is false until set.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSIDSTARAvailability
{
    /// <summary>
    /// Availability of a SID/STAR/approach of an airport in a period (sidstaravlb.csv).
    /// </summary>
    public class ESIDSTARAvailability : IESIDSTARAvailability
    {
        public IAirport Airport { get; set; }
        public IAirport FromToAirport { get; set; }
        public string ProcedureIdent { get; set; }
        public string PointId { get; set; }
        public string Runway { get; set; }
        public DateTime? FromTime { get; set; }
        public DateTime? ToTime { get; set; }
        public bool IsAvailable { get; set; }
        public string Remarks { get; set; }
        public string TypeOfAircraft { get; set; }
    }
}
