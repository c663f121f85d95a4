/*
 * Defines the settings enums for signatures, auto log-in, type of operation, fuel check basis,
 * mini map layers and the Raim prediction provider.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public enum SignatureSettings
    {
        None,
        Disabled,
        Automatic
    }

    public enum AutoLogInSettings
    {
        Disabled,
        Never,
        WithoutPurgeOnRestart
    }

    public enum TypeOfOperationSettings
    {
        ROUTECOMPARE
    }

    public enum TypeOfFuelCheckSettings
    {
        Distance,
        Time
    }

    public enum MiniMapLayers
    {
    }

    public enum RaimPredictionProvider
    {
    }
}
