using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.Mel;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.Mel;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Fills the flight's MEL specification from the account's open MEL items of its aircraft
    /// (mel.csv): the items and the strictest of their restrictions (fewest pax, lowest ceiling,
    /// shortest ETOPS time, ETOPS only when every item allows it, the additional fuel of all
    /// items). Under a ceiling, each route of the flight is valid when its level keeps within it.
    /// Whether the flight was already adjusted to the MEL is kept from the last filling.
    /// </summary>
    public class MelDataFiller : FlightDataFillerBase
    {
        public MelDataFiller(IUser user) : base(user, FillerFunctionTypes.Pre)
        {
        }

        public override void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog)
        {
            EFlightSpecification spec = flightSpec as EFlightSpecification;
            if (spec == null)
                return;

            List<EMel> items = new EMelMatcher(new MMelCSVAdapter(User.CurrentAccount.Path.Path).GetMels().OfType<EMel>()).GetMatches(spec).ToList();
            EMelSpecification last = spec.MelSpecification;
            EMelSpecification mel = new EMelSpecification
            {
                MelLimitations = items.Select(i => new EMelLimitation { MelItemNo = i.MelItemNo, Remarks = i.Remarks, Description = i.Description, Limitation = i.Limitation }).ToList(),
                PaxLimit = Value(items.Select(i => i.PaxLimit).Min()),
                EtopsAllowed = Value(items.Any(i => i.EtopsAllowed.HasValue) ? items.All(i => i.EtopsAllowed != false) : (bool?)null),
                EtopsMinutes = Value(items.Select(i => i.EtopsMinutes).Min()),
                AddFuelDeviation = Value(items.Any(i => i.AddFuelDeviation.HasValue) ? items.Sum(i => i.AddFuelDeviation ?? 0) : (int?)null),
                MaxFlightLevel = Value(items.Select(i => i.MaxFlightLevel).Min()),
                PaxLimitAdjusted = last?.PaxLimitAdjusted,
                MaxFlightLevelAdjusted = last?.MaxFlightLevelAdjusted
            };

            if (mel.MaxFlightLevel != null)
            {
                int ceiling = mel.MaxFlightLevel.Value.Value;
                mel.MaxDestRouteFlightLevel = RouteFlightLevel(true, spec.Flightlevel, ceiling);
                mel.MaxAlt1RouteFlightLevel = RouteFlightLevel(spec.ALT1 != null, spec.FlightlevelAlt1, ceiling);
                mel.MaxAlt2RouteFlightLevel = RouteFlightLevel(spec.ALT2 != null, spec.FlightlevelAlt2, ceiling);
                mel.MaxDAltRouteFlightLevel = RouteFlightLevel(spec.DALT != null, spec.FlightlevelDAlt, ceiling);
            }
            spec.MelSpecification = mel;
        }

        private static EMelValue<T> Value<T>(T? value) where T : struct => value.HasValue ? new EMelValue<T> { Value = value } : null;

        private static EMelRouteFlightLevel RouteFlightLevel(bool hasRoute, int flightLevel, int ceiling) =>
            hasRoute ? new EMelRouteFlightLevel { Valid = flightLevel <= ceiling } : null;
    }
}
