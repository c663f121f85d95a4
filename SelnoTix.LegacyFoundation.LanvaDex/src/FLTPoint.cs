namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// One SID, STAR or approach point in the FLT file.
    /// </summary>
    public class FLTPoint
    {
        public string FIR { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Identifier { get; set; }
        public string AltitudeType { get; set; }
        public int Altitude { get; set; }
        public int Altitude2 { get; set; }
        public string ProcedureIdentifier { get; set; }
    }
}
