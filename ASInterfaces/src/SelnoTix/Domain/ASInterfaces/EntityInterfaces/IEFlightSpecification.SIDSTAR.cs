namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEFlightSpecification
    {
        /// <summary>How the flight's SIDs and STARs are chosen (read by the route side, SIDSTARExtentionMethods).</summary>
        IESIDSTARCalculationSpecification SIDSTARCalculationOptions { get; }
    }
}
