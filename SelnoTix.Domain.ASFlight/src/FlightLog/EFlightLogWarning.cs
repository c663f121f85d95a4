using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>
    /// A warning raised on a calculated flight log: its type, short text and details.
    /// </summary>
    public class EFlightLogWarning : IEWarning
    {
        public EFlightLogWarning(EFlightLogWarningTypes type, string text, string details)
        {
            Type = type;
            Text = text;
            Details = details;
        }

        public EFlightLogWarningTypes Type { get; }
        public string Text { get; }
        public string Details { get; }

        public override string ToString() => $"{Text} {Details}";
    }
}
