/*
 * Result holder for a border intersection query: the intersection points found, an error object,
 * and a flag for whether the query succeeded.
 */
using System.Collections.Generic;
using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class BorderIntersectionResponse : IBorderIntersectionResponse
    {
        public IEnumerable<IntersectionPoint> IntersectionPoints { get; set; }
        public ASError Error { get; set; }
        public bool Success { get; set; }
    }
}
