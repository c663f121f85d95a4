using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>Parses the main log of a calculation into a flight log.</summary>
    public interface IMFlightLogParser
    {
        bool DoParse(string mainLogContent, EFlightSpecification flightSpec, EFlightRoute route, out IFlightLog flightLog);
    }

    /// <summary>Parses the flight-log result file of one leg into a flight sequence.</summary>
    public interface IFlightSequenceParser
    {
        bool DoParse(string flightSequenceString, out EFlightSequence sequence, PPSCalcFlightLogType type);
    }
}
