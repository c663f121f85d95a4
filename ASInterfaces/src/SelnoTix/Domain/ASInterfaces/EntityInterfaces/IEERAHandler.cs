/*
 * Yields the decision point both as an ICoordinate position and as an ASPoint, for geometry code
 * that uses either type.
 */
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEERAHandler
    {
        ICoordinate GetDecisionPosition();
        ASPoint GetDecisionPoint();
    }
}
