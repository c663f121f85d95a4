/*
 * Wraps a content string given at construction. Content has no setter, so the value cannot change
 * afterwards.
 */
using SelnoTix.Foundation.BeldeZa.Services.WebConfigurations;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class WebConfigurationsData : IWebConfigurationsData
    {
        public WebConfigurationsData(string content)
        {
            Content = content;
        }

        public string Content { get; }
    }
}
