/*
 * Has the same shape as WebConfiguration but implements the envelope interface: body text, error
 * flag and message.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations;

namespace SelnoTix.Foundation.BeldeZa.Services.WebConfigurations
{
    public class WebConfigurationWithEnvelope : IWebConfigurationWithEnvelope
    {
        public string Body { get; set; }
        public bool IsError { get; set; }
        public string Error { get; set; }
    }
}
