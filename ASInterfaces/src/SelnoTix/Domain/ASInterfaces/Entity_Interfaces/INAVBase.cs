using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.Domain.ASInterfaces.Entity_Interfaces
{
    public interface INAVBase
    {
        ASPoint Point { get; }
        INAVId NAVId { get; }
    }

    /// <summary>The identity of a navigation item: its code (an ICAOCode for points of the NAV database).</summary>
    public interface INAVId
    {
        object NAVId { get; }
    }
}
