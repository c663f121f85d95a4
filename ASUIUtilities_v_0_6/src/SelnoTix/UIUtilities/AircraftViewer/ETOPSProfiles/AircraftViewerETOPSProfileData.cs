/*
 * The cruise profile data plus the ETOPS settings: descent steps, ice and anti-ice percentages,
 * APU fuel per hour, and file and template names.
 */
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles
{
    public class AircraftViewerETOPSProfileData : AircraftViewerCruiseProfileData
    {
        public AircraftViewerDepressurizationDescentData DepressurizationDescentData { get; set; }
        public double IceDragInPercent { get; set; }
        public double AntiIceInPercent { get; set; }
        public ASMass APUFuelPerHour { get; set; }
        public string FileName { get; set; }
        public string BasedOnTemplateName { get; set; }
    }
}
