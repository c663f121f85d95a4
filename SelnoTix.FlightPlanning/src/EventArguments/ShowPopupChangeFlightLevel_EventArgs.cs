/*
 * Carries a route view model and a flight route as the data for an event that asks for the
 * change-flight-level popup.
 */
using SelnoTix.Domain.ASRoute;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.UIUtilities.Route;
using System;

namespace SelnoTix.FlightPlanning.EventArguments
{
    public class ShowPopupChangeFlightLevel_EventArgs : EventArgs
    {
        public SpecificRouteTypeModel RouteViewModel { get; set; }
        public EFlightRoute Route { get; set; }
    }
}
