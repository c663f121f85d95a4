using System;
using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Entity.EnRouteAlternate;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.EnRouteAlternate;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Chooses the ERA airport of an ERA flight: of the account's en-route alternates for the
    /// flight (eraalt.csv), the nearest one the ERA handler accepts (inside its circle, runway
    /// long enough). Without a handler, or with no alternate accepted, the flight keeps its own.
    /// </summary>
    public class EnrouteAlternateDataFiller : FlightDataFillerBase
    {
        private readonly IEERAHandler m_EraHandler;

        public EnrouteAlternateDataFiller(IUser user, IEERAHandler eraHandler) : base(user, FillerFunctionTypes.Manual)
        {
            m_EraHandler = eraHandler;
        }

        public override void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog)
        {
            EFlightSpecification spec = flightSpec as EFlightSpecification;
            if (spec == null || m_EraHandler == null || !spec.IsERAFlight)
                return;

            AirportManager airportManager = AirportManager.GetInstance(DateTime.UtcNow, User);
            List<IAirport> airports = new EEnRouteAlternateMatcher(new MEnRouteAlternateCSVAdapter(User.CurrentAccount.Path.Path).GetEnRouteAlternates())
                .GetMatches(spec).SelectMany(r => r.Airports).Distinct().Select(a => airportManager.GetAirportByICAO(a)).Where(a => a != null).ToList();
            IAirport eraAirport = airports.Count > 0 ? m_EraHandler.GetUserERAAirports(airports).FirstOrDefault() : null;
            if (eraAirport == null)
            {
                RaiseDataLoadError(string.Format("No en-route alternate of the account lies within the ERA area of {0}", spec.MagicString));
                return;
            }
            spec.ERAAirport = eraAirport;
        }
    }
}
