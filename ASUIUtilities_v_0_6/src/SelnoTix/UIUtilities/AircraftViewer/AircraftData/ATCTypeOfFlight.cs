/*
 * Maps a type-of-flight enum value to the one-letter code and the readable label shown for it;
 * both getters switch on the same Type property and handle the same five cases.
 */
using SelnoTix.UIUtilities.AircraftViewer.Enums;
using System;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class ATCTypeOfFlight {
        public ATCTypeOfFlightEnum Type { get; set; }

        public string ShortDescription {
            get {
                // Any Type value outside the five listed members, such as an integer cast into the
                // enum, falls to the default branch and throws, so a new enum member needs a case
                // here and in LongDescription.
                switch (Type) {
                    case ATCTypeOfFlightEnum.ScheduledTransport:
                        return "S";
                    case ATCTypeOfFlightEnum.NonScheduledTransport:
                        return "N";
                    case ATCTypeOfFlightEnum.Military:
                        return "M";
                    case ATCTypeOfFlightEnum.GeneralAviation:
                        return "G";
                    case ATCTypeOfFlightEnum.Other:
                        return "X";
                    default:
                        throw new ApplicationException("Object in invalid state");
                }
            }
        }

        public string LongDescription {
            get {
                // Labels follow the same cases as ShortDescription, so GeneralAviation gives "G"
                // there and "General Aviation" here.
                switch (Type) {
                    case ATCTypeOfFlightEnum.ScheduledTransport:
                        return "Scheduled Transport";
                    case ATCTypeOfFlightEnum.NonScheduledTransport:
                        return "Non-Scheduled Transport";
                    case ATCTypeOfFlightEnum.Military:
                        return "Military";
                    case ATCTypeOfFlightEnum.GeneralAviation:
                        return "General Aviation";
                    case ATCTypeOfFlightEnum.Other:
                        return "Other";
                    default:
                        throw new ApplicationException("Object in invalid state");
                }
            }
        }
    }
}
