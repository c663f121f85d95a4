/*
 * Loads the airports valid at a date and pairs each with the remarks and contacts stored for it in
 * one XML file per account. It also writes that file back and renders one airport either as a
 * generated PDF or as a downloaded AC-U-KWIK PDF. StoreFile resolves the account folder again on
 * every access, so each call uses the user's current account. Every public method catches its
 * exceptions and turns them into messages in the feedback list. Callers therefore learn of failure
 * from that list and from a false or null result, not from a throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using ASInterfaces.UserInterfaces;
using ceTe.DynamicPDF;
using ceTe.DynamicPDF.PageElements;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Domain.ASLocation.Locator;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;
using WPFModule.AirportInformation.Resources;

namespace WPFModule.AirportInformation.Services.DataAccess
{
    /// <summary>
    /// The airports of the navigation database (and the user's own) as of a date, with the remarks and contacts the
    /// account keeps for them in AirportInformation.xml beside its additional airport information. The PDFs go to the
    /// temp folder: the airport information drawn from the data, the AC-U-KWIK page fetched from the control panel's link.
    /// </summary>
    internal class DataProvider : IDataProvider
    {
        /// <summary>
        /// Only the file name is fixed; StoreFile joins it to the folder the locator resolves for
        /// the account.
        /// </summary>
        internal const string FileName = "AirportInformation.xml";
        private readonly IUser _user;

        public DataProvider(IUser user)
        {
            _user = user;
        }

        /// <summary>The file of the remarks and contacts; the account's additional airport information folder.</summary>
        internal string StoreFile
        {
            get
            {
                // The resolved location is cast to MDirectoryAddress, so any other address type
                // throws InvalidCastException here. Each caller catches that and reports it as
                // feedback.
                var address = (MDirectoryAddress)MAdditionalAirportInformationLocator.Instance.ResolveLocation(MAdditionalAirportInformationDefaultLocation.Create(_user.CurrentAccount));
                return Path.Combine(address.Path, FileName);
            }
        }

        /// <summary>
        /// Never returns null. If an exception is thrown partway through, the airports converted
        /// before it are still returned, and the exception message is added to feedback.
        /// </summary>
        public IEnumerable<IAirportInformationData> GetAirportList(DateTime datetime, out List<string> feedback)
        {
            feedback = new List<string>();
            var result = new List<IAirportInformationData>();
            try
            {
                // The store is read once, before the loop, rather than once per airport.
                var stored = ReadStore();
                foreach (var airport in AirportManager.GetInstance(datetime, _user).GetAirports("", true).Values)
                {
                    XElement info;
                    // Both sides are upper-cased, so a stored "eddf" matches the airport "EDDF".
                    // When there is no entry, info stays null, and ToData gives that airport no
                    // contacts and null remarks.
                    stored.TryGetValue(airport.Identifier.ToUpperInvariant(), out info);
                    result.Add(ToData(airport, info));
                }
            }
            catch (Exception exception)
            {
                feedback.Add(exception.Message);
            }
            return result;
        }

        private static AirportInformationData ToData(IAirport airport, XElement info)
        {
            // The explicit string cast of a missing XAttribute yields null, so an absent attribute
            // becomes a null field rather than an error.
            var contacts = info == null ? new List<Contact>() : info.Elements("Contact").Select(c => new Contact
            {
                Header = (string)c.Attribute("Header"), Name = (string)c.Attribute("Name"), Phone = (string)c.Attribute("Phone"), Mobile = (string)c.Attribute("Mobile"),
                Fax = (string)c.Attribute("Fax"), Email = (string)c.Attribute("Email"), Remarks = (string)c.Attribute("Remarks")
            }).ToList();
            // Lengths are converted to feet and rounded with Math.Round, which sends midpoints to
            // the even number: 2998.5 ft becomes "2998" and 2999.5 ft becomes "3000". A runway
            // with no length gets "".
            var runways = airport.Runways.Select(r => new Runway { Name = r.Identifier, Length = r.Length == null ? "" : Math.Round(r.Length.In<Feet>()).ToString(CultureInfo.InvariantCulture) });
            var data = new AirportInformationData(contacts, runways)
            {
                ICAO = airport.Identifier,
                IATA = airport.IATA,
                Name = airport.Name,
                Latitude = airport.Position?.Latitude,
                Longitude = airport.Position?.Longitude,
                FormatedLatitude = Format(airport.Position?.Latitude, "N", "S"),
                FormatedLongitude = Format(airport.Position?.Longitude, "E", "W"),
                Elevation = airport.AirportElevation.ToString(CultureInfo.InvariantCulture),
                RunwayLength = airport.LongestRunwayLength.ToString(CultureInfo.InvariantCulture),
                Var = airport.MagneticVariationString,
                Remarks = info == null ? null : (string)info.Element("Remarks")
            };
            return data;
        }

        /// <summary>Degrees and decimal minutes, e.g. 55.6183 as "N55 37.1".</summary>
        private static string Format(double? value, string positive, string negative)
        {
            // An airport without a position gets empty formatted coordinates, while Latitude and
            // Longitude above stay null.
            if (value == null)
            {
                return string.Empty;
            }
            // Example for -33.8688 with "N"/"S": abs is 33.8688 and degrees is 33. The minutes are
            // 0.8688 × 60 = 52.128, giving "S33 52.1". The "00" format pads 5 to "05" but still
            // prints a longitude of 151 with all three digits.
            double abs = Math.Abs(value.Value);
            int degrees = (int)abs;
            return string.Format(CultureInfo.InvariantCulture, "{0}{1:00} {2:00.0}", value.Value < 0 ? negative : positive, degrees, (abs - degrees) * 60);
        }

        /// <summary>
        /// A missing file gives an empty dictionary, so an account that has never saved anything
        /// still lists all its airports.
        /// </summary>
        private Dictionary<string, XElement> ReadStore()
        {
            var file = StoreFile;
            if (!File.Exists(file))
            {
                return new Dictionary<string, XElement>();
            }
            // Keys are upper-cased ICAO codes. When the same code appears more than once, the Last
            // element wins, and that is the one SaveAirportInformation appends.
            return XDocument.Load(file).Root.Elements("Airport").GroupBy(a => ((string)a.Attribute("ICAO")).ToUpperInvariant()).ToDictionary(g => g.Key, g => g.Last());
        }

        /// <summary>Replaces the airport's remarks and contacts in the account's file.</summary>
        public bool SaveAirportInformation(IAirportInformationData data, out List<string> feedback)
        {
            feedback = new List<string>();
            try
            {
                var file = StoreFile;
                // When no file exists yet, the save starts from an empty AirportInformation root.
                var document = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("AirportInformation"));
                // Every existing entry for the code is removed, in any letter case, so duplicates
                // collapse into the single entry added next.
                document.Root.Elements("Airport").Where(a => string.Equals((string)a.Attribute("ICAO"), data.ICAO, StringComparison.OrdinalIgnoreCase)).Remove();
                // Null values are written as empty strings, so after a reload those fields read
                // back as "" rather than null.
                document.Root.Add(new XElement("Airport", new XAttribute("ICAO", data.ICAO), new XElement("Remarks", data.Remarks ?? ""),
                    data.Contacts.Select(c => new XElement("Contact", new XAttribute("Header", c.Header ?? ""), new XAttribute("Name", c.Name ?? ""),
                        new XAttribute("Phone", c.Phone ?? ""), new XAttribute("Mobile", c.Mobile ?? ""), new XAttribute("Fax", c.Fax ?? ""),
                        new XAttribute("Email", c.Email ?? ""), new XAttribute("Remarks", c.Remarks ?? "")))));
                // Creates the account folder on a first save; Save would fail if the folder did
                // not exist.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                document.Save(file);
                return true;
            }
            catch (Exception exception)
            {
                feedback.Add(exception.Message);
                return false;
            }
        }

        /// <summary>One page per 50 lines: the general values, the runways, the remarks and the contacts.</summary>
        public string GenerateAirportInformationPDF(IAirportInformationData data, string fileName, out List<string> feedback)
        {
            feedback = new List<string>();
            // The text is assembled as plain lines first; only the layout loop below can fail into
            // feedback. Its very first line, the title, is the one drawn in bold.
            var lines = new List<string>
            {
                LocalizedText.AirportInformationView_Title + ": " + data.ICAO + " " + data.Name, "",
                LocalizedText.AirportInformationView_General_IATA + ": " + data.IATA,
                LocalizedText.AirportInformationView_General_Latitude + ": " + data.FormatedLatitude,
                LocalizedText.AirportInformationView_General_Longitude + ": " + data.FormatedLongitude,
                LocalizedText.AirportInformationView_General_Elevation + ": " + data.Elevation,
                LocalizedText.AirportInformationView_General_RunwayLength + ": " + data.RunwayLength,
                LocalizedText.AirportInformationView_General_Var + ": " + data.Var, "",
                LocalizedText.AirportInformationView_Runways
            };
            lines.AddRange(data.Runways.Select(r => "  " + r.Name + "  " + r.Length));
            lines.Add("");
            lines.Add(LocalizedText.AirportInformationView_AdditionalInfo_Remarks);
            // Splitting on '\n' and trimming '\r' handles both LF and CRLF remarks. Null remarks
            // give a single empty, indented line.
            lines.AddRange((data.Remarks ?? "").Split('\n').Select(l => "  " + l.TrimEnd('\r')));
            lines.Add("");
            lines.Add(LocalizedText.AirportInformationView_Contacts);
            foreach (var c in data.Contacts)
            {
                // Empty fields are skipped, so a contact with only a name and an e-mail becomes "
                // Name, Email".
                lines.Add("  " + string.Join(", ", new[] { c.Header, c.Name, c.Phone, c.Mobile, c.Fax, c.Email, c.Remarks }.Where(t => !string.IsNullOrEmpty(t))));
            }

            try
            {
                var document = new Document { Title = fileName };
                // Each page takes the next 50 lines. For example, 120 lines give pages starting at
                // i = 0, 50 and 100, holding 50, 50 and 20 lines.
                for (int i = 0; i < lines.Count; i += 50)
                {
                    var page = new Page(PageSize.A4, PageOrientation.Portrait, 40f);
                    foreach (var line in lines.Skip(i).Take(50).Select((text, n) => new { text, n }))
                    {
                        // Here n counts from 0 on each page, so y = n × 15 restarts at the top of
                        // every page; 50 lines fill 750 points. Bold applies only when i and n are
                        // both 0.
                        page.Elements.Add(new Label(line.text, 0, line.n * 15, 500, 15, i == 0 && line.n == 0 ? Font.HelveticaBold : Font.Helvetica, 10));
                    }
                    document.Pages.Add(page);
                }
                // The file name also serves as the document title. Any earlier file of the same
                // name in the temp folder is overwritten.
                var path = Path.Combine(Path.GetTempPath(), fileName);
                document.Draw(path);
                return path;
            }
            catch (Exception exception)
            {
                feedback.Add(exception.Message);
                return null;
            }
        }

        /// <summary>The AC-U-KWIK page of the airport, from the link the control panel gives, saved as the file.</summary>
        public string GetAcuKwikPDF(IAirportInformationData data, string fileName, out List<string> feedback)
        {
            feedback = new List<string>();
            try
            {
                // A missing service and an empty link each end with their own localized message
                // and a null path, without any download.
                var service = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetControlPanelService();
                if (service == null)
                {
                    feedback.Add(LocalizedText.DataProvider_GetWebServiceData_ServiceNotFound);
                    return null;
                }
                var link = service.GetAcuKwikLink(_user, data.ICAO);
                if (string.IsNullOrEmpty(link))
                {
                    feedback.Add(LocalizedText.DataProvider_GetAcuKwikLink_NoDataFound);
                    return null;
                }
                var path = Path.Combine(Path.GetTempPath(), fileName);
                // The response body is streamed straight into the file; File.Create truncates any
                // existing file of that name.
                using (var response = WebRequest.Create(link).GetResponse())
                using (var stream = response.GetResponseStream())
                using (var file = File.Create(path))
                {
                    stream.CopyTo(file);
                }
                // An empty download counts as no data. The empty file is left in the temp folder,
                // but no path is returned.
                if (new FileInfo(path).Length == 0)
                {
                    feedback.Add(LocalizedText.DataProvider_GetWebServiceData_NoDataFound);
                    return null;
                }
                return path;
            }
            catch (Exception exception)
            {
                feedback.Add(exception.Message);
                return null;
            }
        }
    }
}
