/*
 * Reports whether configuration changes exist, or an error flag and message.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations {
    public interface IWebConfigurationChanges {
        bool HasChanges { get; set; }
        bool IsError { get; set; }
        string Error { get; set; }
    }
}
