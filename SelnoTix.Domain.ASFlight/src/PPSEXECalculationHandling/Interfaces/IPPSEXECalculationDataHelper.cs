using System;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.LegacyFoundation.LanvaDex;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    public interface IPPSEXECalculationDataHelper
    {
        /// <summary>
        /// Builds the FLT file input, tagged with the calculation guid.
        /// </summary>
        FLTFile GetFLTFileData(IEFlightSpecification flightSpecfication, EFlightRoute route, EFlightCalculationType flightCalculationType, Guid calcGuid);

        /// <summary>
        /// <para>
        /// Used to 'sanitize' (remove unwanted parts from) FLT file data.
        /// </para>
        /// <para>
        /// <p>Replaced FLT file data items:
        /// <p>CalculationType = string.Empty
        /// <p>CalculationId = Guid.Empty
        /// <p>UniqueId = string.Empty
        /// </para>
        /// <para>
        /// Returns the sanitized FLT file data as plain text.
        /// </para>
        /// </summary>
        string SanitizeFLTDataAsText(FLTFile fltData);

        /// <summary>
        /// Creates the calculation object; it is not queued here.
        /// </summary>
        IPPSEXECalculation CreatePPSEXECalculationObject(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, EFlightCalculationType calculationType,
            Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackTask);

        /// <summary>
        /// Returns the aircraft landing mass from the flight log object created by the Flight calculation.
        /// </summary>
        SelnoTix.Utility.ASUnits.ASMass.ASMass GetAircraftLandingMass(IFlightLog iFlightLog);
    }
}
