using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>The highest mass a cruise profile allows per flight level and ISA deviation.</summary>
    public interface IEWeightLimitationList
    {
        ASMass GetWeightLimit(ASISAPoint isaPoint);
    }
}
