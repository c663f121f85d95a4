/*
 * Every value is nullable, so a statistic can report its count and percentiles as absent.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFuelStatistic
    {
        int? NumberOfFlights { get; }
        double? StatisticPercent95 { get; }
        double? StatisticPercent99 { get; }
        string Notes { get; }
    }
}
