namespace SelnoTix.FlightPlanning.Enums
{
    /// <summary>
    /// ERA and RCF are mutually exclusive contingency fuel types, so a plan should select only one
    /// of them.
    /// </summary>
    public enum EFuelContingencyType
    {
        DefaultContingency,
        /// <summary>
        /// REF: Professional Pilot Programme C2 Amendment 095 Page 5 - 21, 
        /// Ch. 5.3.6 Contingency fuel types - note 1 or 2 are mutually exclusive
        /// </summary>
        ERA,

        /// <summary>
        /// REF: Professional Pilot Programme C2 Amendment 095 Page 5 - 21, 
        /// Ch. 5.3.6 Contingency fuel types - note 1 or 2 are mutually exclusive
        /// </summary>
        RCF,
        CUSTOM
    }
}
