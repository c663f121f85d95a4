/*
 * Holds a flight log's orientation and the file names of its top, nav and end text templates,
 * without change notification.
 */
using System;
using SelnoTix.UIUtilities.AircraftViewer.Enums;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorFlightLog
    {
        public FlightLogOrientation FlightLogOrientation { get; set; }

        public String TemplateTopTextFileName { get; set; }

        public String TemplateNavTextFileName { get; set; }

        public String TemplateEndTextFileName { get; set; }
    }
}
