/*
 * Internal factory that builds the flight registration service for a given IUser.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    internal interface IFlightRegistrationServiceFactory
    {
        IFlightRegistrationService GetFlightRegistrationService(IUser user);
    }
}
