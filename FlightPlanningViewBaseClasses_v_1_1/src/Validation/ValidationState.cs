/*
 * Validation status of a guide step; NotSet is 0, so an unset status reads as NotSet.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Validation
{
    public enum ValidationState
    {
        NotSet = 0,
        AwatingInput,
        Ok,
        Error
    }
}
