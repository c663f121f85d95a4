/*
 * Lists all additional procedure distances and deletes one, passed in as the same entity type the
 * listing returns.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure;
using System.Collections.Generic;

namespace ASInterfaces.ManagerInterfaces
{
    public partial interface IMAdditionalProcedureDistancesManager
    {
        IEnumerable<IAdditionalProcedureDistance> GetAllAdditionalProcedureDistances();
        void DeleteAdditionalDistance(IAdditionalProcedureDistance additionalDistance);
    }
}
