/*
 * Special-handling status codes for an STS entry. Member names are the exact tokens STS.Create
 * accepts and STS.ToString prints, and the Description attribute gives a readable label.
 */
using System.ComponentModel;

namespace Selnotix.Domain.Item18.Entries
{
    public enum STSCodes
    {
        [Description("None STS settings")]
        None = 0x00,

        [Description("Search and rescue")]
        SAR = 0x01,

        [Description("Head of state")]
        HEAD = 0x02,

        [Description("Excempted from ATFM regulations")]
        ATFMX = 0x03,

        [Description("Hospital")]
        HOSP = 0x04,

        [Description("Humanitarian")]
        HUM = 0x05,

        [Description("Military/Customs/Police")]
        STATE = 0x06,

        [Description("Non-RVSM")]
        NONRVSM = 0x07,

        [Description("Firefighter")]
        FFR = 0x08,

        [Description("Navaid calibration")]
        FLTCK = 0x09,

        [Description("Hazardous materials")]
        HAZMAT = 0x0A,

        [Description("Military separation")]
        MARSA = 0x0B,

        [Description("Medical emergency evacuation")]
        MEDEVAC = 0x0C,

        [Description("Altitude reservation")]
        ALTRV = 0x0D,
    }
}
