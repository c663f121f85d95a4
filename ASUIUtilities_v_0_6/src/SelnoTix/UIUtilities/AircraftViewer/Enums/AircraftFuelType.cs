namespace SelnoTix.UIUtilities.AircraftViewer.Enums
{
    /// <summary>
    /// Enum defining aircraft fuel type
    /// </summary>
    public enum AircraftFuelType
    {
        /// <summary>
        /// Jet fuel
        /// </summary>
        Jet,
        /// <summary>
        /// Aviation gasoline
        /// </summary>
        AvGas,
        JA1 = Jet,
        AVGAS = AvGas
    }
}
