/*
 * Settable options for flight calculation, whose only member groups the SID and STAR choices:
 * shortest or longest procedure, forced use, full calculation, whether to ignore procedures
 * written into the ATC string, and static SID and STAR distances.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightCalculationOptions
    {
        IFlightCalculationSIDSTAROptions SIDSTAROptions { get; set; }
    }

    public interface IFlightCalculationSIDSTAROptions
    {
        bool UseShortestSIDSTAR { get; set; }
        bool ForceUseOfProceduresIfAvailable { get; set; }
        bool FullSIDSTARCalculation { get; set; }
        int SIDDistance { get; set; }
        int STARDistance { get; set; }
        bool IgnoreExplicitSIDSTARsInATCString { get; set; }
        bool UseLongestSIDSTAR { get; set; }
        bool UseStaticSIDSTARDistance { get; set; }
    }
}
