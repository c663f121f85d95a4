/*
 * Mutable data holder for one aircraft as edited: identity, type, costs, route and reserve
 * settings, certifications, ATCInfo and mass and balance data. It also holds a legacy block of
 * fuel masses, profiles and notes. Only Type and FlightLog are created by the constructor; every
 * other reference property starts null until assigned.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.DescentProfiles;
using SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles;
using SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles;
using SelnoTix.UIUtilities.CustomSettingsSelector;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Time;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorAircraftData
    {
        /// <summary>
        /// Type and FlightLog are never null on a new instance. AircraftEditorAircraftType has no
        /// constructor, so Type.ConfigurationList still starts null.
        /// </summary>
        public AircraftEditorAircraftData()
        {
            Type = new AircraftEditorAircraftType();
            FlightLog = new AircraftEditorFlightLog();
        }

        public IUser User { get; set; }
        public string AircraftName { get; set; }
        public string AircraftTail { get; set; }
        /// <summary>
        /// Settable, so it can be replaced with null after construction; the copy dialog reads it
        /// through Type?.
        /// </summary>
        public AircraftEditorAircraftType Type { get; set; }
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
        public AircraftEditorFlightLog FlightLog { get; set; }
        public string AircraftMobileNumber { get; set; }
        /// <summary>
        /// Typed as the abstract base, so one list can hold ETOPS and adequate certifications side
        /// by side.
        /// </summary>
        public List<AircraftEditorAircraftCertification> AircraftCertifications { get; set; }
        public ATCInfo ATCInfo { get; set; }
        public MassAndBalanceData MassAndBalanceData { get; set; }

        #region Legacy Ext

        public ASMass MinAlternateFuel { get; set; }
        public ASMass ExtraDestinationApproachFuel { get; set; }
        public ASMass ExtraAlternateApproachFuel { get; set; }

        public IEAircraft Aircraft { get; set; }
        public List<AircraftViewerClimbProfileData> ClimbProfiles { get; set; }
        public List<AircraftViewerCruiseProfileData> CruiseProfiles { get; set; }
        public List<AircraftViewerDescentProfileData> DescentProfiles { get; set; }
        public List<AircraftViewerHoldingProfileData> HoldingProfiles { get; set; }
        public List<AircraftViewerETOPSProfileData> ETOPSProfiles { get; set; }
        public ASMass ETOPSExtraApproachFuel { get; set; }
        /// <summary>
        /// The notes validator splits its text on Environment.NewLine and throws on null, so a null
        /// Notes value must be handled before validating it.
        /// </summary>
        public string Notes { get; set; }
        public System.Guid BannerGuid { get; set; }
        #endregion
    }

    /// <summary>
    /// Amount paired with its currency; nothing here converts between currencies.
    /// </summary>
    public class Price
    {
        public double Value { get; set; }
        public Currency Currency { get; set; }
    }
}
