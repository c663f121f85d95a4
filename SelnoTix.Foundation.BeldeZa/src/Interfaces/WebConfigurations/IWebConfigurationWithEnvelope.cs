/*
 * Same shape as IWebConfiguration, returned by the enveloped configuration request.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations {
    public interface IWebConfigurationWithEnvelope {
        string Body { get; set; }
        bool IsError { get; set; }
        string Error { get; set; }
    }
}
