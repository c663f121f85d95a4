using System;
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.Entity.FlightEvent
{
    /// <summary>
    /// One waypoint line of a calculated flight sequence: where, in which phase and level, and the
    /// leg and accumulated distance, time and fuel up to it.
    /// </summary>
    public class EFlightEvent : IEFlightPhase
    {
        public string Ident { get; set; }
        public FlightPhaseCode PhaseCode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int FlightLevel { get; set; }
        public ASLength LegDistance { get; set; }
        public ASLength AccumulatedDistance { get; set; }
        public ASTime LegTime { get; set; }
        public ASTime AccumulatedTime { get; set; }
        public ASMass LegFuel { get; set; }
        public ASMass AccumulatedFuel { get; set; }
        public ASMass RemainingFuel { get; set; }
        /// <summary>SID, STAR or empty for en-route points.</summary>
        public string Procedure { get; set; }
        /// <summary>The event before this one, null for the first of a leg.</summary>
        public EFlightEvent Previous { get; set; }
    }

    /// <summary>
    /// The events of one stage of a flight sequence, in flight order, each with its phase.
    /// </summary>
    public abstract class EFlightStageEventSequence
    {
        public List<Tuple<FlightPhaseCode, EFlightEvent>> Sequence { get; } = new List<Tuple<FlightPhaseCode, EFlightEvent>>();

        public void Add(EFlightEvent flightEvent) => Sequence.Add(Tuple.Create(flightEvent.PhaseCode, flightEvent));
    }

    public class ETakeoffEventSequence : EFlightStageEventSequence { }

    public class ECruiseStageEventSequence : EFlightStageEventSequence { }

    public class ELandingStageEventSequence : EFlightStageEventSequence { }
}
