/*
 * Read-only validation outcome: whether it passed, plus the error content.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Interface
{
    public interface IValidationResult
    {
        object ErrorContent { get; }

        bool IsValid { get; }
    }
}
