namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEFlightSpecification
    {
        /// <summary>The AFTN addresses given for the flight's filing (none: the log's).</summary>
        IAFTNAddressesCollection UserSpecifiedAFTNAdresses { get; }
    }
}
