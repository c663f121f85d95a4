/*
 * Gives an extra distance, as a plain double, for a procedure and point identifier pair.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure
{
    public partial interface IAdditionalProcedureDistance
    {
        double Distance { get; }
        string ProcedureIdentifier { get; }
        string PointIdentifier { get; }
    }
}
