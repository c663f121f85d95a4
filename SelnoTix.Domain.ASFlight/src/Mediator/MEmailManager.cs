using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Entity.Email;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.Email;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASMediator;
using SelnoTix.Domain.ASMediator.Managers;
using ASInterfaces.UserInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
    using SelnoTix.Domain.ASLocation;
    using SelnoTix.Domain.ASLocation.Locator;
    using global::ASInterfaces.ManagerInterfaces;

    [UserSpecific]
    public class MEmailManager : MBaseUserManager<string,EEmail>, IMEmailManager
    {
        private IMEmailAdapter adapter;
        private EEmailMatcher stdMatcher;

        public MEmailManager(IUser user) : base(user)
        {
            this.adapter = this.getAdapter();
        }

        public static MEmailManager CreateManagerInstance(IUserSpecificManagersRepository owner)
        {
            return new MEmailManager(owner.User);
        }

        public static MEmailManager CreateManagerInstance(IUser user)
        {
            return new MEmailManager(user);
        }
        #region Email-Specific Logic
        /// <summary>
        /// Returns a collection of emails the match the specified flight 
        /// specification.
        /// 
        /// Warning: As with all matchers, if one or more required values are not 
        /// supplied in the flight specification the email will not be returned.
        /// 
        /// For example, if a flight spec doesn't contain a flight altitude AND the 
        /// matched email specifies one or more for flight altitude, then it's
        /// matching weight will always be 0.
        /// </summary>
        public IEnumerable<IEEmail> GetEmails(IEFlightSpecification flightSpec)
        {
            if (flightSpec == null)
            {
                return new List<IEEmail>();
            }

            // Builds a fresh matcher for every call, so each call reloads emails from the adapter.
            this.stdMatcher = new EEmailMatcher(this.adapter.GetEmails());

            return this.stdMatcher.GetEmails(flightSpec as EFlightSpecification);
        }

        /// <summary>
        /// Unlike GetEmails, a null spec is not screened here and goes straight to the matcher.
        /// Returns null when nothing matches, else the first match in the matcher's order.
        /// </summary>
        public IEEmail GetEmail(IEFlightSpecification flightSpec)
        {
            this.stdMatcher = new EEmailMatcher(this.adapter.GetEmails());

            List<IEEmail> matchedEmails = this.stdMatcher
                .GetEmails(flightSpec as EFlightSpecification)
                .ToList();
            if (!matchedEmails.Any())
            {
                return null;
            }

            return matchedEmails.FirstOrDefault();
        }

        #region Adapter-specific Repository
        private IMEmailAdapter getAdapter()
        {
            var locationObject = MEmailDefaultLocation.Create(User.CurrentAccount);
            // A location that does not resolve to an MDirectoryAddress makes the cast null and the
            // next line throws while building the manager.
            var directoryPath =  MEmailLocator.Instance.ResolveLocation(locationObject) as MDirectoryAddress;

            return new MEmailCSVAdapter(directoryPath.Path, this.User);
        }
        #endregion
        #endregion
    }
}
