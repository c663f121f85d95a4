/*
 * Contract that returns the no-upload entities an implementing adapter supplies, as a sequence.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightNoUpload;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FlightNoUploads
{
    public interface IMFlightNoUploadsAdapter
    {
        IEnumerable<EFlightNoUpload> GetNoUploads();
    }
}
