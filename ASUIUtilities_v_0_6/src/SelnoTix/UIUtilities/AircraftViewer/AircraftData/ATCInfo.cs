using System.Collections.Generic;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    /// <summary>
    /// Dinghies and OtherInformation are created in the constructor, but FAARemarks starts null.
    /// </summary>
    public class ATCInfo {
        public ATCInfo() {
            Dinghies = new DinghiesInfo();
            OtherInformation = new List<OtherInfo>();
        }

        // The following properties pertain to 3/18 field -- Aircraft Equipment
        public string ColorAndMarkings { get; set; }

        public string EmergencyRadio { get; set; }

        public string Equipment { get; set; }

        /// <summary>
        /// Field 18 FAA Equipment
        /// </summary>
        public string FAAEquipment { get; set; }

        /// <summary>
        /// Fields 18 FAA Remarks
        /// </summary>
        public List<string> FAARemarks { get; set; }

        public string Ident { get; set; }

        public string Jackets { get; set; }

        public List<OtherInfo> OtherInformation { get; set; }

        /// <summary>
        /// Field 18 Remarks
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Field 8.A Flight Rules [I|V]
        /// </summary>
        public string Rules { get; set; }

        /// <summary>
        /// Field 18 SSR
        /// </summary>
        public string SSR { get; set; }

        // The following properties pertain to 3/18 field -- Survival Equipment
        public string SurvivalEquipment { get; set; }

        /// <summary>
        /// Field 9 Type of Aircraft, Wake Turbulence
        /// </summary>
        public string TypeOfAircraft { get; set; }

        /// <summary>
        /// The default "Type of Flight" -- will typically be shown in the ATS dialog when putting information
        /// into the ATC fields.
        /// </summary>
        public ATCTypeOfFlight DefaultTypeOfFlight { get; set; }

        /// <summary>
        /// Field 18 Wake Turbulence Category
        /// </summary>
        public string WakeTurbulenceCategory { get; set; }

        /// <summary>
        /// Non-null after construction unless it is replaced.
        /// </summary>
        public DinghiesInfo Dinghies { get; set; }
    }
}
