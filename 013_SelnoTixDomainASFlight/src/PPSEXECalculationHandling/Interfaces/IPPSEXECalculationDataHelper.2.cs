using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    public interface IPPSEXECalculationDataHelper
    {
        /// <summary>
        /// Builds the FLT file input, tagged with the calculation guid.
        /// </summary>
        FLTFile GetFLTFileData(IEFlightSpecification flightSpecfication, EFlightRoute route, EFlightCalculationType flightCalculationType, Guid calcGuid);

        /// <summary>
        /// Makes a copy of accessable input data and formats it to string
        /// </summary>
        string SanitizeFLTDataAsText(FLTFile fltFile);

        /// <summary>
        /// Creation time must be as accurrate as possible instance in time for the object, which is compared also to other instances.
        /// </summary>
		IPPSEXECalculation CreatePPSEXECalculationObject(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, EFlightCalculationType calculationType, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackTask);

        /// <summary>
        /// Reads the landing mass from a calculated log; the validator uses it.
        /// </summary>
        ASMass GetAircraftLandingMass(IFlightLog iFlightLog);
    }
}
