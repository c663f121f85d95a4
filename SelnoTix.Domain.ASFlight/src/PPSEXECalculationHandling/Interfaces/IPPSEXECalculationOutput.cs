/*
 * Contract that pairs a calculated flight log with the GUID of its calculation; both can be set.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    public interface IPPSEXECalculationOutput
    {
        IFlightLog FlightLog { get; set; }
        Guid CalculationGuid { get; set; }
    }
}
