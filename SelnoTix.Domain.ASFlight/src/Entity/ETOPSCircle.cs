using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASFlight.Entity
{
    /// <summary>
    /// A circle around an ETOPS airport: its radius as a distance or a flight time, and whether it
    /// is drawn on the crew briefing (CB) and on the map.
    /// </summary>
    public class EETOPSCircle : IEETOPSCircle
    {
        public TypeOfETOPSCircle TypeOfCircle { get; set; }
        public ASLength FlightDistance { get; set; }
        public TimeSpan FlightTime { get; set; }
        public bool ShowOnCB { get; set; }
        public bool ShowOnMap { get; set; }
    }
}
