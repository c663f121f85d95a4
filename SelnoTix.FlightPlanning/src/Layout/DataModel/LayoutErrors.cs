namespace SelnoTix.FlightPlanning.Layout.DataModel
{
    /// <summary>
    /// Provides an enum for common localization errors when retrieving a <c>Layout</c>
    /// </summary>
    public enum LayoutErrors
    {
        /// <summary>
        /// Error cases reported through ErrorOr when a layout is retrieved.
        /// </summary>
        VersionMismatch,
        LayoutNotFound,
    }
}
