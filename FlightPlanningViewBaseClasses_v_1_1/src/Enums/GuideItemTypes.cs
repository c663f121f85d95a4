/*
 * Names the steps of the guided flight-planning flow that a view model can select.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Enums
{
    public enum GuideItemTypes
    {
        FlightData,
        Route,
        Crew,
        Fuel,
        MassAndBalance,
        BorderIntersection,
        Dispatch,
    }
}
