/*
 * Supplies the display names for the male, female, child and infant passenger types.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IENameParameters
    {
        string MalePaxTypeName { get; }
        string FemalePaxTypeName { get; }
        string ChildrenPaxTypeName { get; }
        string InfantPaxTypeName { get; }
    }
}
