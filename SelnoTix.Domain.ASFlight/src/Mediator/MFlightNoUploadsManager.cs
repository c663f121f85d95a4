using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightNoUpload;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.FlightNoUploads;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The account's no-upload rules that apply to a flight; read afresh on every call, as
    /// MFlightAutoUploadManager does with the auto uploads.
    /// </summary>
    public class MFlightNoUploadsManager : IMFlightNoUploadsManager
    {
        private readonly IMFlightNoUploadsAdapter m_Adapter;

        public MFlightNoUploadsManager(IUser user)
        {
            m_Adapter = new MFlightNoUploadsCSVAdapter(user.CurrentAccount.Path.Path);
        }

        public IEnumerable<IEFlightNoUpload> GetFlightNoUploads(IEFlightSpecification flightSpec)
        {
            if (flightSpec == null)
            {
                return new List<IEFlightNoUpload>();
            }
            return new EFlightNoUploadMatcher(m_Adapter.GetNoUploads()).GetNoUploads(flightSpec as EFlightSpecification);
        }
    }
}
