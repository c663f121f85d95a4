using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ASFlight.Exceptions
{
    /// <summary>The calculation engine adapter could not do its work (engine not started).</summary>
    public class ASFlightAdapterException : ASFlightException
    {
        public ASFlightAdapterException(string message) : base(message, SeverityLevel.Error) { }
    }

    /// <summary>A calculation step failed (input not written, result not read).</summary>
    public class ASFlightLogCalculationException : ASFlightException
    {
        public ASFlightLogCalculationException(string message, Exception innerException = null) : base(message, SeverityLevel.Error, innerException) { }
    }

    /// <summary>A result file of the engine could not be parsed.</summary>
    public class ASFlightParserException : ASFlightException
    {
        public ASFlightParserException(string message, Exception innerException = null) : base(message, SeverityLevel.Error, innerException) { }
    }

    /// <summary>The engine rejected the calculation; the message holds its error text.</summary>
    public class ASFlightErrorCalculationException : ASFlightException
    {
        public ASFlightErrorCalculationException(string message) : base(message, SeverityLevel.Error) { }
        public ASFlightErrorCalculationException(string message, Exception innerException) : base(message, SeverityLevel.Error, innerException) { }
    }

    /// <summary>The engine gave no result in time.</summary>
    public class ASFlightTimeoutCalculationException : ASFlightException
    {
        public ASFlightTimeoutCalculationException(string message) : base(message, SeverityLevel.Error) { }
    }
}

namespace SelnoTix.Domain.ASFlight
{
    /// <summary>A fault of the calculation engine bridge: its files, directories or results.</summary>
    public class PPSFlightCalculatorAdapterException : ASFlightException
    {
        public PPSFlightCalculatorAdapterException(string message) : base(message, SeverityLevel.Error) { }

        public PPSFlightCalculatorAdapterException(Exception innerException) : base(innerException.Message, SeverityLevel.Error, innerException) { }
    }
}
