/*
 * Reports whether configuration changes exist, with an error flag and message if the check fails.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations;

namespace SelnoTix.Foundation.BeldeZa.Services.WebConfigurations
{
    public class WebConfigurationChanges : IWebConfigurationChanges
    {
        public bool HasChanges { get; set; }
        public bool IsError { get; set; }
        public string Error { get; set; }
    }
}
