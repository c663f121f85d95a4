namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>Where the flight agenda is kept.</summary>
    public interface IMFlightAgendaRepository
    {
        IEFlightAgenda GetData(string name);

        void Save(IEFlightAgenda agenda);
    }
}
