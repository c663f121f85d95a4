/*
 * Exposes a read-only integer MatchWeight for the entities that implement it.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMatchWeightEnabledEntity
    {
        int MatchWeight { get; }
    }
}
