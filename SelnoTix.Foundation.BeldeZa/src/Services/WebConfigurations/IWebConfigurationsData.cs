/*
 * Exposes configuration data only as one read-only Content string.
 */
namespace SelnoTix.Foundation.BeldeZa.Services.WebConfigurations {
    
    public interface IWebConfigurationsData {
        string Content { get; }
    }
    
}
