/*
 * Pairs a calculation's resulting flight log with that calculation's Guid.
 */
using System;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    internal class PPSEXECalculationOutput : IPPSEXECalculationOutput
    {
        public IFlightLog FlightLog { get; set; }
        public Guid CalculationGuid { get; set; }
    }
}
