/*
 * Declares a source that returns the scheduled flight collection for a given user.
 */
using SelnoTix.Domain.ASUploadScheduleFlight.ASUser;

namespace SelnoTix.Controller.AutoUploadService.Interfaces
{
    public interface IScheduledFlightSource
    {
        CScheduledFlightAutoCollection GetScheduledFlights(ASInterfaces.UserInterfaces.IUser user);
    }
}
