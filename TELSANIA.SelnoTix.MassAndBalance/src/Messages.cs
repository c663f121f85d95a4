namespace TELSANIA.SelnoTix.MassAndBalance.ViewModel
{
    /// <summary>
    /// Sent by a row of the mass-and-balance sheet after the user changed it; Data is the row.
    /// </summary>
    public class MBLocalChangedMessage
    {
        public object Data { get; set; }
    }

    /// <summary>
    /// The total cargo changed; the cargo rows re-read their weights.
    /// </summary>
    public class MBLocalTotalCargoChangedMessage
    {
    }

    /// <summary>
    /// The total fuel changed; the fuel tank rows re-read their amounts.
    /// </summary>
    public class MBLocalTotalFuelChangedMessage
    {
    }

    /// <summary>
    /// The crew changed; the crew rows re-read their members and weights.
    /// </summary>
    public class MBLocalCrewChangedMessage
    {
    }
}
