using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Controller.FlightDataController.FMSProvider
{
    /// <summary>Checks before a batch calculation that an FMS upload asked for can be made.</summary>
    public static class FMSProviderHandler
    {
        /// <summary>False when the flight is to upload its FMS flight plan but its aircraft has no FMS provider.</summary>
        public static bool ValidateFMSProviderSettings(EFlightSpecification flightSpec, IUserSettings userSettings)
        {
            return !flightSpec.ShouldUploadFMS || flightSpec.Aircraft?.FMS != null;
        }
    }
}
