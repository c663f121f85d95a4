/*
 * Wraps one section's lines in a struct whose array field can be read or set only inside this
 * assembly.
 */
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Utility.ASStringUtility;

namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    public struct SectionReplacementItem
    {
        internal string[] SectionData;
    }
}
