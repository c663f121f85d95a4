using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Primitives.Angles;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.Domain.ASRWAnalysis.Entity
{
    /// <summary>
    /// One runway analysis of an airport for an aircraft: the phase, the met conditions, the
    /// selected aircraft options, the masses and, per runway, the flaps configuration to analyse.
    /// </summary>
    public class ERunwayAnalysisRequest : IERunwayAnalysisRequest
    {
        private readonly List<KeyValuePair<IERunway, IEAircraftFlapsConfiguration>> m_Specifications =
            new List<KeyValuePair<IERunway, IEAircraftFlapsConfiguration>>();

        public ERunwayAnalysisRequest(IAirport airport, IEAircraft aircraft, RunwayAnalysisFlightPhase phase, double temperature,
            ASPressure pressure, ASAngle windDirection, double windSpeedInKnots, int[] contaminationOptions)
        {
            Airport = airport;
            Aircraft = aircraft;
            Phase = phase;
            Temperature = temperature;
            Pressure = pressure;
            WindDirection = windDirection;
            WindSpeedInKnots = windSpeedInKnots;
            ContaminationOptions = contaminationOptions ?? new int[0];
        }

        public IAirport Airport { get; }
        public IEAircraft Aircraft { get; set; }
        public RunwayAnalysisFlightPhase Phase { get; }
        /// <summary>Outside air temperature in degrees Celsius.</summary>
        public double Temperature { get; }
        public ASPressure Pressure { get; }
        public ASAngle WindDirection { get; }
        public double WindSpeedInKnots { get; }
        public int[] ContaminationOptions { get; }
        public ASMass TakeOffMass { get; set; }
        public ASMass LandingMass { get; set; }

        /// <summary>The runways to analyse, each with its flaps configuration, in the order added.</summary>
        public IList<KeyValuePair<IERunway, IEAircraftFlapsConfiguration>> Specifications => m_Specifications;

        public void AddAnalysisSpecification(IERunway runway, IEAircraftFlapsConfiguration flaps)
        {
            m_Specifications.Add(new KeyValuePair<IERunway, IEAircraftFlapsConfiguration>(runway, flaps));
        }
    }
}
