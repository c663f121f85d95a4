/*
 * Wraps a FlightStage enum value so it can be compared through IEFlightStage and converted
 * implicitly to and from the plain enum, and adds static helpers that sort a flight phase's code
 * into takeoff, cruise or landing groups.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System;

namespace SelnoTix.Domain.ASFlight.FlightPhase
{
    public class EFlightStage : IEFlightStage
    {
        private FlightStage m_Stage;

        public EFlightStage(FlightStage stage)
        {
            m_Stage = stage;
        }

        public FlightStage Stage
        {
            get => m_Stage;
            set => m_Stage = value;
        }

        public bool Equals(IEFlightStage other) => m_Stage == other.Stage;

        public override bool Equals(object obj)
        {
            // A null argument falls through to object.Equals and so compares as not equal.
            if (obj == null)
            {
                return base.Equals(obj);
            }

            // Any object that is not an EFlightStage throws instead of returning false.
            if (!(obj is EFlightStage))
            {
                throw new InvalidCastException("The 'obj' argument is not a FlightStage object.");
            }
            else
            {
                return Equals(obj as EFlightStage);
            }
        }

        /// <summary>
        /// The enum's underlying value serves as the hash, so stages that compare equal hash alike.
        /// </summary>
        public override int GetHashCode() => (int)m_Stage;

        public static implicit operator FlightStage(EFlightStage instance)
        {
            return instance.m_Stage;
        }

        /// <summary>
        /// Each conversion from the enum allocates a new wrapper, so two converted values are
        /// distinct references that still compare equal through Equals.
        /// </summary>
        public static implicit operator EFlightStage(FlightStage instance)
        {
            return new EFlightStage(instance);
        }

        /// <summary>
        /// Climb-out, takeoff and climb count as takeoff phases; codes outside a helper's three
        /// values return false.
        /// </summary>
        public static bool IsTakeoffPhase(IEFlightPhase phase)
        {
            return phase.PhaseCode == FlightPhaseCode.ClimbOut ||
             phase.PhaseCode == FlightPhaseCode.Takeoff ||
              phase.PhaseCode == FlightPhaseCode.Climb;
        }

        public static bool IsCruisePhase(IEFlightPhase phase)
        {
            return phase.PhaseCode == FlightPhaseCode.Cruise ||
                phase.PhaseCode == FlightPhaseCode.LongRangeCruise ||
                phase.PhaseCode == FlightPhaseCode.InitialCruise;
        }

        public static bool IsLandingPhase(IEFlightPhase phase)
        {
            return phase.PhaseCode == FlightPhaseCode.Descent ||
                phase.PhaseCode == FlightPhaseCode.Approach ||
                phase.PhaseCode == FlightPhaseCode.Landing;
        }
    }
}
