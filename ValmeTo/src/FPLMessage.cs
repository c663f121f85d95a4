/*
 * Declares three enums of named choices; with no explicit values, each member numbers from zero in
 * declaration order.
 */
using System.Windows.Forms;

namespace ValmeTo;

public enum FPLMessageType
{
    FPL,
    DLA,
    CNL,
    CHG,
    ACK,
    REJ,
    SAM,
    SRM,
    RRP,
}

public enum DelayAction
{
    NewEOBT,
    TimeRange,
}

public enum FPLListPeriod
{
    Prev2Next6Hrs,
    Today,
    Tomorrow,
    Next24Hrs,
    Recent,
    All,
}
