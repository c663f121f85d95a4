namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// A calculated leg of a flight log (to the destination, an alternate, the DPP or the PDP).
    /// </summary>
    public interface IEFlightSequence
    {
    }
}
