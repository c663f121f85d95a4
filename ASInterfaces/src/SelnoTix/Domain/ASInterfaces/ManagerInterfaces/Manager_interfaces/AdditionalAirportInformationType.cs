/*
 * Lists the kinds of additional airport information that IMAdditionalAirportInformationManager
 * methods take as a parameter.
 */
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces
{
    public enum AdditionalAirportInformationType
    {
        CameFromOtherAdminPrintCSV,
        CameFromThisAdminPrintCSV,
        DALT,
        FlightPlannerAtc,
        SelnoTix
    }
}
