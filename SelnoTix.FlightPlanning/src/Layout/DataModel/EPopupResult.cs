/*
 * The outcome a layout popup reports on closing: NotSet, Cancelled or Confirmed.
 */
namespace SelnoTix.FlightPlanning.Layout.DataModel
{
    public enum EPopupResult
    {
        NotSet,
        Cancelled,
        Confirmed,
    }
}
