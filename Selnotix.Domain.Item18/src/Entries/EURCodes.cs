/*
 * Codes an EUR entry can hold; member names are the parsed and printed tokens.
 */
using System.ComponentModel;

namespace Selnotix.Domain.Item18.Entries
{
    public enum EURCodes
    {
        [Description("Protected")]
        PROTECTED = 0x01,

        [Description("OAT")]
        OAT = 0x02,
    }
}
