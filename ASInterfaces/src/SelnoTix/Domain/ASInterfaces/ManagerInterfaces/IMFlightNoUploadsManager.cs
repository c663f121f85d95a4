/*
 * Returns the IEFlightNoUpload entries for a given flight specification as a sequence, in the same
 * shape as the auto-upload manager.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMFlightNoUploadsManager
    {
        IEnumerable<IEFlightNoUpload> GetFlightNoUploads(IEFlightSpecification flightSpec);
    }
}
