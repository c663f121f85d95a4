/*
 * Names five cruise table kinds numbered 0 to 4; StandardFlightLevel is the default.
 */
namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public enum CruiseTableType
    {
        StandardFlightLevel = 0,
        RVSMFlightLevel = 1,
        ChinaeFlightLevel = 2,
        VFRFlightLevel = 3,
        NonRVSMFlightLevel = 4
    }
}
