/*
 * Runs a border intersection calculation from a request and reports its timeout in seconds. It
 * also exposes the WCF IClientChannel, through which a caller can set an operation timeout.
 */
using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IBorderIntersectionService
    {
        BorderIntersectionResponse CalculateBorderIntersection(IBorderIntersectionRequest request);
        int RetrieveBorderIntersectionTimeoutInSeconds();
        IClientChannel InnerChannel { get; }
    }
}
