namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure
{
    public interface IAdditionalProcedureDistance
    {
        double Distance { get; }
    }
}
