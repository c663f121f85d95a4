/*
 * Settings for a flight log: its orientation and three template text file names, for the top, Nav
 * and end parts.
 */
using SelnoTix.UIUtilities.AircraftViewer.Enums;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerFlightLog {
        public FlightLogOrientation FlightLogOrientation { get; set; }

        public string TemplateTopTextFileName { get; set; }

        public string TemplateNavTextFileName { get; set; }

        public string TemplateEndTextFileName { get; set; }
    }
}
