using System.Linq;
using SelnoTix.Foundation.BeldeZa.Helpers;

namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference
{
    // Members of the NM service data contracts that the ICAO FPL lite form (SelnoTix.Applications.ICAOFlightPlanningLite) fills and reads.

    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOATCFlightSupplementaryInfo", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOATCFlightSupplementaryInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PersonsOnBoard { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PilotInComand { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Remarks { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOSphericPoint", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOSphericPoint {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public double Latitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double Longitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double Elevation { get; set; }
    }

    public partial class EDTOFlightATCData {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public EDTOATCFlightSupplementaryInfo ATCSupplementaryInfo { get; set; }
    }

    public partial class EDTOFlightTimes {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOTime ATCEndurance { get; set; }
    }

    public partial class EDTOAirport {
        /// <summary>The airport's ICAO code under the name the domain airports use.</summary>
        public string Identifier { get => ICAOCode; set => ICAOCode = value; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOSphericPoint Position { get; set; }
    }

    public partial class EDTOAircraft {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string AircraftName { get; set; }
    }

    public partial class EDTOAircraftATCInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Remarks { get; set; }
    }

    public partial class EDTORadioAndNavigationEquipment {
        /// <summary>Sets the equipment flags from an ICAO item 10a code (e.g. "SDFGRW"); letters not in it are cleared.</summary>
        public void SelectEquipments(string equipmentCode) =>
            CopyFlags(new FlightPlanValidationAndRouteAssistanceServiceReferenceHelper().GetAircraftEquipment(equipmentCode).RadioAndNavEquipment ?? new EDTORadioAndNavigationEquipment(), this);

        internal static void CopyFlags<T>(T from, T to)
        {
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite && p.Name != "ExtensionData"))
                property.SetValue(to, property.GetValue(from));
        }
    }

    public partial class EDTOSSREquipment {
        /// <summary>Sets the surveillance capabilities from an ICAO item 10b code (e.g. "SB1").</summary>
        public void SelectEquipments(string equipmentCode) =>
            EDTORadioAndNavigationEquipment.CopyFlags(new FlightPlanValidationAndRouteAssistanceServiceReferenceHelper().GetSurveillanceEquipment(equipmentCode), this);
    }

    public partial class EDTOFlightSpecification {
        /// <summary>The item 15 cruising speed: N followed by four digits of knots, M and three digits of Mach hundredths, K and four digits of km/h; empty without a speed.</summary>
        public string GetATCSpeed()
        {
            if (Aircraft == null || Aircraft.TrueAirSpeed == null)
                return string.Empty;
            var speed = Aircraft.TrueAirSpeed;
            string digits = ((int)System.Math.Round(speed.Unit == SpeedUnit.Mach && speed.Value < 10 ? speed.Value * 100 : speed.Value)).ToString();
            switch (speed.Unit)
            {
                case SpeedUnit.Mach: return "M" + digits.PadLeft(3, '0');
                case SpeedUnit.KilometersHour: return "K" + digits.PadLeft(4, '0');
                default: return "N" + digits.PadLeft(4, '0');
            }
        }

        /// <summary>The item 15 cruising level in the filing unit (F350, A045, S1130, M0840, VFR).</summary>
        public string GetATCFlightLevel()
        {
            switch (FilingFlightLevelUnit)
            {
                case EDTOFlightLevelUnit.FlightLevel: return "F" + Flightlevel.ToString("D3");
                case EDTOFlightLevelUnit.PlainAltitude: return "A" + Flightlevel.ToString("D3");
                case EDTOFlightLevelUnit.StandardMetricLevel: return "S" + Flightlevel.ToString("D4");
                case EDTOFlightLevelUnit.PlaintAltitude_M: return "M" + Flightlevel.ToString("D4");
                case EDTOFlightLevelUnit.VisualFlightRules: return "VFR";
                default: return string.Empty;
            }
        }
    }
}

namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference
{
    /// <summary>The item 18 fields: read as an array by the request helper, edited as a list by the ICAO FPL lite form.</summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfEDTOATCOtherItemField", Namespace="http://SelnoTix/TrayWS/NMService/201312", ItemName="EDTOATCOtherItemField")]
    public class EDTOATCOtherItemFieldCollection : System.Collections.Generic.List<EDTOATCOtherItemField> {
        public EDTOATCOtherItemFieldCollection() { }
        public EDTOATCOtherItemFieldCollection(System.Collections.Generic.IEnumerable<EDTOATCOtherItemField> fields) : base(fields) { }
        public int Length => Count;
        public static implicit operator EDTOATCOtherItemFieldCollection(EDTOATCOtherItemField[] fields) => fields == null ? null : new EDTOATCOtherItemFieldCollection(fields);
    }

    public partial class EDTOATCOtherItemFieldList {
        /// <summary>The item 18 text: the fields as KEY/text, separated by spaces.</summary>
        public override string ToString() =>
            string.Join(" ", (ATCOtherItemFields ?? new EDTOATCOtherItemFieldCollection()).Select(f => f.Key.Replace("/", "").Trim() + "/" + f.Text));
    }
}
