/*
 * Minimal message shape: an untyped payload plus the object that sent it.
 */
namespace SelnoTix.FlightPlanningViewBaseClasses.Interface
{
    public interface IMessage
    {
        object Data { get; set; }

        object Sender { get; set; }
    }
}
