using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.BorderIntersection
{
    public interface IBorderIntersectionPermit
    {
        string Permit { get; }
        IEnumerable<string> STS { get; }
    }
}
