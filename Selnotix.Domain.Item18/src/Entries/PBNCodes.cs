/*
 * Performance-based navigation capabilities a PBN entry can hold. Each member name is the
 * two-character token that PBN.Create parses and PBN.ToString prints, and the Description
 * attribute gives a readable label. Values run consecutively from 0x01 to 0x18. PBN.ToString
 * orders codes by these values, so A1 prints before B1 and B1 before C1. A new member must keep a
 * two-character name, because Create only slices input into pairs and could never match a longer
 * name.
 */
using System.ComponentModel;

namespace Selnotix.Domain.Item18.Entries
{
    public enum PBNCodes
    {
        [Description("RNAV 10 (RNP 10)")]
        A1 = 0x01,

        [Description("RNAV 5 all permitted sensors")]
        B1 = 0x02,

        [Description("RNAV 5 GNSS")]
        B2 = 0x03,

        [Description("RNAV 5 DME/DME")]
        B3 = 0x04,

        [Description("RNAV 5 VOR/DME")]
        B4 = 0x05,

        [Description("RNAV 5 INS or IRS")]
        B5 = 0x06,

        [Description("RANV 5 LORANC")]
        B6 = 0x07,

        [Description("RNAV 2 all permitted sensors")]
        C1 = 0x08,

        [Description("RNAV 2 GNSS")]
        C2 = 0x09,

        [Description("RNAV 2 DME/DME")]
        C3 = 0x0A,

        [Description("RNAV2 DME/DME/IRU")]
        C4 = 0x0B,

        [Description("RNAV 1 all permitted sensors")]
        D1 = 0x0C,

        [Description("RNAV 1 GNSS")]
        D2 = 0x0D,

        [Description("RNAV 1 DME/DME")]
        D3 = 0x0E,

        [Description("RNAV 1 DME/DME/IRU")]
        D4 = 0x0F,

        [Description("RNP4")]
        L1 = 0x10,

        [Description("Basic RNP 1 all permitted sensors")]
        O1 = 0x11,

        [Description("Basic RNP 1 GNSS")]
        O2 = 0x12,

        [Description("Basic RNP 1 DME/DME")]
        O3 = 0x13,

        [Description("Basic RNP 1 DME/DME/IRU")]
        O4 = 0x14,

        [Description("RNP APCH")]
        S1 = 0x15,

        [Description("RNP APCH with BARO-VNAV")]
        S2 = 0x16,

        [Description("RNP AR APCH with RF")]
        T1 = 0x17,

        [Description("RNP AR APCH without RF")]
        T2 = 0x18,
    }
}
