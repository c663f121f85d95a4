using System;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.Domain.DraftFlight.Entity
{
    /// <summary>
    /// What a draft flight file (.fplx) holds beside the flight: its status, note and save time,
    /// and where the flight planning got it from.
    /// </summary>
    public class EDraftFlightMetaData
    {
        public DraftFlightStatus Status { get; set; }
        public string DraftFlightNote { get; set; }
        public DateTime SavedTime { get; set; }
        public string DraftFlightSourcePath { get; set; }
        public DraftFlightSource Source { get; set; }
    }
}
