/*
 * Remark kinds are implicitly numbered from None at 0 to ExistingValueFound at 5.
 */
namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    public enum EMainLogDataHelperRemarkType
    {
        None,
        ValuesOverwritten,
        CodeNotFound,
        FoundMultipleOccurrences,
        OrphanRemoved,
        ExistingValueFound
    }
}
