/*
 * Pairs a code with a value and a right-align flag; its fields are internal to the assembly.
 */
namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    public struct CodeReplacementItem
    {
        internal string Code;
        internal string Value;
        internal bool ValueAlignRight;       
    }
}
