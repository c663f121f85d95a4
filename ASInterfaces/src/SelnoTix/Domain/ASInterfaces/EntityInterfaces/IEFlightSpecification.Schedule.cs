namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEFlightSpecification
    {
        /// <summary>The id of the scheduled flight the flight was planned from (0 for none).</summary>
        int ScheduleFlightId { get; }

        /// <summary>The id the flight has in the customer's own system.</summary>
        string ExternalFlightId { get; }
    }
}
