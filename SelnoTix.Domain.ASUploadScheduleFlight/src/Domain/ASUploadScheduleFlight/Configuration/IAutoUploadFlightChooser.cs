/*
 * Declares a check, given a flight and an email manager, returning a calculation state and a
 * reason.
 */
using SelnoTix.Domain.ASUploadScheduleFlight.ASEmailHandler;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASUploadScheduleFlight.Configuration
{
    public interface IAutoUploadFlightChooser
    {
        CalculationState ShouldFlightBeUploaded(IEScheduledFlightAuto auto, MSendEmailManager emailManager, out string reason);
    }
}
