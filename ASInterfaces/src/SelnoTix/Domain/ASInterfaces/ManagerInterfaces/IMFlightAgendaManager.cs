/*
 * Hands out an IMRPLRepository and an IMFlightAgendaRepository, each through its own call.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMFlightAgendaManager
    {
        IMRPLRepository GetRPLRepository();
        IMFlightAgendaRepository GetFlightAgendaRepository();
    }
}
