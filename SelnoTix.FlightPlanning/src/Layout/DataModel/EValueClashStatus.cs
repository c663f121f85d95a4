namespace SelnoTix.FlightPlanning.Layout.DataModel
{
    /// <summary>
    /// This enumeration defines the state of the Layout which is created when selecting a layout.
    /// It is required not to be an <c>coagulated</c> flags as otherwise the value that can be persisted might
    /// be anything.
    /// </summary>
    public enum EValueClashStatus
    {
        /// <summary>
        /// Status if there are no clashes happening with the Key and Value. A value can be persisted
        /// </summary>
        NoClash,

        /// <summary>
        /// Signifies that the value being persisted is the same as the current (Layouts value is the same as the Database Value).
        /// A clash has occurred and the value should not be overwritten, however it would not produce an error.
        /// </summary>
        ClashCanWrite,

        /// <summary>
        /// Signifies that the value being persisted is clashing with the value in the Database.
        /// The clash cannot be resolved, it is a config. mismatch, the older layout with have to be rebuilt and the old layout deleted.
        /// </summary>
        ClashCannotWrite
    }
}
