/*
 * Wraps the list of configurations for an aircraft type; the constructor makes it empty rather
 * than null.
 */
using System.Collections.Generic;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerConfigurationList {
        public AircraftViewerConfigurationList() {
            Configurations = new List<AircraftViewerConfiguration>();
        }

        public List<AircraftViewerConfiguration> Configurations { get; set; }
    }
}
