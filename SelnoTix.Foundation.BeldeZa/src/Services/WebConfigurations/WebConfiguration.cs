/*
 * Carries configuration body text, plus an error flag and message for when retrieval fails.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations;

namespace SelnoTix.Foundation.BeldeZa.Services.WebConfigurations
{
    public class WebConfiguration : IWebConfiguration
    {
        public string Body { get; set; }
        public bool IsError { get; set; }
        public string Error { get; set; }
    }
}
