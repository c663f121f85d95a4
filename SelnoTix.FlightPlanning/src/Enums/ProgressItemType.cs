/*
 * Lists the calculation kinds a progress item can stand for, or None.
 */
namespace SelnoTix.FlightPlanning.Enums
{
    public enum ProgressItemType
    {
        None,
        FlightDataCalculation,
        SingleEngineOperationsCalculation,
        GridMoraCalculation,
        PDPPointCalculation,
    }
}
