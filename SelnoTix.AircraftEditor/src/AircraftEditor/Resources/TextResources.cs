namespace AircraftEditor.Resources
{
    /// <summary>
    /// Mapping class to avoid needing to directly reference the generated LocalizationTextResources class
    /// </summary>
    public static class TextResources
    {
        /// <summary>
        /// Each property reads the localized string for the current resource culture on every
        /// access, so a culture change shows on the next read.
        /// </summary>
        public static string HeaderTitle => LocalizationTextResources.HeaderTitle;
        public static string WrapperViewTitle => LocalizationTextResources.WrapperViewTitle;
        public static string ModuleName => LocalizationTextResources.ModuleName;
        public static string DatagridHeader_Selected => LocalizationTextResources.DatagridHeader_Selected;
    }
}
