/*
 * Answers GetNoUseSidStars for a flight specification; GetPreferredRunways returns void and takes
 * a reload flag.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMRunwaySelectionManager
    {
        bool GetNoUseSidStars(IEFlightSpecification flightSpecification);
        void GetPreferredRunways(IEFlightSpecification flightSpecification, bool reload);
    }
}
