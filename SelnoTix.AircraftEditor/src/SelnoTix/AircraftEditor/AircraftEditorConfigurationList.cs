/*
 * Holds a list of aircraft editor configurations, created empty and replaceable through its
 * setter.
 */
using System.Collections.Generic;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorConfigurationList
    {
        public AircraftEditorConfigurationList()
        {
            Configurations = new List<AircraftEditorConfiguration>();
        }

        public  List<AircraftEditorConfiguration> Configurations { get; set; }
    }
}
