namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>How the flight plan of a calculation is signed off; a signature section goes into the main log unless None.</summary>
    public enum ESignatureSignoffMethodType
    {
        None,
        Signature,
        DefaultSignature,
        Automatic,
        SkippedByPilot
    }

    public partial class EFlightSpecification
    {
        /// <summary>How the next calculation's flight plan is signed off (SignatureAsBase64 holds the signature).</summary>
        public ESignatureSignoffMethodType SignatureSignoffMethod { get; set; }
    }
}
