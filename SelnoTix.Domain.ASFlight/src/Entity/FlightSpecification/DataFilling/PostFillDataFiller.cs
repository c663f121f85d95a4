using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Completes the ATC flight plan of the flight from the user's ATC remark rules: the type of
    /// flight, the combined item 18 and its RIF entry; with a calculated flight log also the EET
    /// per FIR (stay details when no EET was added) and the take-off mass, else the stay details.
    /// </summary>
    public class PostFillDataFiller : FlightDataFillerBase
    {
        public PostFillDataFiller(IUser user) : base(user, FillerFunctionTypes.Post)
        {
        }

        public override void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog)
        {
            EFlightSpecification spec = flightSpec as EFlightSpecification;
            if (spec == null)
                return;

            MATCRemarksManager manager = MATCRemarksManager.CreateManagerInstance(ASConfiguration.EApplication.UserInstance(User));
            spec.ATCTypeOfFlight = manager.GetATCTypeOfFlight(spec);
            manager.CreateCombinedATCRemarks(spec);
            manager.AppendRIF(spec);
            if (flightLog == null || !manager.AppendEETFIR(spec, flightLog))
            {
                manager.AppendSTAYINFO(spec);
            }
            manager.AppendTOW(spec, flightLog);
        }
    }
}
