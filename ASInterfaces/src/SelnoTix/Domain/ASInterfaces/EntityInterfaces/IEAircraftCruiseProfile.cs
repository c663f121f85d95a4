/*
 * Identifies a cruise profile by id, index and name, with an IsExtops flag and its weight limits.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEAircraftCruiseProfile
    {
        int Id { get; }
        int Index { get; }
        string Name { get; }
        bool IsExtops { get; }
        IEWeightLimitationList WeightLimits { get; }
    }
}
