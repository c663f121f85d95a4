namespace SelnoTix.UIUtilities.AircraftViewer.Enums
{
    /// <summary>
    /// Enum defining currency
    /// </summary>
    public enum Currency
    {
        /// <summary>
        /// USD Dollar
        /// </summary>
        USD,
        /// <summary>
        /// EURO
        /// </summary>
        EUR
    }
}
