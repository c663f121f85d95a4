/*
 * A text sink for calculation logging, taking formatted text or whole lines.
 */
namespace SelnoTix.FlightPlanning.ViewModel.PDPPlanning.Interfaces
{
    public interface ICalculationLogAppender
    {
        void AppendFormat(string format, params object[] args);
        void AppendLine(string value);
    }
}
