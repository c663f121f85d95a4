using SelnoTix.Domain.ASInterfaces.Entity_Interfaces;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.Domain.ASNAV.Entity
{
    /// <summary>A navigation item: its position and its code</summary>
    public class ENAVBase : INAVBase
    {
        public ENAVBase(ASPoint point, ICAOCode code)
        {
            Point = point;
            NAVId = new ENAVId(code);
        }

        public ASPoint Point { get; }
        public INAVId NAVId { get; }
    }

    public class ENAVId : INAVId
    {
        public ENAVId(object navId)
        {
            NAVId = navId;
        }

        public object NAVId { get; }
    }

    /// <summary>A point given by its coordinates only (no NAV database item), in the FIR given</summary>
    public class ENAVVirtualPoint : ENAVBase
    {
        public ENAVVirtualPoint(ASPoint point, ICAOFir fir) : base(point, null)
        {
            Fir = fir;
        }

        public ICAOFir Fir { get; }
    }
}
