/*
 * Returns the runways in this landing port list as a sequence.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IELandingportList
    {
        IEnumerable<IERunway> GetRunways();
    }
}
