/*
 * The kind of runway analysis session: Departure, Destination, Alt1, Alt2 or DAlt.
 */
namespace SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis
{
    public enum RunwayAnalysisSessionType
    {
        Departure,
        Destination,
        Alt1,
        Alt2,
        DAlt
    }
}
