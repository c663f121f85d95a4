/*
 * Returns the IEFlightAutoUpload entries for a given flight specification as a sequence.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMFlightAutoUploadManager
    {
        IEnumerable<IEFlightAutoUpload> GetFlightAutoUploads(IEFlightSpecification flightSpec);
    }
}
