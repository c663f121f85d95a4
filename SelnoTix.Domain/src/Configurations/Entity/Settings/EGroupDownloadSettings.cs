/*
 * Describes the XML shape of the group download settings for XmlSerializer. The root element is
 * GroupDownloadSettings, and the base URL is written as a GroupDownloadURL element. Users are
 * written as a Users list of User elements, each with a Name attribute and an Accounts list. Each
 * Account element carries its own Name attribute and a PerformDownload flag.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    [XmlRoot("GroupDownloadSettings")]
    public class EGroupDownloadSettings
    {
        public int TimerIntervalMinutes { get; set; }

        [XmlElement("GroupDownloadURL")]
        public string BaseURL { get; set; }

        [XmlArray("Users")]
        [XmlArrayItem("User")]
        public List<EGroupDownloadUserSettings> Users { get; set; }

        public int DownloadTimeoutSeconds { get; set; }
    }

    public class EGroupDownloadAccountSettings
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        public bool PerformDownload { get; set; }
    }

    public class EGroupDownloadUserSettings
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlArray("Accounts")]
        [XmlArrayItem("Account")]
        public List<EGroupDownloadAccountSettings> Accounts { get; set; }
    }
}
