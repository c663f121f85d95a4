namespace AutorouteClasses
{

    /// <summary>
    /// Represents the identification of a procedure, by
    /// specifying its Airport and its SID (or STAR) identifier.
    /// </summary>
    public class AutorouteProcedureIdentifier
    {
        /// <summary>
        /// Airport Identifier
        /// </summary>
        public string AirportIdentifier { get; set; }

        /// <summary>
        /// Procedure Identifier (SID or STAR)
        /// </summary>
        public string ProcedureIdentifier { get; set; }

        /// <summary>
        /// To Identify SIDs/STARs uniquely, we refer to this unique point
        /// </summary>
        public string EnroutePointIdentifier { get; set; }
    }
}
