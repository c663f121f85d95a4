/*
 * Gives the envelope's maximum and minimum arm boundaries as lists of points.
 */
using SelnoTix.Utility.ASGeometry.Primitives;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEAircraftEnvelope
    {
        List<ASPoint> GetMaxArmList { get; }
        List<ASPoint> GetMinArmList { get; }
    }
}
