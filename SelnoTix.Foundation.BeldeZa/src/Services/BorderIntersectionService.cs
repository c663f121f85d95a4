/*
 * Translates a border-intersection request built from local interface objects into the generated
 * service contract objects, then forwards it over a WCF client held for the life of the instance.
 * CalculateBorderIntersection hands the request to ConvertRequest, which delegates each nested
 * part to its own converter. The flight specification passes down through the calculation options
 * to the SID/STAR options, and the FIR list goes through ConvertAirspaceCollection, which converts
 * one airspace at a time. Each converter maps null input to null and does not throw. The service
 * response comes back as the contract type, with no mapping to a local type.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Converts local interface types into the service contract types and passes calls straight
    /// through. Unlike the runway services, it neither closes the client nor checks offline mode or
    /// the user.
    /// </summary>
    public class BorderIntersectionService : Interfaces.IBorderIntersectionService
    {
        /// <summary>
        /// Shared by both service operations and by InnerChannel, and stored without a null check.
        /// </summary>
        private readonly BorderIntersectionServiceClient m_Client;

        public BorderIntersectionService(BorderIntersectionServiceClient client)
        {
            this.m_Client = client;
        }

        /// <summary>
        /// A null request is converted to null and is still sent to the service.
        /// </summary>
        public BorderIntersectionServiceReference.BorderIntersectionResponse CalculateBorderIntersection(IBorderIntersectionRequest request)
        {
            var convertedRequest = ConvertRequest(request);
            // The service calls dereference m_Client directly, so a null client makes this line
            // throw, whereas InnerChannel tolerates one.
            return m_Client.CalculateBorderIntersection(convertedRequest);
        }

        /// <summary>
        /// Null sub-objects convert to null. The FIR list always becomes an array, empty when the
        /// input is null or empty.
        /// </summary>
        private BorderIntersectionRequest ConvertRequest(IBorderIntersectionRequest request)
        {
            if (request == null) 
                return null;

            // ConvertAirspaceCollection never returns null, so the ToArray call always has a
            // sequence and FirsToCalculateIntersections is never null.
            return new BorderIntersectionRequest()
            {
                CalculateAllFIRIntersections = request.CalculateAllFIRIntersections,
                CalculateCountryBorderIntersections = request.CalculateCountryBorderIntersections,
                FirsToCalculateIntersections = ConvertAirspaceCollection(request.FirsToCalculateIntersections).ToArray(),
                FlightSpecification = ConvertFlightSpecification(request.FlightSpecification),
                PPSName = request.PPSName,
                PPSUserName = request.PPSUserName
            };
        }

        private FlightSpecification ConvertFlightSpecification(IFlightSpecification flightSpecification)
        {
            if (flightSpecification == null)
                return null;

            // The scalar fields are copied unchanged. Only CalculationOptions needs a nested
            // conversion, and a null there stays null.
            return new FlightSpecification()
            {
                ATCRoute = flightSpecification.ATCRoute,
                AircraftTailNumber = flightSpecification.AircraftTailNumber,
                CalculationOptions = ConvertFlightCalculationOptions(flightSpecification.CalculationOptions),
                DepartureAirport = flightSpecification.DepartureAirport,
                DestinationAirport = flightSpecification.DestinationAirport,
                FlightLevel = flightSpecification.FlightLevel,
                ICAOIdent = flightSpecification.ICAOIdent,
                ScheduledTimeOfDeparture = flightSpecification.ScheduledTimeOfDeparture,
                TypeOfAircraft = flightSpecification.TypeOfAircraft
            };
        }

        private FlightCalculationOptions ConvertFlightCalculationOptions(IFlightCalculationOptions flightSpecificationCalculationOptions)
        {
            if (flightSpecificationCalculationOptions == null) 
                return null;

            // Only the SID/STAR options are carried over. An options object whose SIDSTAROptions
            // is null still produces a non-null options object with a null SIDSTAROptions.
            return new FlightCalculationOptions()
            {
                SIDSTAROptions = ConvertSidStarOptions(flightSpecificationCalculationOptions.SIDSTAROptions)
            };
        }

        private FlightCalculationSIDSTAROptions ConvertSidStarOptions(IFlightCalculationSIDSTAROptions sidstarOptions)
        {
            if (sidstarOptions == null) 
                return null;

            // Every flag and distance is copied one to one without validation. Combinations such
            // as both UseShortestSIDSTAR and UseLongestSIDSTAR set therefore reach the service
            // unchanged.
            return new FlightCalculationSIDSTAROptions()
            {
                UseShortestSIDSTAR = sidstarOptions.UseShortestSIDSTAR,
                ForceUseOfProceduresIfAvailable = sidstarOptions.ForceUseOfProceduresIfAvailable,
                FullSIDSTARCalculation = sidstarOptions.FullSIDSTARCalculation,
                SIDDistance = sidstarOptions.SIDDistance,
                STARDistance = sidstarOptions.STARDistance,
                IgnoreExplicitSIDSTARsInATCString = sidstarOptions.IgnoreExplicitSIDSTARsInATCString,
                UseLongestSIDSTAR = sidstarOptions.UseLongestSIDSTAR,
                UseStaticSIDSTARDistance = sidstarOptions.UseStaticSIDSTARDistance
            };
        }

        /// <summary>
        /// Null items are dropped, so the output can be shorter than the input. For example, three
        /// airspaces with one null give two.
        /// </summary>
        private IEnumerable<Airspace> ConvertAirspaceCollection(IEnumerable<IAirspace> airspaceCollection)
        {
            List<Airspace> convertedCollection = new List<Airspace>();

            // Null or empty input returns a new empty array rather than null, so ConvertRequest
            // always receives something it can turn into an array.
            if (airspaceCollection == null || !airspaceCollection.Any())
                return convertedCollection.ToArray();

            foreach (IAirspace airspace in airspaceCollection)
            {
                Airspace convertedAirspace = ConvertAirspace(airspace);

                // ConvertAirspace returns null only for a null item, so this check is what removes
                // null entries from the output.
                if (convertedAirspace != null)
                {
                    convertedCollection.Add(convertedAirspace);
                }
            }

            // Returns the list itself, and ConvertRequest copies it into the array the contract
            // request holds.
            return convertedCollection;
        }

        private Airspace ConvertAirspace(IAirspace airspace)
        {
            if (airspace == null) 
                return null;

            // The flight-level limits and the shape are copied as they are, with no check that the
            // lower limit lies below the upper one.
            return new Airspace()
            {
                LowerFLLimit = airspace.LowerFLLimit,
                Name = airspace.Name,
                Shape = airspace.Shape,
                UpperFLLimit = airspace.UpperFLLimit
            };
        }

        /// <summary>
        /// A direct service call with no credentials attached and no close afterwards.
        /// </summary>
        public int RetrieveBorderIntersectionTimeoutInSeconds()
        {
            return m_Client.RetrieveBorderIntersectionTimeoutInSeconds();
        }

        public IClientChannel InnerChannel
        {
            // Of all the members, only this one allows a null client. It returns null in that case
            // and the client's channel otherwise.
            get { return m_Client == null ? null : m_Client.InnerChannel; }
        }
    }
}
