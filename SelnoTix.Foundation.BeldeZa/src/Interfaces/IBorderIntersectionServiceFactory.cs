/*
 * Factory contract that supplies an IBorderIntersectionService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IBorderIntersectionServiceFactory
    {
        IBorderIntersectionService GetBorderIntersectionService();
    }
}
