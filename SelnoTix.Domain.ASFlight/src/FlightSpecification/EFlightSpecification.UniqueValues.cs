namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification
    {
        private bool m_WasCloneOfUploadedToBrarafen;

        /// <summary>
        /// False while a clone of an uploaded flight still carries the flight number and ATC
        /// callsign it was cloned with (recorded when it is marked a clone); any other flight is
        /// unique.
        /// </summary>
        public bool UniqueValuesChanged() =>
            !WasCloneOfUploadedToBrarafen || m_FLTNumber != m_OldFLTNumber || m_ATCCallsign != m_OldATCCallsign;
    }
}
