using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.Domain.ASInterfaces.Entity_Interfaces
{
    public interface INAVBase
    {
        ASPoint Point { get; }
    }
}
