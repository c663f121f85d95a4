/*
 * Holds every setting of one aircraft for the viewer: identification, owner, costs and deviations,
 * reserve and route strings, certifications, mass data, fuel masses, per-phase performance
 * profiles and notes. The constructor creates the type, flight log and ATC info objects and empty
 * climb, cruise, descent and holding lists. ETOPS profiles, custom settings and certifications are
 * not created there and start null until assigned.
 */
using System.Collections.Generic;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.DescentProfiles;
using SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles;
using SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.UIUtilities.CustomSettingsSelector;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData
{
    public class AircraftViewerAircraftData
    {
        /// <summary>
        /// As a const, this value is compiled into any code that reads it, so changing it requires
        /// rebuilding those callers.
        /// </summary>
        public const int MaxCustomSettingsStringLength = 25;

        /// <summary>
        /// Callers may replace any of these objects later. The profile properties are typed as
        /// IEnumerable, so code reading them should not assume they hold a List.
        /// </summary>
        public AircraftViewerAircraftData()
        {
            this.Type = new AircraftViewerAircraftType();
            this.FlightLog = new AircraftViewerFlightLog();
            this.ATCInfo = new ATCInfo();
            this.ClimbProfiles = new List<AircraftViewerClimbProfileData>();
            this.CruiseProfiles = new List<AircraftViewerCruiseProfileData>();
            this.DescentProfiles = new List<AircraftViewerDescentProfileData>();
            this.HoldingProfiles = new List<AircraftViewerHoldingProfileData>();
        }

        public string AircraftName { get; set; }
        public string TailNumber { get; set; }
        public IUser User { get; set; }
        public AircraftViewerAircraftType Type { get; set; }
        public Price OperationalCost { get; set; }
        public double FuelBurnDeviation { get; set; }
        public double SpeedDeviation { get; set; }
        public List<CustomSetting> CustomSettings { get; set; }
        public string AlternateCBAccount { get; set; }
        public string CustomDataSetFolder { get; set; }
        public string CompanyRouteType { get; set; }
        public string RouteReserveSTD { get; set; }
        public string DPPRouteReserve { get; set; }
        public string DPPAltRouteReserve { get; set; }
        public int SingleEngineOpsGlideRatio { get; set; }
        public bool ShouldPrintSingleEngineOpsReport { get; set; }
        public AircraftViewerFlightLog FlightLog { get; set; }
        public string AircraftMobileNumber { get; set; }
        public List<AircraftViewerAircraftCertification> AircraftCertifications { get; set; }
        public ATCInfo ATCInfo { get; set; }
        public MassAndBalanceData MassAndBalanceData { get; set; }
        public ASMass MinAlternateFuel { get; set; }
        public ASMass ExtraDestinationApproachFuel { get; set; }
        public ASMass ExtraAlternateApproachFuel { get; set; }
        public IEnumerable<AircraftViewerClimbProfileData> ClimbProfiles { get; set; }
        public IEnumerable<AircraftViewerCruiseProfileData> CruiseProfiles { get; set; }
        public IEnumerable<AircraftViewerDescentProfileData> DescentProfiles { get; set; }
        public IEnumerable<AircraftViewerHoldingProfileData> HoldingProfiles { get; set; }
        public IEnumerable<AircraftViewerETOPSProfileData> ETOPSProfiles { get; set; }
        public ASMass ETOPSExtraApproachFuel { get; set; }
        public string Notes { get; set; }
    }
}
