using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>
    /// What the flight view reads of a flight: FMS provider validity, flight level ranges, the MEL mass
    /// limits, the re-clearance in flight's original route and level, currency and ATC route.
    /// </summary>
    public partial class EFlightSpecification
    {
        /// <summary>The highest flight level the ATC flight plan can state (three digits).</summary>
        public const int MaxFlightlevel = 999;

        /// <summary>
        /// An FMS upload needs exactly one FMS provider of the aircraft (with several the user has not chosen one).
        /// </summary>
        public bool IsFMSProviderValid
        {
            get { return m_IsFMSProviderValid && (!ShouldUploadFMS || (Aircraft as EAircraft)?.FMSProviders.Count == 1); }
            set { SetProperty(ref m_IsFMSProviderValid, value, nameof(IsFMSProviderValid)); }
        }

        /// <summary>Take-off and landing mass limits from the open MEL items; null when the MEL limits nothing.</summary>
        public ASMass TakeOffMassLimitMel { get; set; }

        public ASMass LandingMassLimitMel { get; set; }

        /// <summary>The route points of the flight before the re-clearance in flight replaced its route.</summary>
        public List<IERoutePoint> ReclearanceInFlightOriginalFlightRoutePoints { get; set; }

        /// <summary>The flight level of the flight before the re-clearance in flight.</summary>
        public int ReclearanceInFlightFlightlevel
        {
            get { return m_ReclearanceInFlightFlightlevel; }
            set { SetProperty(ref m_ReclearanceInFlightFlightlevel, value, nameof(ReclearanceInFlightFlightlevel)); }
        }

        /// <summary>The currency costs are shown in: euro when the flight says so, else US dollar.</summary>
        public ICurrencyUnit DefaultCurrencyUnit => UseEuroAsDefaultCurrency ? (ICurrencyUnit)new Euro() : new Dollar();

        /// <summary>A level outside FL001 to FL999 cannot be flown or filed.</summary>
        public static bool IsFlightlevelOutOfRange(int flightLevel)
        {
            return flightLevel <= 0 || flightLevel > MaxFlightlevel;
        }

        /// <summary>A level outside the levels the aircraft's current cruise profile is defined for.</summary>
        public static bool IsFlightlevelOutOfACRange(int flightLevel, EAircraftState aircraftState)
        {
            var levels = (aircraftState?.CurrentCruiseProfile as EAircraftCruiseProfile)?.GetDefinedFlightLevels();
            if (levels == null || levels.Count == 0)
            {
                return false;
            }
            return flightLevel < levels.First().Level || flightLevel > levels.Last().Level;
        }

        public bool IsValidFlightLevel(int flightLevel)
        {
            return !IsFlightlevelOutOfRange(flightLevel) && !IsFlightlevelOutOfACRange(flightLevel, AircraftState);
        }

        /// <summary>
        /// The ATC route to file for the route: as specified when filing must use the specified routing or
        /// the SID/STAR belong in the ATC route, else without the SID and STAR.
        /// </summary>
        public string GetATCRoute(EFlightRoute route, bool useSpecifiedATCRoutingForFiling)
        {
            if (route == null)
            {
                return string.Empty;
            }
            return useSpecifiedATCRoutingForFiling || IncludeSIDSTARInATCRoute ? route.ATCRoute : route.ATCRouteWithoutSIDSTAR;
        }
    }
}
