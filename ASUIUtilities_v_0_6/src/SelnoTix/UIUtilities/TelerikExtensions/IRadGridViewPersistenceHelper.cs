/*
 * Abstracts saving grid settings to an XML path with a settings version, and loading them back
 * from XML text or a file.
 */
namespace SelnoTix.UIUtilities.TelerikExtensions
{
    public interface IRadGridViewPersistenceHelper
    {
        bool SaveXML(string xmlPath, RadGridViewSettingsConfigurationObject configuration, int settingsVersion);

        RadGridViewSettingsConfigurationObject LoadXMLFromContent(string xmlContent);

        RadGridViewSettingsConfigurationObject LoadXMLFromFile(string xmlPath);
    }

    /// <summary>
    /// Signature for callbacks that receive loaded grid settings.
    /// </summary>
    public delegate void RadGridViewSettingsLoaded(RadGridViewSettings settings);
}
