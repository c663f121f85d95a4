/*
 * Contract that returns, as a sequence, the auto-upload entities an implementing adapter supplies.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightAutoUpload;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FlightAutoUpload
{
    public interface IMFlightAutoUploadAdapter
    {
        IEnumerable<EFlightAutoUpload> GetAutoUploads();
    }
}
