/*
 * Outcome carried by messages; Cancel is 0, so an unset result reads as Cancel.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Messages
{
    public enum MessageResult
    {
        Cancel = 0,
        Save
    }
}
