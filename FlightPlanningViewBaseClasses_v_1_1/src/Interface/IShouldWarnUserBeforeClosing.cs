/*
 * The same closing-warning query is declared twice, once for view models and once for other types.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Interface
{
    public interface IShouldWarnUserBeforeClosingViewModel
    {
        bool ShouldWarnUserBeforeClosing();
    }

    public interface IShouldWarnUserBeforeClosing
    {
        bool ShouldWarnUserBeforeClosing();
    }
}
