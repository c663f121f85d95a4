/*
 * Holds a draft flight specification as a data contract: aircraft, departure, destination and
 * alternate airports with their routes and levels, loads, ETOPS settings, fuel and crew, plus a
 * draft status and note. Two instance helpers turn stored values into ATC text. GetATCSpeed reads
 * the aircraft's true airspeed and its unit, and GetATCFlightLevel combines Flightlevel with
 * FilingFlightLevelUnit. A static helper maps a DraftFlightStatus to localized text from the
 * resource class, so callers need no instance. Incoming members this class does not declare
 * survive a serializer round trip through ExtensionData.
 */
using Selnotix.Domain.Item18;
using SelnoTix.Domain.ServiceInterfaces.Resources;
using System;
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    /// <summary>
    /// Serialized under the contract name FlightSpecification rather than the class name, so
    /// renaming the class leaves the wire format unchanged, while changing Name breaks existing
    /// clients.
    /// </summary>
    [DataContract(Name = "FlightSpecification")]
    public class DTOFlightDraft : IExtensibleDataObject
    {
        [DataMember]
        public DraftFlightStatus DraftFlightStatus { get; set; }

        [DataMember]
        public string DraftNote { get; set; }

        #region Properties

        /// <summary>
        /// GetATCSpeed reads only this property; when it or its TrueAirSpeed is null, that method
        /// returns an empty string.
        /// </summary>
        [DataMember]
        public EDTOAircraft Aircraft { get; set; }

        [DataMember]
        public string ATCCallsign { get; set; }

        [DataMember]
        public EDTOFlightATCData ATCData { get; set; }

        [DataMember]
        public bool IsVFRFlight { get; set; }

        [DataMember]
        public string AutoManual { get; set; }

        [DataMember]
        public string CMD { get; set; }

        [DataMember]
        public string COP { get; set; }

        [DataMember]
        public string FLTNumber { get; set; }

        [DataMember]
        public DateTime DepartureTime { get; set; }

        [DataMember]
        public DateTime EstimatedDepartureTime { get; set; }

        [DataMember]
        public EDTOAirport DepartureAirport { get; set; }

        [DataMember]
        public EDTOAirport DestinationAirport { get; set; }

        // Flight level for first leg of flight
        [DataMember]
        public int Flightlevel { get; set; }

        /// <summary>
        /// Chooses the prefix and digit width that GetATCFlightLevel uses for Flightlevel;
        /// VisualFlightRules ignores the number entirely.
        /// </summary>
        [DataMember]
        public EDTOFlightLevelUnit FilingFlightLevelUnit { get; set; }

        [DataMember]
        public EDTORoute FlightRoute { get; set; }


        // Flight route for the first alternate airport
        [DataMember]
        public EDTORoute ALT1Route { get; set; }

        // Flight route for the second alternate airport
        [DataMember]
        public EDTORoute ALT2Route { get; set; }

        [DataMember]
        public EDTORoute DALTRoute { get; set; }

        /// <summary>
        /// Nullable, unlike the other profile ids, so a missing configuration can be told apart
        /// from an id of zero.
        /// </summary>
        [DataMember]
        public int? MassAndBalanceConfigurationId { get; set; }

        [DataMember]
        public int ClimbProfileId { get; set; }

        [DataMember]
        public int CruiseProfileId { get; set; }

        [DataMember]
        public EDTOCruiseProfile CruiseProfile { get; set; }

        [DataMember]
        public int DescendProfileId { get; set; }

        [DataMember]
        public EDTOAirport ALT1 { get; set; }

        [DataMember]
        public EDTOAirport ALT2 { get; set; }

        [DataMember]
        public EDTOAirport DALT { get; set; }

        [DataMember]
        public int FlightlevelAlt1 { get; set; }

        [DataMember]
        public int FlightlevelAlt2 { get; set; }

        [DataMember]
        public int FlightlevelDAlt { get; set; }

        [DataMember]
        public EDTOPaxCompartmentList PaxCompartmentList { get; set; }

        [DataMember]
        public EDTOCargoCompartmentList CargoCompartmentList { get; set; }

        [DataMember]
        public EDTOWindType SelectedWindType { get; set; }

        [DataMember]
        public int SelectedWindTypeValue { get; set; }

        [DataMember]
        public bool ShouldCarryMaxCargo { get; set; }

        [DataMember]
        public bool AllowCargoOffload { get; set; }

        [DataMember]
        public bool UseETOPS { get; set; }

        [DataMember]
        public string EtopsAlternates { get; set; }

        [DataMember]
        public EDTOETOPSCircleList EtopsCircleList { get; set; }

        [DataMember]
        public bool IncludeEETInATCRemarks { get; set; }

        [DataMember]
        public string TypeOfFlightEnum { get; set; }

        [DataMember]
        public string ATCItem18Code { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public EDTOUser User { get; set; }

        [DataMember]
        public string AccountICAO { get; set; }

        [DataMember]
        public int NumberOfAircrafts { get; set; }

        [DataMember]
        public EDTOCrewCompartmentList Crew { get; set; }

        [DataMember]
        public EDTOFuel Fuel { get; set; }

        [DataMember]
        public EDTOCrewMember Dispatcher { get; set; }
        #endregion Properties

        /// <summary>
        /// The data contract serializer fills this with members it cannot map to this class and
        /// writes them back when serializing, so they are kept across a round trip. It needs no
        /// DataMember because IExtensibleDataObject supplies it.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }

        [DataMember]
        public string Item18Data { get; set; }
        /// <summary>
        /// Builds a speed code from a unit letter and a fixed width. TAS gives N plus four
        /// characters, Mach gives M plus three, and any other unit falls through to K plus four.
        /// Each branch left-pads with zeros and keeps only the trailing characters, e.g. TAS 450
        /// becomes 0000450, then 0450, then N0450; Mach 82 becomes 00082, then M082. Invariant
        /// culture keeps the number's text independent of the machine's locale.
        /// </summary>
        public string GetATCSpeed()
        {
            string retStr = string.Empty;

            if (this.Aircraft != null && this.Aircraft.TrueAirSpeed != null)
            {
                double speed = this.Aircraft.TrueAirSpeed.Value;

                if (this.Aircraft.TrueAirSpeed.Unit == SpeedUnit.TAS)
                {
                    retStr = string.Format("0000{0}", speed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    retStr = string.Format("N{0}", retStr.Substring(retStr.Length - 4));
                }
                else if (this.Aircraft.TrueAirSpeed.Unit == SpeedUnit.Mach)
                {
                    retStr = string.Format("000{0}", speed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    retStr = string.Format("M{0}", retStr.Substring(retStr.Length - 3));
                }
                else
                {
                    retStr = string.Format("0000{0}", speed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    retStr = string.Format("K{0}", retStr.Substring(retStr.Length - 4));
                }

            }

            return retStr;
        }

        /// <summary>
        /// Maps the filing unit to a prefix and a zero-padded width. F and A use three digits (350
        /// gives F350), S and M use four (1130 gives S1130), VisualFlightRules returns VFR whatever
        /// Flightlevel holds, and any other unit yields an empty string. D3 and D4 set only a
        /// minimum width, so larger values keep all their digits.
        /// </summary>
        public string GetATCFlightLevel()
        {
            if (this.FilingFlightLevelUnit == EDTOFlightLevelUnit.FlightLevel)
            {
                return string.Format("F{0}", this.Flightlevel.ToString("D3"));
            }
            else if (this.FilingFlightLevelUnit == EDTOFlightLevelUnit.PlainAltitude)
            {
                return string.Format("A{0}", this.Flightlevel.ToString("D3"));
            }
            else if (this.FilingFlightLevelUnit == EDTOFlightLevelUnit.StandardMetricLevel)
            {
                return string.Format("S{0}", this.Flightlevel.ToString("D4"));
            }
            else if (this.FilingFlightLevelUnit == EDTOFlightLevelUnit.PlaintAltitude_M)
            {
                return string.Format("M{0}", this.Flightlevel.ToString("D4"));
            }
            else if (this.FilingFlightLevelUnit == EDTOFlightLevelUnit.VisualFlightRules)
            {
                return "VFR";
            }

            return string.Empty;
        }

        /// <summary>
        /// Ready, InProgress, Waiting and NotReady map to their own resource strings. Every other
        /// value, including undefined numbers, returns the PERMIT_MISSING text. Lookups use the
        /// resource class's Culture setting.
        /// </summary>
        public static string GetDraftFlightStatusAsString(DraftFlightStatus status)
        {
            if (status == DraftFlightStatus.Ready)
            {
                return DTOFlightDraftTextResources.READY;
            }
            if (status == DraftFlightStatus.InProgress)
            {
                return DTOFlightDraftTextResources.IN_PROGRESS;
            }
            if (status == DraftFlightStatus.Waiting)
            {
                return DTOFlightDraftTextResources.WAITING;
            }
            if (status == DraftFlightStatus.NotReady)
            {
                return DTOFlightDraftTextResources.NOT_READY;
            }
            return DTOFlightDraftTextResources.PERMIT_MISSING;
        }
    }
}
