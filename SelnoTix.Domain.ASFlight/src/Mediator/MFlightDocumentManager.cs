/*
 * Writes a flight's single engine operations report as a PDF and returns the file's path. The
 * report is first built as lines of fixed-width text: the flight header, then an airport table and
 * a sequence table from the specification's single-engine data. It then lays those lines out in
 * Courier, starting a new A4 page with a title whenever the next line would not fit. The file goes
 * to the user's output folder, named by the flight's unique id.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using ceTe.DynamicPDF;
using ceTe.DynamicPDF.PageElements;
using SelnoTix.Domain.ASFlight.Entity.SingleEngineOps;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The documents of a flight written as PDF files to the user's output directory (where the
    /// documents uploaded to the crew briefing portal are made).
    /// </summary>
    public class MFlightDocumentManager
    {
        /// <summary>
        /// Points per line. This value sets both the spacing of the lines and the page-break test.
        /// </summary>
        private const float LineHeight = 12f;
        private readonly IUser m_User;

        public MFlightDocumentManager(IUser user)
        {
            m_User = user;
        }

        /// <summary>
        /// The single engine operations report of a calculated flight: the flight, the single-engine
        /// airports with their glide range, level and safety margin, and the flight's climb, inside
        /// or outside glide range and descent sequences (as MSingleEngineOpsCalculator left them in
        /// the specification's single-engine data). Returns the PDF file's path.
        /// </summary>
        public string GenerateSingleEngineOpsPdfPath(EFlightSpecification flightSpec, IFlightLog flightLog, IUser user)
        {
            // The data may be null. The report then shows only the header and empty tables.
            SingleEngineOpsData data = flightSpec.DestinationSingleEngineOpsData;
            // The flight time is shown only when the log is an EFlightLog with a duration, else
            // "-".
            ASTime flightTime = (flightLog as EFlightLog)?.FlightDuration;
            var lines = new List<string>
            {
                "Flight:    " + flightSpec.MagicStringWithTime,
                "Aircraft:  " + flightSpec.Aircraft?.Name + " " + flightSpec.AircraftType?.ICAOId,
                string.Format(CultureInfo.InvariantCulture, "STD:       {0:dd.MM.yyyy HH:mm} UTC   Flight time: {1}", flightSpec.DepartureTime,
                    flightTime == null ? "-" : string.Format(CultureInfo.InvariantCulture, "{0:F0} min", flightTime.In(new Minute()))),
                data?.Description ?? "",
                "",
                "AIRPORT   GLIDE RANGE NM   BASED ON FL   SAFETY MARGIN FT",
            };
            // Column widths match the header above. A null range or margin prints as blank.
            lines.AddRange((data?.SingleEngineOpsAirportList ?? new List<ISingleEngineOpsAirport>()).Select(a => string.Format(CultureInfo.InvariantCulture, "{0,-9} {1,14:F0} {2,13} {3,18:F0}",
                a.Airport?.Identifier, a.Range?.In(new NauticalMile()), MSingleEngineOpsReportGenerator.ConvertToFlightlevelInteger(a.BasedOnFlightlevel), a.SafetyMargin?.In(new Feet()))));
            lines.Add("");
            lines.Add("SEQUENCE            ENTRY  EXIT   MIN  ENTRY POSITION     EXIT POSITION");
            // The minutes are the sequence's whole duration, rounded to integers. Positions have
            // three decimals, and missing positions print blank.
            lines.AddRange((data?.SingleEngineOpsSequenceList ?? new List<ISingleEngineOpsSequence>()).Select(s => string.Format(CultureInfo.InvariantCulture, "{0,-19} {1:HH:mm}  {2:HH:mm} {3,4:F0}  {4,7:F3} {5,8:F3}   {6,7:F3} {7,8:F3}",
                s.SequenceType, s.EntryTime, s.ExitTime, s.TotalTime.TotalMinutes, s.EntryPosition?.Latitude, s.EntryPosition?.Longitude, s.ExitPosition?.Latitude, s.ExitPosition?.Longitude)));

            var document = new Document { Creator = "SelnoTix", Author = user?.UserNameString ?? "", Title = "Single Engine Ops Report " + flightSpec.MagicStringWithTime };
            Page page = null;
            float y = 0f;
            foreach (string line in lines)
            {
                // A page is started for the first line, and again when the next line would pass
                // the height left between the margins.
                if (page == null || y + LineHeight > page.Dimensions.Height - page.Dimensions.TopMargin - page.Dimensions.BottomMargin)
                {
                    // A4 portrait with 36 pt margins. A4 is 595 pt wide, which leaves the 523 pt
                    // label width.
                    page = new Page(PageSize.A4, PageOrientation.Portrait, 36f);
                    document.Pages.Add(page);
                    page.Elements.Add(new Label("SINGLE ENGINE OPERATIONS", 0f, 0f, 523f, 18f, Font.HelveticaBold, 14f));
                    // The first text line sits two line heights down, below the title.
                    y = 2 * LineHeight;
                }
                page.Elements.Add(new Label(line, 0f, y, 523f, LineHeight, Font.Courier, 9f));
                y += LineHeight;
            }

            // The folder comes from the user given to the constructor, while the user parameter
            // only sets the author.
            string folder = ASConfiguration.EApplication.UserInstance(m_User).UserSettings.GetUserFriendlyOutputDir().Path;
            Directory.CreateDirectory(folder);
            // The name depends only on the flight's unique id, so a later report for the same
            // flight overwrites it.
            string path = Path.Combine(folder, "SingleEngineOps_" + flightSpec.UniqueId + ".pdf");
            document.Draw(path);
            return path;
        }
    }
}
