/*
 * Result of fetching one configuration: body text, or an error flag and message.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations {
    public interface IWebConfiguration {
        string Body { get; set; }
        bool IsError { get; set; }
        string Error { get; set; }
    }
}
