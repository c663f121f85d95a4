/*
 * Fills the user-data half of NavLookupService. The constructor's LoadUserData builds a
 * NavLookupUserData for the user, and FindUserAirport and FindUserDefinedWaypoints pass lookups to
 * it; the airport lookup is only used after the repository has no match.
 */
using System;
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace NavLookup
{
    /// <summary>
    /// The user's own airports and usernav.csv waypoints, loaded with the service.
    /// </summary>
    public partial class NavLookupService
    {
        private NavLookupUserData m_UserData = new NavLookupUserData();

        partial void LoadUserData(IUser user)
        {
            // If building the user data throws, the empty instance from the field initializer
            // stays, so lookups still answer instead of failing.
            try
            {
                m_UserData = new NavLookupUserData(user);
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof(NavLookupService)).Debug("User airports and waypoints could not be loaded.", ex);
            }
        }

        partial void FindUserAirport(string airport, ref RoutePoint point)
        {
            point = m_UserData.GetUserAirport(airport);
        }

        partial void FindUserDefinedWaypoints(string atcRouteElement, ref IEnumerable<RoutePoint> points)
        {
            points = m_UserData.GetUserDefinedWaypoint(atcRouteElement);
        }
    }
}
