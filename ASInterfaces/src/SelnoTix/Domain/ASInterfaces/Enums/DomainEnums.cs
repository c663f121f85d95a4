/*
 * Defines three enums: the source of a draft flight, the next-leg fuel policy setting, and the
 * flight planning use case.
 */
namespace SelnoTix.Domain.ASInterfaces.Enums
{
    public enum DraftFlightSource
    {
        FILE,
        FPS,
        NULL,
        OPEN
    }

    public enum NextLegFuelPolicySettings
    {
        Disabled,
        DontUseNextLeg,
        NotUse,
        ReferenceFlightFuelOut,
        UseNextLeg,
        UseNextLegAndReduce
    }

    public enum EFlightPlanningUseCase
    {
        FlightPlanningUseCase,
        NextLeg,
        OpenDraftFlight
    }
}
