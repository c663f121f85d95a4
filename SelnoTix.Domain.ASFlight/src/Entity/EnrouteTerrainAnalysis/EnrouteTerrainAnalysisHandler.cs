using System.Globalization;
using System.Linq;
using System.ServiceModel;
using SelnoTix.Domain.ASEnrouteTerrainAnalysis;
using SelnoTix.Domain.ASFlight.Entity.FlightEvent;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASFlight.Entity.EnrouteTerrainAnalysis
{
    /// <summary>
    /// The en-route terrain analysis (drift-down after an engine failure and oxygen escape after a
    /// depressurization) of a calculated flight, made by the terrain analysis service: the flight's
    /// aircraft, airports, drift-down airports, take-off mass and calculated route points go to the
    /// service, which answers with the DRIFTDOWN report, the take-off mass the terrain allows and its
    /// conclusion, or with the reason it could not analyse the flight.
    /// </summary>
    public class EnrouteTerrainAnalysisHandler
    {
        public const string ServicePath = "EnrouteTerrainAnalysisService.svc";

        /// <summary>
        /// Passed, or ExceededTakeOffMassLimit when the terrain allows less than the planned take-off
        /// mass (the allowed mass becomes the specification's TakeOffMassLimitEnrouteTerrainAnalysis);
        /// CalculationError with the service's reason when it refused the flight. A service that
        /// cannot be reached throws (EndpointNotFoundException or another CommunicationException).
        /// </summary>
        public EnrouteTerrainAnalysisResult CalculateEnrouteTerrainAnalysis(EFlightSpecification flightSpec, EFlightLog flightLog)
        {
            double takeOffMass = flightLog.TakeOffMass?.In(new Kilogram()) ?? 0;
            var request = new CalculateEnrouteTerrainAnalysisRequest
            {
                PPSName = flightSpec.User?.CurrentAccount?.Name,
                AircraftType = flightSpec.AircraftType?.ICAOId,
                TailNumber = flightSpec.Aircraft?.TailNumber,
                DepartureAirport = flightSpec.DepartureAirport?.Identifier,
                DestinationAirport = flightSpec.DestinationAirport?.Identifier,
                ScheduledTimeOfDeparture = flightSpec.DepartureTime,
                TakeOffWeight = takeOffMass,
                DriftdownAirports = flightSpec.DriftdownAirportList?.Select(a => a.Identifier).ToArray(),
                RoutePoints = (flightLog.NavEvents ?? Enumerable.Empty<EFlightEvent>()).Select(e => new TerrainAnalysisRoutePoint
                {
                    Identifier = e.Ident,
                    Latitude = e.Latitude,
                    Longitude = e.Longitude,
                    FlightLevel = e.FlightLevel,
                    AccumulatedDistance = e.AccumulatedDistance?.In(new NauticalMile()) ?? 0,
                    Weight = takeOffMass - (e.AccumulatedFuel?.In(new Kilogram()) ?? 0)
                }).ToArray(),
                // Both analyses, engine failure and depressurization combined, the drift-down method
                // that gives the most take-off mass, the service's own depressurization rule; masses in kg.
                Parameter = new CalculateEnrouteTerrainAnalysisParameter
                {
                    Applicability = Applicability.Both,
                    ParameterType = ParmType.Combined,
                    DriftdownMethod = DriftDownMethod.Optimum,
                    OxygenComputationDepressMandatory = DepressMandatory.NoValue,
                    WeightUnit = WeightUnit.Kilogram
                }
            };

            var result = new EnrouteTerrainAnalysisResult();
            TerrainAnalysisResponse response;
            try
            {
                response = new EnrouteTerrainAnalysisServiceFactory(WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(ServicePath)))
                    .GetEnrouteTerrainAnalysisService(flightSpec.User).CalculateEnrouteTerrainAnalysis(request);
            }
            catch (FaultException fault)
            {
                // The service's validation or aero data fault: the flight cannot be analysed.
                response = new TerrainAnalysisResponse { ErrorMessage = fault.Message };
            }

            if (response == null || !string.IsNullOrEmpty(response.ErrorMessage))
            {
                result.State = EnrouteTerrainAnalysisResultStateTypes.CalculationError;
                result.Error = response?.ErrorMessage ?? "The enroute terrain analysis service gave no answer";
                result.SetMessage(EnrouteTerrainAnalysisResultMessageTypes.Header, "EnrouteTerrain Analysis failed");
                result.SetMessage(EnrouteTerrainAnalysisResultMessageTypes.Conclusion, response?.Conclusion);
                return result;
            }

            result.Report = response.Report;
            result.SetMessage(EnrouteTerrainAnalysisResultMessageTypes.Conclusion, response.Conclusion);
            if (response.TakeOffWeightLimit > 0)
            {
                flightSpec.TakeOffMassLimitEnrouteTerrainAnalysis = ASMass.Create(response.TakeOffWeightLimit, new Kilogram());
            }
            if (response.TakeOffWeightLimit > 0 && response.TakeOffWeightLimit < takeOffMass)
            {
                result.State = EnrouteTerrainAnalysisResultStateTypes.ExceededTakeOffMassLimit;
                result.SetMessage(EnrouteTerrainAnalysisResultMessageTypes.Header, string.Format(CultureInfo.InvariantCulture,
                    "EnrouteTerrain Analysis decreased TakeOffMassLimit to {0:F0} kg (planned take-off mass {1:F0} kg)", response.TakeOffWeightLimit, takeOffMass));
            }
            else
            {
                result.State = EnrouteTerrainAnalysisResultStateTypes.Passed;
                result.SetMessage(EnrouteTerrainAnalysisResultMessageTypes.Header, "EnrouteTerrain Analysis passed");
            }
            return result;
        }
    }
}
