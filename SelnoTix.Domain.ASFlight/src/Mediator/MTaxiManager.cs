/*
 * Sets a flight specification's taxi times and taxi fuel from the first taxi rule that matches the
 * flight. The CSV adapter is built once, when the manager is created, from the shared data folder
 * of the user's current account. Each Recalculate reads the adapter's items, lets ETaxiMatcher
 * pick the matches and copies the first match into a new taxi specification.
 */
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Entity.FlightTaxi;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.Taxi;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// Gives a flight the taxi times and fuel of the account's best matching taxi rule (taxi.csv).
    /// </summary>
    [UserSpecific]
    public class MTaxiManager : IMTaxiManager
    {
        private readonly IMTaxiAdapter m_Adapter;

        private MTaxiManager(IUser user)
        {
            // The folder is resolved for the account that is current when the manager is created.
            // A later change of account does not move this adapter to another folder.
            m_Adapter = new MTaxiCSVAdapter(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(user.CurrentAccount).Path, user);
        }

        /// <summary>
        /// The repository's user decides the account folder that the adapter reads.
        /// </summary>
        public static MTaxiManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MTaxiManager(owner.User);

        /// <summary>The flight keeps its taxi specification when no rule applies to it.</summary>
        public void Recalculate(IEFlightSpecification flightSpecification)
        {
            // Only EFlightSpecification instances can take a taxi specification here, so any other
            // implementation is left untouched.
            var flightSpec = flightSpecification as EFlightSpecification;
            if (flightSpec == null)
                return;
            // A new matcher is built over a fresh read of the adapter's items on every call. The
            // order that ETaxiMatcher returns its matches decides which rule wins, because only
            // the first one is used.
            var taxi = new ETaxiMatcher(m_Adapter.GetTaxiItems()).GetMatches(flightSpec).FirstOrDefault();
            if (taxi == null)
                return;
            // The whole specification is replaced, not patched. The rule's fuel figures are
            // numbers in kilograms and are wrapped as ASMass values here.
            flightSpec.TaxiSpecification = new ETaxiSpecification
            {
                TimeOut = taxi.TimeOut,
                TimeIn = taxi.TimeIn,
                FuelOut = ASMass.Create<Kilogram>(taxi.FuelOutKg),
                FuelIn = ASMass.Create<Kilogram>(taxi.FuelInKg)
            };
        }
    }
}
