/*
 * Holds a list of descent steps that is created empty; the list can be filled but not replaced.
 */
using System.Collections.Generic;

namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    public class AircraftViewerDepressurizationDescentData
    {
        public List<AircraftViewerDepressurizationDescentStepData> DepressurizationDescentSteps { get; }

        public AircraftViewerDepressurizationDescentData()
        {
            DepressurizationDescentSteps = new List<AircraftViewerDepressurizationDescentStepData>();
        }
    }
}
