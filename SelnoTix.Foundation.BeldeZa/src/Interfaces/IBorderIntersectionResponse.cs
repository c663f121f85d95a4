/*
 * Result of a border intersection calculation, made of a success flag and the intersection points
 * found along the flight.
 */
using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using System.Collections.Generic;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IBorderIntersectionResponse
    {
        bool Success { get; set; }

        IEnumerable<IntersectionPoint> IntersectionPoints { get; set; }
    }
}
