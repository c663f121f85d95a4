/*
 * Abstract base for aircraft certifications, holding a name plus an emergency flight distance and
 * time in the unit library's length and time types.
 */
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData
{
    public abstract class AircraftViewerAircraftCertification
    {
        public string CertificationName { get; set; }
        public ASLength EmergencyFlightDistance { get; set; }
        public ASTime EmergencyFlightTime { get; set; }
    }
}
