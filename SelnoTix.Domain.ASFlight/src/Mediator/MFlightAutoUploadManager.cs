using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Entity.FlightAutoUpload;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.FlightAutoUpload;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using ASConfiguration;
using ASInterfaces.UserInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    using global::ASInterfaces.ManagerInterfaces;

    /// <summary>
    /// Builds a new matcher on every call, so each call reloads the auto uploads from the adapter.
    /// </summary>
    [UserSpecific]
    public class MFlightAutoUploadManager : IMFlightAutoUploadManager
    {

        private IMFlightAutoUploadAdapter adapter;
        private EFlightAutoUploadMatcher matcher;

        public MFlightAutoUploadManager(IUser user)
        {
            this.adapter = this.getAdapter(user);
        }

        private IMFlightAutoUploadAdapter getAdapter(IUser user)
        {
            return new MFlightAutoUploadCSVAdapter(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(user.CurrentAccount).Name, user);
        }

        #region FlightAutoUpload-Specific Logic
        /// <summary>
        /// Returns a collection of auto uploads the match the specified flight 
        /// specification.
        /// 
        /// Warning: If one or more required values are not supplied in the 
        /// flight specification the auto upload will not be returned.
        /// 
        /// For example, if a flight spec doesn't contain a flight type AND the 
        /// matched auto upload specifies one or more for flight type, then it's
        /// matching weight will always be 0.
        /// </summary>
        public IEnumerable<IEFlightAutoUpload> GetFlightAutoUploads(IEFlightSpecification flightSpec)
        {
            if (flightSpec == null)
            {
                return new List<IEFlightAutoUpload>();
            }

            // The matcher reads the uploads afresh each time, so changes to the file are seen
            // without recreating the manager.
            this.matcher = new EFlightAutoUploadMatcher(this.adapter.GetAutoUploads());
            // A spec that is not an EFlightSpecification is passed on as null.
            return this.matcher.GetAutoUploads(flightSpec as EFlightSpecification);
        }
        #endregion
    }
}
