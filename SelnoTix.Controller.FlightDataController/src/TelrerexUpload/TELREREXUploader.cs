/*
 * Builds ICAO flight plan text and files it through the TELREREX service. CreateATCFlightPlan
 * reads the ATC values of the main log, falling back to the flight specification or fixed
 * defaults, and writes the FPL lines. TELREREXUploader.Upload sends such text to a collection's
 * addresses on behalf of CurrentUser. CreateTestAdressCollection fetches the service's test
 * addresses.
 */
using System;
using System.Linq;
using System.Text;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Entity.PPSEXE;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Controller.FlightDataController.TelrerexUpload
{
    /// <summary>
    /// What the TELREREX uploaders share: the ICAO flight plan of a calculated flight, from the
    /// ATC codes of its main log (the flight's own values where the log has none), and the test
    /// address list.
    /// </summary>
    public abstract class TELREREXFlightUploaderBase : ITELREREXUploader
    {
        /// <summary>
        /// Passed to the service on every upload.
        /// </summary>
        public IUser CurrentUser { get; set; }

        public abstract TELREREXUploadFlightResult Upload(string fplText, AFTNAddressesCollection aftnAddresses, int fplId);

        /// <summary>The test addresses of the TELREREX service, all to be filed to.</summary>
        public static AFTNAddressesCollection CreateTestAdressCollection()
        {
            var addresses = new AFTNAddressesCollection();
            using (IAMEXSYService service = WebServiceFactoryFacade.GetTELREREXService())
            {
                // A null address list gives an empty collection.
                foreach (string code in service.GetTestAddressList() ?? Enumerable.Empty<string>())
                {
                    addresses.Add(new EAFTNAddress(code) { ShouldFileTo = true });
                }
            }
            return addresses;
        }

        /// <summary>
        /// The ICAO FPL message (items 7 to 18) of the flight log.
        /// </summary>
        public static string CreateATCFlightPlan(EFlightLog flightLog)
        {
            EMainLog mainLog = new EMainLog(flightLog.MainLogContent?.MainlogFileContent);
            // Null when the log's parent is not a flight specification; every fallback that reads
            // spec then becomes null.
            EFlightSpecification spec = flightLog.Parrent as EFlightSpecification;
            // A blank log value falls back, otherwise it is used trimmed. The fallback can itself
            // be another code lookup.
            string code(MainlogDoubleCode c, string fallback) => string.IsNullOrWhiteSpace(mainLog[c]) ? fallback : mainLog[c].Trim();

            string eet = mainLog[MainlogDoubleCode.ATCEET];
            // Without an ATC EET, TIMEDEST is read as minutes: 125.6 rounds to 126 and gives 0206,
            // and an unreadable value gives 0000.
            if (string.IsNullOrWhiteSpace(eet))
            {
                double.TryParse(mainLog[MainlogDoubleCode.TIMEDEST], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double minutes);
                int total = (int)Math.Round(minutes);
                eet = string.Format("{0:00}{1:00}", total / 60, total % 60);
            }
            string level = code(MainlogDoubleCode.ATCFL, spec?.Flightlevel.ToString());
            // A level starting with a digit gets the F prefix and three digits, so 350 becomes
            // F350 and 90 becomes F090; a level starting with a letter is kept as it is.
            if (level != null && char.IsDigit(level[0]))
            {
                level = "F" + level.PadLeft(3, '0');
            }
            var fpl = new StringBuilder();
            fpl.AppendFormat("(FPL-{0}-{1}{2}\r\n", code(MainlogDoubleCode.ATCID, spec?.ATCCallsign ?? spec?.FLTNumber),
                code(MainlogDoubleCode.ATCRULE, spec?.FlightRules?.ToString() ?? "I"), code(MainlogDoubleCode.ATCTYPE, "S"));
            // Item 9 gives the aircraft count (shown only above one), type and wake category. Item
            // 10 gives equipment and SSR. The defaults are M, S and C.
            fpl.AppendFormat("-{0}{1}/{2}-{3}/{4}\r\n", spec != null && spec.NumberOfAircrafts > 1 ? spec.NumberOfAircrafts.ToString() : "", code(MainlogDoubleCode.ATCTOA, spec?.AircraftType?.ICAOId),
                code(MainlogDoubleCode.ATCWAKE, "M"), code(MainlogDoubleCode.ATCEQUI, "S"), code(MainlogDoubleCode.ATCSSR, "C"));
            // Item 13: the departure comes from ATCDEP, then DEP, then the specification, followed
            // by the departure time.
            fpl.AppendFormat("-{0}{1}\r\n", code(MainlogDoubleCode.ATCDEP, code(MainlogDoubleCode.DEP, spec?.DepartureAirport?.Identifier)),
                code(MainlogDoubleCode.ATCTIME, spec?.DepartureTime.ToString("HHmm")));
            // Item 15: cruising speed, level and route, with N0450 and DCT as the final defaults.
            fpl.AppendFormat("-{0}{1} {2}\r\n", code(MainlogDoubleCode.ATCSPEED, "N0450"), level, code(MainlogDoubleCode.ROUTE, flightLog.CalculatedATCRoute ?? "DCT"));
            // Item 16: the destination and total EET with no space between them, then any
            // non-blank alternates.
            fpl.AppendFormat("-{0}{1}", code(MainlogDoubleCode.ATCDEST, code(MainlogDoubleCode.DEST, spec?.DestinationAirport?.Identifier)), eet);
            foreach (string alternate in new[] { code(MainlogDoubleCode.ATCALT1, spec?.ALT1?.Identifier), code(MainlogDoubleCode.ATCALT2, spec?.ALT2?.Identifier) })
            {
                if (!string.IsNullOrWhiteSpace(alternate))
                {
                    fpl.Append(" " + alternate);
                }
            }
            string otherInfo = spec?.ATCOtherInfoItem18?.ToString();
            // Item 18 is 0 when there is no other information, and the closing bracket ends the
            // message.
            fpl.AppendFormat("\r\n-{0})", string.IsNullOrWhiteSpace(otherInfo) ? "0" : otherInfo.Trim());
            return fpl.ToString();
        }
    }

    /// <summary>Files through the TELREREX web service: the plan is sent to the addresses marked to be filed to.</summary>
    public class TELREREXUploader : TELREREXFlightUploaderBase
    {
        public override TELREREXUploadFlightResult Upload(string fplText, AFTNAddressesCollection aftnAddresses, int fplId)
        {
            // The collection's string form is the address list; if it is null or empty, the upload
            // fails without calling the service.
            string addresses = aftnAddresses?.ToString() ?? string.Empty;
            if (addresses.Length == 0)
            {
                return new TELREREXUploadFlightResult { Result = CBUploadResult.Failure, ResultMessage = "No AFTN addresses to file the flight plan to" };
            }
            using (IAMEXSYService service = WebServiceFactoryFacade.GetTELREREXService())
            {
                // The result only tells whether the service reports the plan as sent.
                bool sent = service.SendTo(CurrentUser, addresses, fplText, fplId);
                return new TELREREXUploadFlightResult
                {
                    Result = sent ? CBUploadResult.Success : CBUploadResult.Failure,
                    ResultMessage = sent ? "Flight plan sent to " + addresses : "TELREREX did not send the flight plan"
                };
            }
        }
    }
}
