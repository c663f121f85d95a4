using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.FlightEvent;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight
{
    /// <summary>
    /// A calculated leg split into takeoff, cruise and landing. The takeoff is null for a leg that
    /// starts in the air (PDP).
    /// </summary>
    public abstract class EFlightSequence : IEFlightSequence
    {
        protected EFlightSequence(ETakeoffEventSequence takeoff, ECruiseStageEventSequence cruise, ELandingStageEventSequence landing)
        {
            Takeoff = takeoff;
            Cruise = cruise;
            Landing = landing;
        }

        public ETakeoffEventSequence Takeoff { get; }
        public ECruiseStageEventSequence Cruise { get; }
        public ELandingStageEventSequence Landing { get; }

        /// <summary>All events of the leg in flight order.</summary>
        public IEnumerable<EFlightEvent> Events =>
            new EFlightStageEventSequence[] { Takeoff, Cruise, Landing }
                .Where(s => s != null)
                .SelectMany(s => s.Sequence.Select(t => t.Item2));

        public ASLength TotalDistance => Events.LastOrDefault()?.AccumulatedDistance ?? ASLength.Create<NauticalMile>(0);
        public ASTime TotalTime => Events.LastOrDefault()?.AccumulatedTime ?? ASTime.Zero;
        public ASMass TotalFuel => Events.LastOrDefault()?.AccumulatedFuel ?? ASMass.Create();
    }

    /// <summary>The leg to the destination.</summary>
    public class EBasicFlightSequence : EFlightSequence
    {
        public EBasicFlightSequence(ETakeoffEventSequence takeoff, ECruiseStageEventSequence cruise, ELandingStageEventSequence landing)
            : base(takeoff, cruise, landing) { }
    }

    /// <summary>A leg to an alternate (ALT1, ALT2, DALT, DPP, PDP).</summary>
    public class EAlternateFlightSequence : EFlightSequence
    {
        public EAlternateFlightSequence(ETakeoffEventSequence takeoff, ECruiseStageEventSequence cruise, ELandingStageEventSequence landing)
            : base(takeoff, cruise, landing) { }
    }
}
