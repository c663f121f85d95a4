/*
 * Runs a fixed chain of two fillers on the same specification and flight log and passes their load
 * errors on as its own.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Prepares a calculated flight log as the document to upload: its signature, then its
    /// standard footer.
    /// </summary>
    public class PreparationDocDataFiller : FlightDataFillerBase
    {
        private readonly IFlightDataFiller[] m_Fillers;

        public PreparationDocDataFiller(IUser user) : base(user, FillerFunctionTypes.Manual)
        {
            // Order matters: the signature is filled before the footer, each writing into the same
            // flight log.
            m_Fillers = new IFlightDataFiller[] { new SignatureDataFiller(user), new StandardFooterDataFiller(user) };
            foreach (IFlightDataFiller filler in m_Fillers)
            {
                // Each child error is raised again with only its message, so listeners of this
                // filler hear from both children.
                filler.DataLoadError += (sender, args) => RaiseDataLoadError(args.Message);
            }
        }

        public override void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog)
        {
            foreach (IFlightDataFiller filler in m_Fillers)
            {
                filler.FillData(flightSpec, flightLog);
            }
        }
    }
}
