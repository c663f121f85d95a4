/*
 * Turns an aircraft's flight-plan ATC data into the route client's Equipment object, which holds
 * aircraft equipment and surveillance equipment. Aircraft equipment reads the letter string in
 * ATCInfo.Equipment, plus the PBN, NAV, COM and DAT subfields that AtcItem18Helper pulls from the
 * joined OtherInfo text. Surveillance equipment reads the SSR string. Every capability is found by
 * substring or chunk search over those strings, so each getter rescans its string on its own and
 * no state is shared between calls. A missing aircraft, ATCInfo or string gives objects as
 * constructed and false flags.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.RoutesOpenAPI.Client;

namespace SelnoTix.Controller.RouteDataController.RouteService
{
    public static class AircraftEquipmentHelper
    {
        /// <summary>
        /// Both halves are built from the same aircraft independently. A null aircraft still yields
        /// an Equipment whose parts carry only false flags, constructed sub-objects and null
        /// subfield texts.
        /// </summary>
        public static Equipment GetEquipment(Domain.Aircraft.EAircraft aircraft)
        {
            return new Equipment
            {
                AircraftEquipment     = GetAircraftEquipment(aircraft),
                AircraftSurveillanceEquipment = GetAircraftSurveillanceEquipment(aircraft)
            };
        }

        private static AircraftEquipment GetAircraftEquipment(Domain.Aircraft.EAircraft aircraft)
        {
            // This is empty when there is no PBN/ subfield, and then every PBN flag below comes
            // out false.
            var pbnString = GetAircraftOtherInfoPBNString(aircraft);
            // The plain letter string comes from ATCInfo.Equipment, not from the OtherInfo
            // subfields.
            var radioAndNavString = GetAircraftOtherInfoRadioAndNavString(aircraft);

            // NAV, COM and DAT start as null and are filled below only when their subfield has
            // text, so an absent or empty subfield leaves null rather than an empty string.
            var aircraftEquipment = new AircraftEquipment()
            {
                PerformanceBasedNavigation = GetPerformanceBasedNavigation(pbnString),
                RadioAndNavEquipment       = GetRadioAndNavEquipment(radioAndNavString),
                NavigationEquipment        = null,
                CommunicationEquipment     = null,
                Datalink                   = null
            };

            // Each call rejoins and rescans the whole OtherInfo list. Repeated subfields come back
            // joined by single spaces: two COM/ entries 'X' and 'Y' give 'X Y'.
            var navEquipment = AtcItem18Helper.GetSubFieldValue("NAV", aircraft?.ATCInfo?.OtherInfo);
            var comEquipment = AtcItem18Helper.GetSubFieldValue("COM", aircraft?.ATCInfo?.OtherInfo);
            var datEquipment = AtcItem18Helper.GetSubFieldValue("DAT", aircraft?.ATCInfo?.OtherInfo);

            if (!string.IsNullOrEmpty(navEquipment))
            {
                aircraftEquipment.NavigationEquipment = navEquipment;
            }

            if (!string.IsNullOrEmpty(comEquipment))
            {
                aircraftEquipment.CommunicationEquipment = comEquipment;
            }

            if (!string.IsNullOrEmpty(datEquipment))
            {
                // The whole DAT/ value becomes one array element and is not split on spaces, so
                // 'CPDLC SV' is a single capability string.
                aircraftEquipment.Datalink = new DatalinkCapabilities()
                {
                    Capabilities = new[] { datEquipment }
                };
            }

            return aircraftEquipment;
        }

        /// <summary>
        /// Each flag is an independent scan for one two-character code, and no code implies
        /// another. For example, 'B1' sets Rnav5_All but leaves Rnav5_GNSS and the other RNAV5
        /// flags false unless their own codes also appear.
        /// </summary>
        internal static PerformanceBasedNavigation GetPerformanceBasedNavigation(string pbnString)
        {
            return new PerformanceBasedNavigation()
            {
                Rnav10               = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV10),
                Rnav5_All            = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV5All),
                Rnav2_All            = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV2All),
                Rnav1_All            = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV1All),
                Rnp1_All             = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNP1All),
                Rnp4                 = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNP4),
                Rnp_Approach         = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNPApproach),
                Rnav1_DMEDME         = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV1DMEDME),
                Rnav1_DMEDMEIRU      = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV1DMEDMEIRU),
                Rnav1_GNSS           = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV1GNSS),
                Rnav2_DMEDME         = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV2DMEDME),
                Rnav2_DMEDMEIRU      = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV2DMEDMEIRU),
                Rnav2_GNSS           = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV2GNSS),
                Rnav5_DME            = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV5DME),
                Rnav5_GNSS           = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV5GNSS),
                Rnav5_INS_Or_IRS     = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV5INSOrIRS),
                Rnav5_LoranC         = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV5LoranC),
                Rnav5_VORDME         = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNAV5VORDME),
                Rnp1_DME             = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNP1DME),
                Rnp1_DMEIRU          = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNP1DMEIRU),
                Rnp1_GNSS            = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNP1GNSS),
                Rnp_Approach_BAROVNAV = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNPApproachBAROVNAV),
                Rnp_AR_Approach_WithoutRF = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNPARApproachWithoutRF),
                Rnp_AR_Approach_WithRF = IsAircraftEquipedWithSpecificPBNEquipment(pbnString, PBNCapabilitiesEnum.RNPARApproachWithRF)
                
            };
        }

        private static string GetAircraftOtherInfoPBNString(IEAircraft aircraft)
        {
            // GetSubFieldValue returns null when there is no OtherInfo or no PBN/ header. That
            // null is mapped to empty so the PBN parser gets a single no-data value.
            return AtcItem18Helper.GetSubFieldValue("PBN", aircraft?.ATCInfo?.OtherInfo) ?? string.Empty;
        }

        /// <summary>
        /// Single letters are answered by IsAircraftEquipedWithSpecificRadioAndNavEquipment, while
        /// letter-digit pairs in the P, E, J and M groups go to dedicated getters. The lone-N rule
        /// in the letter check does not apply to those getters, so 'NJ1' still sets Atn_VDL_Mode2.
        /// </summary>
        internal static RadioAndNavEquipment GetRadioAndNavEquipment(string radioAndNavString)
        {
            return new RadioAndNavEquipment()
            {
                RcpEquipment    = GetRCPEquipment(radioAndNavString),
                AcarsEquipment  = GetACARSEquipment(radioAndNavString),
                Adf             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.ADF),
                CpdlcEquipment  = GetCPDLCEquipment(radioAndNavString),
                Dme             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.DME),
                GbasLandingSystem = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.GBASLandingSystem),
                Gnss            = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.GNSS),
                Hfrtf           = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.HFRTF),
                Ils             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.ILS),
                Ins             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.INS),
                Loran           = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.LORAN),
                Lpv             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.LPV),
                Mls             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.MLS),
                Mnps            = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.MNPS),
                Other           = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.Other),
                Pbn             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.PBN),
                RtfEquipment    = GetRTFEquipment(radioAndNavString),
                Rvsm            = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.RVSM),
                StandardEquipment = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.StandardEquipment),
                Tacan           = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.TACAN),
                Uhf             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.UHF),
                Vhf             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.VHF),
                Vhf833Spacing   = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.VHF833Spacing),
                Vor             = IsAircraftEquipedWithSpecificRadioAndNavEquipment(radioAndNavString, RadioAndNavEquipmentEnum.VOR)
            };
        }

        /// <summary>
        /// Rcp1 to Rcp9 are set by an ordinal, case-sensitive search for each pair anywhere in the
        /// string, and several can be true at once: 'SDGP2P4' sets Rcp2 and Rcp4. A null or empty
        /// string returns the object as constructed.
        /// </summary>
        internal static RCPEquipment GetRCPEquipment(string radioAndNavEquipmentString)
        {
            var rcpEquipment = new RCPEquipment();

            if (string.IsNullOrEmpty(radioAndNavEquipmentString))
            {
                return rcpEquipment;
            }

            if (radioAndNavEquipmentString.IndexOf("P1", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp1 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P2", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp2 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P3", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp3 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P4", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp4 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P5", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp5 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P6", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp6 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P7", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp7 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P8", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp8 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("P9", StringComparison.Ordinal) >= 0)
            {
                rcpEquipment.Rcp9 = true;
            }

            return rcpEquipment;
        }

        /// <summary>
        /// This follows the same pattern for M1 to M3. Each pair found sets its own flag, and the
        /// others stay as constructed.
        /// </summary>
        internal static RTFEquipment GetRTFEquipment(string radioAndNavEquipmentString)
        {
            var rtfEquipment = new RTFEquipment();

            if (string.IsNullOrEmpty(radioAndNavEquipmentString))
            {
                return rtfEquipment;
            }

            if (radioAndNavEquipmentString.IndexOf("M1", StringComparison.Ordinal) >= 0)
            {
                rtfEquipment.SATCOM_INMARSAT = true;
            }

            if (radioAndNavEquipmentString.IndexOf("M2", StringComparison.Ordinal) >= 0)
            {
                rtfEquipment.SATCOM_MTSAT = true;
            }

            if (radioAndNavEquipmentString.IndexOf("M3", StringComparison.Ordinal) >= 0)
            {
                rtfEquipment.SATCOM_IRDIUM = true;
            }

            return rtfEquipment;
        }

        /// <summary>
        /// This follows the same pattern for E1 to E3. For example, 'SE1E3' sets FMCWPR and PDC and
        /// leaves DFIS as constructed.
        /// </summary>
        internal static ACARSEquipment GetACARSEquipment(string radioAndNavEquipmentString)
        {
            var acarsEquipment = new ACARSEquipment();

            if (string.IsNullOrEmpty(radioAndNavEquipmentString))
            {
                return acarsEquipment;
            }

            if (radioAndNavEquipmentString.IndexOf("E1", StringComparison.Ordinal) >= 0)
            {
                acarsEquipment.FMCWPR = true;
            }

            if (radioAndNavEquipmentString.IndexOf("E2", StringComparison.Ordinal) >= 0)
            {
                acarsEquipment.DFIS = true;
            }

            if (radioAndNavEquipmentString.IndexOf("E3", StringComparison.Ordinal) >= 0)
            {
                acarsEquipment.PDC = true;
            }

            return acarsEquipment;
        }

        /// <summary>
        /// J1 to J7 each map to one flag. For example, 'SJ1J5' sets Atn_VDL_Mode2 and
        /// Fans1a_SATCOM_INMARSAT.
        /// </summary>
        internal static CPDLCEquipment GetCPDLCEquipment(string radioAndNavEquipmentString)
        {
            var cpdlcEquipment = new CPDLCEquipment();

            if (string.IsNullOrEmpty(radioAndNavEquipmentString))
            {
                return cpdlcEquipment;
            }

            if (radioAndNavEquipmentString.IndexOf("J1", StringComparison.Ordinal) >= 0)
            {
                cpdlcEquipment.Atn_VDL_Mode2 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("J2", StringComparison.Ordinal) >= 0)
            {
                cpdlcEquipment.Fans1a_HFDL = true;
            }

            if (radioAndNavEquipmentString.IndexOf("J3", StringComparison.Ordinal) >= 0)
            {
                cpdlcEquipment.Fans1a_VDL_ModeA = true;
            }

            if (radioAndNavEquipmentString.IndexOf("J4", StringComparison.Ordinal) >= 0)
            {
                cpdlcEquipment.Fans1a_VDL_Mode2 = true;
            }

            if (radioAndNavEquipmentString.IndexOf("J5", StringComparison.Ordinal) >= 0)
            {
                cpdlcEquipment.Fans1a_SATCOM_INMARSAT = true;
            }

            if (radioAndNavEquipmentString.IndexOf("J6", StringComparison.Ordinal) >= 0)
            {
                cpdlcEquipment.Fans1a_SATCOM_MTSAT = true;
            }

            if (radioAndNavEquipmentString.IndexOf("J7", StringComparison.Ordinal) >= 0)
            {
                cpdlcEquipment.Fans1a_SATCOM_IRDIUM = true;
            }

            return cpdlcEquipment;
        }

        /// <summary>
        /// Answers one equipment question using plain string Contains checks, which are ordinal and
        /// case-sensitive, so lowercase letters never match.
        /// </summary>
        internal static bool IsAircraftEquipedWithSpecificRadioAndNavEquipment(
            string radioAndNavEquipmentString,
            RadioAndNavEquipmentEnum radioAndNavEquipment)
        {
            if (string.IsNullOrEmpty(radioAndNavEquipmentString))
            {
                return false;
            }

            // Only a string that is exactly 'N' gets past this check while containing N. Any other
            // string with an N, such as 'SDN', makes every query false, None included. A lone 'N'
            // answers true for None and false for everything else, because it holds no other
            // letter.
            if (radioAndNavEquipmentString.Contains("N") && radioAndNavEquipmentString != "N")
            {
                return false;
            }

            switch (radioAndNavEquipment)
            {
                case RadioAndNavEquipmentEnum.None:
                    return radioAndNavEquipmentString == "N";
                // S alone makes StandardEquipment, VHF, ILS and VOR true. VHF, ILS and VOR also
                // accept their own letters V, L and O, so 'DL' gives ILS true but
                // StandardEquipment false.
                case RadioAndNavEquipmentEnum.StandardEquipment:
                    return radioAndNavEquipmentString.Contains("S");
                case RadioAndNavEquipmentEnum.VHF:
                    return radioAndNavEquipmentString.Contains("S") ||
                           radioAndNavEquipmentString.Contains("V");
                case RadioAndNavEquipmentEnum.GBASLandingSystem:
                    return radioAndNavEquipmentString.Contains("A");
                case RadioAndNavEquipmentEnum.LPV:
                    return radioAndNavEquipmentString.Contains("B");
                case RadioAndNavEquipmentEnum.LORAN:
                    return radioAndNavEquipmentString.Contains("C");
                case RadioAndNavEquipmentEnum.DME:
                    return radioAndNavEquipmentString.Contains("D");
                case RadioAndNavEquipmentEnum.ADF:
                    return radioAndNavEquipmentString.Contains("F");
                case RadioAndNavEquipmentEnum.GNSS:
                    return radioAndNavEquipmentString.Contains("G");
                case RadioAndNavEquipmentEnum.HFRTF:
                    return radioAndNavEquipmentString.Contains("H");
                case RadioAndNavEquipmentEnum.INS:
                    return radioAndNavEquipmentString.Contains("I");
                case RadioAndNavEquipmentEnum.MLS:
                    return radioAndNavEquipmentString.Contains("K");
                case RadioAndNavEquipmentEnum.ILS:
                    return radioAndNavEquipmentString.Contains("S") ||
                           radioAndNavEquipmentString.Contains("L");
                case RadioAndNavEquipmentEnum.VOR:
                    return radioAndNavEquipmentString.Contains("S") ||
                           radioAndNavEquipmentString.Contains("O");
                case RadioAndNavEquipmentEnum.PBN:
                    return radioAndNavEquipmentString.Contains("R");
                case RadioAndNavEquipmentEnum.TACAN:
                    return radioAndNavEquipmentString.Contains("T");
                case RadioAndNavEquipmentEnum.UHF:
                    return radioAndNavEquipmentString.Contains("U");
                case RadioAndNavEquipmentEnum.RVSM:
                    return radioAndNavEquipmentString.Contains("W");
                case RadioAndNavEquipmentEnum.MNPS:
                    return radioAndNavEquipmentString.Contains("X");
                case RadioAndNavEquipmentEnum.VHF833Spacing:
                    return radioAndNavEquipmentString.Contains("Y");
                case RadioAndNavEquipmentEnum.Other:
                    return radioAndNavEquipmentString.Contains("Z");
            }

            // Any enum value without a case above returns false.
            return false;
        }

        /// <summary>
        /// Reads the PBN value as consecutive two-character codes taken at even offsets from the
        /// start, and returns true as soon as the code for the requested capability appears.
        /// Example: 'A1B2D1' is read as A1, B2, D1, so RNAV5GNSS is true at B2, and RNP4 is false
        /// after all three codes.
        /// </summary>
        internal static bool IsAircraftEquipedWithSpecificPBNEquipment(
            string aircraftPbnInfo,
            PBNCapabilitiesEnum specificPBNEquipment)
        {
            if (string.IsNullOrEmpty(aircraftPbnInfo))
            {
                return false;
            }

            const int lenghtOfPbnEquipmentInfo = 2;

            for (var i = 0; i < aircraftPbnInfo.Length; i += lenghtOfPbnEquipmentInfo)
            {
                // Math.Min keeps the last chunk in range for odd lengths. 'A1B' ends with a
                // one-letter 'B' chunk that matches no case instead of throwing.
                var pbnEquipmentInfo = aircraftPbnInfo.Substring(i, Math.Min(lenghtOfPbnEquipmentInfo, aircraftPbnInfo.Length - i));
                // Unlisted codes, and listed codes that belong to a different capability, just
                // break so the loop moves on to the next pair.
                switch (pbnEquipmentInfo)
                {
                    case "A1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV10)
                        {
                            return true;
                        }
                        break;
                    case "B1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV5All)
                        {
                            return true;
                        }
                        break;
                    case "B2":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV5GNSS)
                        {
                            return true;
                        }
                        break;
                    case "B3":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV5DME)
                        {
                            return true;
                        }
                        break;
                    case "B4":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV5VORDME)
                        {
                            return true;
                        }
                        break;
                    case "B5":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV5INSOrIRS)
                        {
                            return true;
                        }
                        break;
                    case "B6":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV5LoranC)
                        {
                            return true;
                        }
                        break;
                    case "C1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV2All)
                        {
                            return true;
                        }
                        break;
                    case "C2":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV2GNSS)
                        {
                            return true;
                        }
                        break;
                    case "C3":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV2DMEDME)
                        {
                            return true;
                        }
                        break;
                    case "C4":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV2DMEDMEIRU)
                        {
                            return true;
                        }
                        break;
                    case "D1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV1All)
                        {
                            return true;
                        }
                        break;
                    case "D2":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV1GNSS)
                        {
                            return true;
                        }
                        break;
                    case "D3":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV1DMEDME)
                        {
                            return true;
                        }
                        break;
                    case "D4":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNAV1DMEDMEIRU)
                        {
                            return true;
                        }
                        break;
                    case "L1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNP4)
                        {
                            return true;
                        }
                        break;
                    case "O1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNP1All)
                        {
                            return true;
                        }
                        break;
                    case "O2":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNP1GNSS)
                        {
                            return true;
                        }
                        break;
                    case "O3":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNP1DME)
                        {
                            return true;
                        }
                        break;
                    case "O4":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNP1DMEIRU)
                        {
                            return true;
                        }
                        break;
                    case "S1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNPApproach)
                        {
                            return true;
                        }
                        break;
                    case "S2":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNPApproachBAROVNAV)
                        {
                            return true;
                        }
                        break;
                    case "T1":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNPARApproachWithRF)
                        {
                            return true;
                        }
                        break;
                    case "T2":
                        if (specificPBNEquipment == PBNCapabilitiesEnum.RNPARApproachWithoutRF)
                        {
                            return true;
                        }
                        break;
                }
            }

            return false;
        }


        private static string GetAircraftOtherInfoRadioAndNavString(IEAircraft aircraft)
        {
            // A null aircraft, ATCInfo or Equipment gives empty, which every radio-and-nav getter
            // treats as no equipment.
            return aircraft?.ATCInfo?.Equipment ?? string.Empty;
        }

        private static AircraftSurveillanceEquipment GetAircraftSurveillanceEquipment(Domain.Aircraft.EAircraft aircraft)
        {
            var aircraftSurveilanceEquipment = new AircraftSurveillanceEquipment();
            // Without ATCInfo, the object is returned as constructed. Even with ATCInfo, SSR may
            // be null; each helper below copes with that on its own.
            if (aircraft?.ATCInfo == null)
            {
                return aircraftSurveilanceEquipment;
            }

            var ssrString = aircraft.ATCInfo.SSR;
            aircraftSurveilanceEquipment.AdsCapabilities = GetADSCapabilities(ssrString);
            aircraftSurveilanceEquipment.ModeA = GetModeACapability(ssrString);
            aircraftSurveilanceEquipment.ModeAC = GetModeACCapability(ssrString);
            aircraftSurveilanceEquipment.ModeS = GetModeS(ssrString);

            return aircraftSurveilanceEquipment;
        }

        /// <summary>
        /// Each listed pair sets one ADS flag, found by ordinal search anywhere in the string. For
        /// example, 'SB1D1' sets Adsb_1090_Out and Adsc_FANS1A.
        /// </summary>
        private static ADSCapabilities GetADSCapabilities(string ssrString)
        {
            var adsCapabilities = new ADSCapabilities();

            if (string.IsNullOrEmpty(ssrString))
            {
                return adsCapabilities;
            }

            if (ssrString.IndexOf("B1", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsb_1090_Out = true;
            }

            if (ssrString.IndexOf("B2", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsb_1090_InOut = true;
            }

            if (ssrString.IndexOf("U1", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsb_UAT_Out = true;
            }

            if (ssrString.IndexOf("U2", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsb_UAT_InOut = true;
            }

            if (ssrString.IndexOf("V1", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsb_VDL_Mode4_Out = true;
            }

            if (ssrString.IndexOf("V2", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsb_VDL_Mode4_OutIn = true;
            }

            if (ssrString.IndexOf("D1", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsc_FANS1A = true;
            }

            if (ssrString.IndexOf("G1", StringComparison.Ordinal) >= 0)
            {
                adsCapabilities.Adsc_ATN = true;
            }

            return adsCapabilities;
        }

        private static bool GetModeACapability(string ssrString)
        {
            // With a null SSR, ssrString?.IndexOf yields a null int?, and null >= 0 is false, so
            // the result is false without a separate check. Any 'A' anywhere in the string counts.
            return ssrString?.IndexOf("A", StringComparison.Ordinal) >= 0;
        }

        private static bool GetModeACCapability(string ssrString)
        {
            // This uses the same null handling as the mode A check; any 'C' anywhere sets ModeAC.
            return ssrString?.IndexOf("C", StringComparison.Ordinal) >= 0;
        }

        internal static AircraftModeSCapabilities GetModeS(string ssrString)
        {
            var modeSinfo = new AircraftModeSCapabilities();
            if (string.IsNullOrEmpty(ssrString))
            {
                return modeSinfo;
            }

            if (ssrString.IndexOf("E", StringComparison.Ordinal) >= 0)
            {
                modeSinfo.ModeSCapable = true;
                modeSinfo.AircraftIdentification = true;
                modeSinfo.PressureAltitude = true;
                modeSinfo.ExtendedSquitterADSB = true;
            }

            if (ssrString.IndexOf("H", StringComparison.Ordinal) >= 0)
            {
                modeSinfo.ModeSCapable = true;
                modeSinfo.AircraftIdentification = true;
                modeSinfo.PressureAltitude = true;
                modeSinfo.EnhancedSurveillance = true;
            }

            if (ssrString.IndexOf("I", StringComparison.Ordinal) >= 0)
            {
                modeSinfo.ModeSCapable = true;
                modeSinfo.AircraftIdentification = true;
                modeSinfo.PressureAltitude = false;
                modeSinfo.ExtendedSquitterADSB = false;
                modeSinfo.EnhancedSurveillance = false;
            }

            if (ssrString.IndexOf("L", StringComparison.Ordinal) >= 0)
            {
                modeSinfo.ModeSCapable = true;
                modeSinfo.AircraftIdentification = true;
                modeSinfo.PressureAltitude = true;
                modeSinfo.ExtendedSquitterADSB = true;
                modeSinfo.EnhancedSurveillance = true;
            }

            // P adds pressure altitude without identification, S adds both, and X only marks
            // ModeSCapable.
            if (ssrString.IndexOf("P", StringComparison.Ordinal) >= 0)
            {
                modeSinfo.ModeSCapable = true;
                modeSinfo.PressureAltitude = true;
            }

            if (ssrString.IndexOf("S", StringComparison.Ordinal) >= 0)
            {
                modeSinfo.ModeSCapable = true;
                modeSinfo.AircraftIdentification = true;
                modeSinfo.PressureAltitude = true;
            }

            if (ssrString.IndexOf("X", StringComparison.Ordinal) >= 0)
            {
                modeSinfo.ModeSCapable = true;
            }

            return modeSinfo;
        }
    }
}
