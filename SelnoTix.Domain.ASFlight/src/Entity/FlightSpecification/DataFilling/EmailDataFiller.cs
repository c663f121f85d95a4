using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.Email;
using SelnoTix.Domain.ASFlight.Entity.PPSEXE;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.MainLogDataHelper;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Addresses the mail of a calculated flight: the recipients of the account's e-mail rules
    /// for the flight (email.csv) and the flight's name as subject go into the main log
    /// (@@MAILRECIPIENTS, @@MAILSUBJECT). A flight no rule names gets no mail codes.
    /// </summary>
    public class EmailDataFiller : FlightDataFillerBase
    {
        public EmailDataFiller(IUser user) : base(user, FillerFunctionTypes.Manual)
        {
        }

        public override void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog)
        {
            EFlightSpecification spec = flightSpec as EFlightSpecification;
            string mainLog = flightLog?.MainLogContent?.MainlogFileContent;
            if (spec == null || mainLog == null)
                return;

            string[] recipients = MEmailManager.CreateManagerInstance(User).GetEmails(spec).OfType<EEmail>()
                .SelectMany(e => e.Recipients).Distinct().ToArray();
            if (recipients.Length == 0)
                return;

            IMainLogDataHelper helper = MainLogDataHelperLocator.MainLogDataHelper;
            mainLog = helper.AddOrReplaceSingleAtAtCodeValue(mainLog, "@@" + MainlogDoubleCode.MAILRECIPIENTS, string.Join(";", recipients), out _);
            flightLog.MainLogContent.MainlogFileContent = helper.AddOrReplaceSingleAtAtCodeValue(mainLog, "@@" + MainlogDoubleCode.MAILSUBJECT, spec.MagicString, out _);
        }
    }
}
