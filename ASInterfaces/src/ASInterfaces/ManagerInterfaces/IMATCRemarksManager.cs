/*
 * Derives ATC remarks and type of flight from a flight specification, and appends remark items to
 * it. AppendEETFIR and AppendTOW also read a flight log, and only AppendEETFIR returns a result.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace ASInterfaces.ManagerInterfaces
{
    public interface IMATCRemarksManager
    {
        IEnumerable<IEATCRemarks> GetATCRemarks(IEFlightSpecification iFlightSpec);
        IEATCTypeOfFlight GetATCTypeOfFlight(IEFlightSpecification iFlightSpec);
        void AppendSTAYINFO(IEFlightSpecification iFlightSpec);
        bool AppendEETFIR(IEFlightSpecification iFlightSpec, IFlightLog iFlightLog);
        void AppendRIF(IEFlightSpecification iFlightSpec);
        void AppendTOW(IEFlightSpecification iFlightSpec, IFlightLog iFlightLog);
    }
}
