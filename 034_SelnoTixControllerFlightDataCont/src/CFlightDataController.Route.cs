namespace SelnoTix.Controller.FlightDataController
{
    public partial class CFlightDataController
    {
        /// <summary>
        /// After the risk assessment of the route was completed: the flight's observers refresh
        /// what they show of the flight log, the risk assessment page among them.
        /// </summary>
        public void UpdateRiskAssesments() => RaiseFlightLogChangedEvent();
    }
}
