/*
 * Holds per-user, persisted values behind the ApplicationSettingsBase indexer, reached through the
 * single Default instance. Each property reads and writes the base dictionary under a key equal to
 * its own name. The DefaultSettingValue attribute supplies the value used until the user has a
 * saved one: 1 for every zoom and True for UpdateSettings. A changed value lasts beyond the
 * process only once Save on the base class is called.
 */
namespace SelnoTix.FlightPlanning.Properties
{
    /// <summary>
    /// The user's settings of this module: the zoom level of every flight view, and whether the
    /// settings of an earlier version are still to be taken over (UpdateSettings).
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one instance so that every caller of Default shares the same
        /// synchronized object.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>
        /// User-scoped settings can be written at run time and are stored separately for each user.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double BasicViewDataZoom
        {
            // The indexer returns object, so the getter unboxes it. The key string has to match
            // the property name exactly, or the lookup finds no setting.
            get { return (double)this["BasicViewDataZoom"]; }
            set { this["BasicViewDataZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double BorderIntersectionViewZoom
        {
            get { return (double)this["BorderIntersectionViewZoom"]; }
            set { this["BorderIntersectionViewZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double CrewViewZoom
        {
            get { return (double)this["CrewViewZoom"]; }
            set { this["CrewViewZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double DispatchViewZoom
        {
            get { return (double)this["DispatchViewZoom"]; }
            set { this["DispatchViewZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double FuelViewZoom
        {
            get { return (double)this["FuelViewZoom"]; }
            set { this["FuelViewZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double GuideItemsViewZoom
        {
            get { return (double)this["GuideItemsViewZoom"]; }
            set { this["GuideItemsViewZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double MassAndBalanceViewZoom
        {
            get { return (double)this["MassAndBalanceViewZoom"]; }
            set { this["MassAndBalanceViewZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double RouteViewZoom
        {
            get { return (double)this["RouteViewZoom"]; }
            set { this["RouteViewZoom"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1")]
        public double SummaryViewZoom
        {
            get { return (double)this["SummaryViewZoom"]; }
            set { this["SummaryViewZoom"] = value; }
        }

        /// <summary>
        /// Unlike the zoom values this is a bool, and it defaults to True, so it starts set for a
        /// user who has no saved value yet.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UpdateSettings
        {
            get { return (bool)this["UpdateSettings"]; }
            set { this["UpdateSettings"] = value; }
        }
    }
}
