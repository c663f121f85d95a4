/*
 * Lists the numbered kinds of filler data and declares the delegate that fillers use to report a
 * data loading error, passing the sender and a FillingErrorEventArgs.
 */
namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Values run from 1 to 23 with nothing at 0, so default(FillerDataTypes) matches no named
    /// member.
    /// </summary>
    public enum FillerDataTypes
    {
        AircraftConfiguration = 1,
        AddInfo = 2,
        Adequate = 3,
        AircraftSettings = 4,
        AptData = 5,
        CallSign = 6,
        Crew = 7,
        Email = 8,
        EnrouteAlternate = 9,
        Fuel = 10,
        StandardAlternate = 11,
        FuelPolicy = 12,
        FuelRules = 13,
        Taxi = 14,
        ATCRemark = 15,
        Mainlog = 16,
        Mel = 17,
        FuelStatistics = 18,
        ChangeAircraftSettings = 19,
        PreparationDoc = 20,
        PostFill = 21,
        StandardFooter = 22,
        SignatureData = 23
    }

    public delegate void FillerDataLoadingErrorHandler(object sender, FillingErrorEventArgs args);
}
