namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    /// <summary>
    /// One map layer: the tile URL and whether the layer shows by default.
    /// </summary>
    public class MapSetting
    {
        public string Url { get; set; }

        public bool DefaultShow { get; set; }

        /// <summary>
        /// A layer is configured when it has a URL.
        /// </summary>
        public bool IsConfigured
        {
            get { return !string.IsNullOrWhiteSpace(Url); }
        }
    }
}
