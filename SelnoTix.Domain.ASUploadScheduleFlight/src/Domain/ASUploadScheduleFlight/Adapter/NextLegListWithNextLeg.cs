/*
 * Pairs a next-leg flight with a list of strings; both stay null until a caller sets them.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASUploadScheduleFlight.Adapter
{
    public class NextLegListWithNextLeg
    {
        public IEScheduledFlightAuto NextLeg;
        public List<string> NextLegList;

        public NextLegListWithNextLeg()
        {
            NextLeg = null;
            NextLegList = null;
        }
    }
}
