/*
 * Reads and writes web configurations for a user: checks for changes, gets one configuration plain
 * or enveloped, stores data, or loads all configurations. Every single-configuration call takes a
 * context carrying the sub-paths and contract name.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations {
    public interface IWebConfigurationsService {
        IWebConfigurationChanges GetChanges(IUser user, IWebConfigurationsContext configurationsContext);
        IPPSWebConfigurations GetAllConfigurations(IUser user);
        IWebConfiguration GetConfiguration(IUser user, IWebConfigurationsContext configurationsContext);
        IWebConfiguration SetConfiguration(IUser user, IWebConfigurationsContext configurationsContext, Services.WebConfigurations.IWebConfigurationsData data);
        IWebConfigurationWithEnvelope GetConfigurationWithEnvelope(IUser user, IWebConfigurationsContext configurationsContext);
    }
}
