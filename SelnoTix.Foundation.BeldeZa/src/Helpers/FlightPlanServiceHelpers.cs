/*
 * Two internal enums give typed names to flight plan message types and to the keywords of flight
 * plan Item 18 fields, instead of raw text.
 */
namespace SelnoTix.Foundation.BeldeZa.Helpers
{
    enum FPLMessageType
    {
        FPL,
        DLA,
        CNL,
        CHG,
        ACK,
        REJ,
        SAM,
        SRM,
        RRP
    }

    enum Item18FieldNames
    {
        STS,
        PBN,
        NAV,
        COM,
        DAT,
        SUR,
        DEP,
        DEST,
        DOF,
        REG,
        EET,
        SEL,
        TYP,
        CODE,
        RVR,
        DLE,
        OPR,
        ORGN,
        PER,
        ALTN,
        RALT,
        TALT,
        RIF,
        RMK
    }
}
