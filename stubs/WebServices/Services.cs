// Stands in for the operations of the product's back-end services (TELREREX ATC filing, ETOPS areas
// and weather, error feedback, control panel, crew-briefing portal, customer codes): keeps what is
// sent, answers look-ups from the data folder, and computes nothing an operator's engine would.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace WebServicesStandIn
{
    public class Services
    {
        public const string Rejected = "[ Web service rejected user credentials ]";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";
        public Store Store { get; }

        public Services(Store store) { Store = store; }

        /// <summary>A result typed "object" in the contract: sent with its xsi:type.</summary>
        public class Typed
        {
            public object Value; public string XsdType;
            public Typed(object value, string xsdType) { Value = value; XsdType = xsdType; }
        }

        /// <summary>The content of an operation's Result element for a handler's answer.</summary>
        public static object Content(object result) => result switch
        {
            bool b => b ? "true" : "false",
            DateTime d => XmlConvert.ToString(d, XmlDateTimeSerializationMode.Utc),
            DataSet ds => DataSetXml(ds),
            Typed t => new object[] { new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", Xsd), new XAttribute(Xsi + "type", "xsd:" + t.XsdType), Content(t.Value) },
            IEnumerable<string> list => list.Select(s => new XElement("string", s)).ToArray(),
            _ => result,
        };

        /// <summary>A DataSet as the XmlSerializer writes it: schema, then diffgram.</summary>
        private static object DataSetXml(DataSet ds)
        {
            var doc = new XDocument();
            using (var writer = doc.CreateWriter()) new XmlSerializer(typeof(DataSet)).Serialize(writer, ds);
            return doc.Root.Elements().ToArray();
        }

        public static DataSet Table(string[] columns, IEnumerable<object[]> rows)
        {
            var ds = new DataSet("NewDataSet");
            var table = ds.Tables.Add("Table");
            foreach (string c in columns) table.Columns.Add(c, typeof(string));
            foreach (var row in rows) table.Rows.Add(row);
            ds.AcceptChanges();
            return ds;
        }

        public object Invoke(Call c)
        {
            switch (c.Operation)
            {
                // Customer codes (licensed modules): always refused, no codes.
                case "GetCustomerCodes": return new XElement[0];
                case "isConnected": return true;

                // Credential checks and plain answers (control panel, crew-briefing portal, documents portal).
                case "TestConnect": return c["InputOutput", "sInputOutput"];
                case "TestConectivity": return true;
                case "ValidatePassword": return Store.User(c["Username"], c["Password"])?[2] ?? string.Empty;
                case "ValidatePasswordAdmin":
                    var admin = Store.User(c["Username"], c["Password"]);
                    return admin != null && Rights(admin).Contains("admin") ? admin[2] : string.Empty;
                case "GetCBUser":
                    var rights = Rights(Check(c));
                    return new[] { new XElement("UserAdminRights", rights.Contains("admin") ? "true" : "false"), new XElement("CompanySettingsAdminRights", rights.Contains("companysettings") ? "true" : "false") };
                case "ValidatePPSName": return Store.Lines("users.txt").Any(l => l.Split(';').ElementAtOrDefault(2)?.Equals(c["PPSName"], StringComparison.OrdinalIgnoreCase) == true);
                case "GetCBVersion": Check(c); return Store.Lines("cbversion.txt").FirstOrDefault() ?? throw new Fault("No CB version in the data folder (cbversion.txt)");
                case "GetMetar": return Known(c["ICAO"]) ? Store.Text("metar", c["ICAO"]) ?? string.Empty : null;
                case "GetTaf": return Known(c["ICAO"]) ? Store.Text("taf", c["ICAO"]) ?? string.Empty : null;
                case "GetLta": return Known(c["ICAO"]) ? Store.Text("lta", c["ICAO"]) ?? string.Empty : null;
                case "GetAllMetars": case "GetAllMetarsExcludeInvalidChars": return All("metar");
                case "GetAllTafs": return All("taf");
                case "GetAllLtas": return All("lta");
                case "SpeciaUpload_UploadDocumentPart":
                    Store.Keep("uploads", c["ID"], Chunk(c["Chunk"]), c["FirstPart"] != "true");
                    return null;

                case "CBGetAcuquickLink":
                    Check(c);
                    return new Typed(string.Concat((object[])Answer(c) ?? new object[0]), "string");
                case "GetIcaoCode": case "CBGetFlightMenuLink": case "CBGetExtraLink": case "Group_GetGroupInfo":
                    Check(c);
                    return Answer(c);

                // Crew-briefing portal uploads: kept as sent (kept/<Service>/<Operation>/).
                case "PPS8UploadFMS": case "UploadFMS":
                    bool valid = Store.User(c["username"], c["password"]) != null;
                    if (valid) Store.Keep("fms", c["PPSNAME"] + "-" + DateTime.UtcNow.Ticks + ".txt", Encoding.UTF8.GetBytes(c["Text"]));
                    if (c.Operation == "UploadFMS") return valid ? "OK" : Rejected;
                    return new[] { new XElement("Result", valid ? "Success" : "Failure"), new XElement("ResultDescription", valid ? "Uploaded" : Rejected) };
                case "GetUniqueFspUploadNumberCounter": Check(c); return Store.Change(s => s.NextId++ % short.MaxValue);
                case "UploadRecalcRoute": case "SendEmail": case "SendEmailWithMachineAndAppName": Check(c); Keep(c); return true;
                case "UploadTrayLogLine": Keep(c); return true;
                case "UploadTrayLog": case "SaveUserInfo": case "SetEtopsData": case "DeleteEtopsData": case "SpecialUpload_SaveUploadInfo": Keep(c); return null;

                // Scheduled flights: uploads kept per PPS name, read back by the uploaded-flight lists.
                case "UploadFlights": case "UploadFlightsInKilogram":
                    string owner = Check(c)[2];
                    var flights = c.Element("Flights")?.Elements().Select(e => e.ToString()).ToList() ?? new List<string>();
                    Store.Change(s => { s.UploadedFlights.AddRange(flights.Select(f => new[] { owner, f })); return 0; });
                    return new XElement[0];
                case "GetUploadedFlightList": return Uploaded(Check(c)[2]);
                case "GetUploadedFlights":
                    string pps = c["PPSName"];
                    if (!Store.Lines("users.txt").Select(l => l.Split(';')).Any(u => u.Length >= 3 && u[2].Equals(pps, StringComparison.OrdinalIgnoreCase) && Store.User(u[0], c["Password"]) != null)) throw new Fault(Rejected);
                    return Uploaded(pps);
                case "UploadScheduledFlights":
                    var credentials = c.Header?.Elements().FirstOrDefault(e => e.Name.LocalName == "SelnoTixCredentials");
                    string Part(string name) => credentials?.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
                    if (Store.User(Part("Username"), Part("Password")) == null) throw new Fault(Rejected);
                    Store.Keep("scheduledflights/" + Path.GetFileName(Part("Account") ?? ""), DateTime.UtcNow.Ticks + ".xml", Encoding.UTF8.GetBytes(c.Request.ToString()));
                    return new XElement[0];

                // Documents portal: chunked uploads assembled under kept/documents/<Guid>/, listed and deleted per PPS name.
                case "UploadDocumentPart": Store.Keep("documents", c["ID"] + ".part", Chunk(c["Chunk"]), true); return null;
                case "AssembleUploadedDocument2": case "UploadStandardDocument2": case "AssembleUploadedDocument":
                    var info = (c.Element("DocumentInfo") ?? c.Request).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value, StringComparer.OrdinalIgnoreCase);
                    if (c.Operation != "AssembleUploadedDocument" && Store.User(info.GetValueOrDefault("Username"), info.GetValueOrDefault("Password")) == null) return false;
                    info.Remove("Username"); info.Remove("Password");
                    // The older operation's arguments under the upload info's names.
                    var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["ID"] = "Guid", ["PPSName"] = "ppsname", ["MissionID"] = "MissionIDInt", ["FlightLogID"] = "FlightlogID", ["STD"] = "SchTimeDep" };
                    info = info.ToDictionary(kv => names.GetValueOrDefault(kv.Key) ?? kv.Key, kv => kv.Value);
                    string guid = info.GetValueOrDefault("Guid") ?? "", part = Path.Combine(Store.KeptDir, "documents", guid + ".part");
                    if (c.Operation != "UploadStandardDocument2")
                    {
                        if (guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(part)) return c.Operation == "AssembleUploadedDocument" ? null : (object)false;
                        Store.Keep("documents/" + guid, string.IsNullOrEmpty(info.GetValueOrDefault("FileName")) ? "document" : info["FileName"], File.ReadAllBytes(part));
                        File.Delete(part);
                    }
                    Store.Change(s => { s.Documents.RemoveAll(d => d["Guid"] == guid); s.Documents.Add(info); return 0; });
                    return c.Operation == "AssembleUploadedDocument" ? null : (object)true;
                case "GetDocuments":
                    string docOwner = Check(c)[2];
                    string[] columns = { "Guid", "Description", "FileName", "FlightlogID", "SchTimeDep", "MissionIDInt", "TailNumber", "AcftType", "AirportICAO", "ExpiresAt" };
                    return Table(columns, Store.Read(s => s.Documents.Where(d => string.Equals(d.GetValueOrDefault("ppsname"), docOwner, StringComparison.OrdinalIgnoreCase))
                        .Select(d => columns.Select(k => (object)(d.GetValueOrDefault(k) ?? "")).ToArray()).ToList()));
                case "DeleteDocument":
                    string deleter = Check(c)[2];
                    return Store.Change(s => s.Documents.RemoveAll(d => d["Guid"] == c["DocumentGuid"] && string.Equals(d.GetValueOrDefault("ppsname"), deleter, StringComparison.OrdinalIgnoreCase)) > 0);

                // NOTAMs of airfields (WCF NOTAM data service) from notam/ICAO.txt, one NOTAM per paragraph.
                case "GetNonFlightAirfieldNotams":
                    XNamespace data = "http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataService.Contract.Data", item = "http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataService.Contract";
                    return c.Element("AirfieldICAOList")?.Elements().Select(e => e.Value).Where(i => Known(i)).Select(i =>
                    {
                        var notams = Regex.Split(Store.Text("notam", i) ?? "", @"\r?\n\s*\r?\n").Where(n => n.Trim().Length > 0).ToList();
                        return new XElement(data + "NotamCollection", new XElement(data + "LocationIcaoIdentifier", i.ToUpperInvariant()), new XElement(data + "NumberOfItems", notams.Count),
                            new XElement(data + "NotamItemList", notams.Select(n => new XElement(item + "NotamItem", new XElement(item + "RawText", n.Trim())))));
                    }).ToArray();

                // TELREREX ATC flight-plan messages.
                case "Send": return Send(c, c["Text"], "");
                case "SendTo": return Send(c, Uri.UnescapeDataString(c["Text"].Replace('+', ' ')), c["Address"]);
                case "GetMsgsForFlight":
                    Check(c);
                    return Store.Read(s => s.Messages.Where(m => m.FPLId == c.Int("FPLId")).OrderBy(m => m.Id).Select(MessageXml).ToArray());
                case "GetMsgsForArcId":
                    Check(c);
                    DateTime from = XmlConvert.ToDateTime(c["FromDate"] is var f && f.Length > 0 ? f : "0001-01-01T00:00:00", XmlDateTimeSerializationMode.Utc);
                    return Store.Read(s => s.Messages.Where(m => Field(m.Text, 1) == c["ArcId"].ToUpperInvariant() && m.MsgDate >= from).Select(MessageXml).ToArray());
                case "GetPPSUserFPLListWithInterval":
                    string ppsName = Check(c)[2];
                    return Store.Read(s => s.Messages.Where(m => m.PPSName == ppsName && m.Type == "FPL").GroupBy(m => m.FPLId).Select(g => FplItem(g.Last())).ToArray());
                case "GetAllOutgoingFPLAddressesForFlight":
                    Check(c);
                    return Store.Read(s => string.Join(" ", s.Messages.Where(m => m.FPLId == c.Int("FPLId", "Id") && !m.Incoming && m.Addr.Length > 0).Select(m => m.Addr).Distinct()));
                case "ExistsPendingMessage": return false; // every message goes out when it is sent
                case "GetEOBTFromFPL": return Latest(c.Int("FPLId", "Id")) is Message eobt ? Tail(Field(eobt.Text, 5), 4) : string.Empty;
                case "GetDOFFromFPL": return Latest(c.Int("FPLId", "Id")) is Message dof ? Regex.Match(dof.Text, @"DOF/(\d{6})").Groups[1].Value : string.Empty;
                case "UpdateEOBT": case "RequestATCDLA": case "RequestATCCNL": case "RequestATCFPL": return Request(c);
                case "GetTELREREXSettings":
                    string user = Check(c)[0];
                    // A user who saved none: nothing active, no message types (empty lists).
                    return Store.Read(s => s.Settings.TryGetValue(user, out string xml) ? XElement.Parse(xml).Elements().ToArray() : new[] { new XElement("SMSMessageTypes"), new XElement("EmailMessageTypes") });
                case "SetTELREREXSettings":
                    string setter = Check(c)[0];
                    var settings = new XElement("s", c.Element("Settings", "TELREREXSettings", "telrerexSettings")?.Elements().Select(Unqualified));
                    Store.Change(s => s.Settings[setter] = settings.ToString());
                    return "ok";
                case "GetTestAddressList": return Store.Lines("telrerex/testaddresses.txt").ToList();
                case "GetATCUnitAddressList": return Store.Lines("telrerex/atcunitaddresses.txt").ToList();
                case "GetTELREREXNotifyTypes": Check(c); return Store.Lines("telrerex/notifytypes.txt").ToList();
                case "GetTELREREXMsgTypeHelp": return Store.Text("telrerex/help", c["MsgType", "Type", "strType"]) ?? string.Empty;
                case "GetCBFlightLogsNotFiled": Check(c); return new XElement[0];
                case "SetCBFlightLogNotFiledDisregard": Check(c); return null;

                // ETOPS areas and the weather and NOTAMs of their airports.
                case "GetEROPSAreaNamesFromDB":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return Table(new[] { "Message" }, new[] { new object[] { Rejected } });
                    // Asked for, the two common entries come first: the current list and none.
                    var common = c["boIncludeCommonAreaNames"] == "true" ? new[] { "[ Current list (from file) ]", "[ None ]" } : new string[0];
                    return Table(new[] { "AreaName" }, Store.Read(s => common.Concat(Areas(s, c).Keys.OrderBy(k => k)).Select(k => new object[] { k }).ToList()));
                case "GetEROPSAreaAptICAOsFromDB":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return Rejected;
                    return Store.Read(s => Areas(s, c).TryGetValue(c["sTheArea"], out string apts) ? apts : string.Empty);
                case "InsertAreaNameInDB":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return -99;
                    return Store.Change(s => Areas(s, c).TryAdd(c["sNewAreaName"], string.Empty) ? 1 : 0);
                case "UpdateAreaNameInDB":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return new Typed(-99, "int");
                    return new Typed(Store.Change(s =>
                    {
                        var areas = Areas(s, c);
                        if (!areas.Remove(c["sOldAreaName"], out string apts)) return 0;
                        areas[c["sNewAreaName"]] = apts;
                        return 1;
                    }), "int");
                case "DeleteAreaNameInDB":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return -99;
                    return Store.Change(s => Areas(s, c).Remove(c["sAreaName"]) ? 1 : 0);
                case "UpdateAreaNameAptsInDB":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return -99;
                    return Store.Change(s =>
                    {
                        var areas = Areas(s, c);
                        if (!areas.ContainsKey(c["sAreaName"])) return 0;
                        areas[c["sAreaName"]] = c["sAptICAOsDelimited"];
                        return 1;
                    });
                case "LoadAreaAptsCodesAndNames":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return Table(new[] { "Message" }, new[] { new object[] { Rejected } });
                    // The alternates specifier's own table (boForm_SpecifyApts) has the heading and Usable too.
                    bool specify = c["boForm_SpecifyApts"] == "true";
                    return AirportTable(Codes(c["sEROPSAreaAptICAOsDelimited"]).Select(Store.Airport).Where(a => a != null), specify, specify);
                case "AptCodeValidationAndLookup":
                    if (Store.User(c["sUserName"], c["sPW"]) == null) return Table(new[] { "Message" }, new[] { new object[] { Rejected } });
                    // The airport's row and a row naming the code type that matched; one row naming
                    // the code type when none did.
                    string code = c["sAptICAOorIATA"].Trim().ToUpperInvariant();
                    var found = Store.Airport(code);
                    string matched = found == null ? (code.Length == 3 ? "IATA code" : "ICAO code") : found[0].ToUpperInvariant() == code ? "ICAO code" : "IATA code";
                    var lookup = AirportTable(found == null ? new string[0][] : new[] { found }, heading: true);
                    lookup.Tables[0].Rows.Add(matched, "", "", "");
                    lookup.AcceptChanges();
                    return lookup;
                case "LoadWXForAptICAO": return Lookup(c, "metar", "taf");
                case "LoadNOTAMsForAptICAO": return Lookup(c, "notam");
                case "LoadWXForAllAptICAOsInAnArea": return AreaLookup(c, "sAllWXForAnApt", "metar", "taf");
                case "LoadNOTAMsForAllAptICAOsInAnArea": return AreaLookup(c, "sAllNOTAMsForAnApt", "notam");

                // Error feedback: reports and their files are kept under kept/errors.
                case "GetErrorId": return Report(c);
                case "SendError": case "SendErrorDB": case "SendErrorWithApplicationName": case "SendErrorDBWithApplicationName":
                    Report(c);
                    return true;
                case "SendErrorMail":
                    Store.Keep("mail", DateTime.UtcNow.Ticks + ".xml", Encoding.UTF8.GetBytes(c.Request.ToString()));
                    return string.Empty;
                case "SendErrorFile":
                    if (!Store.Read(s => s.ErrorReports.ContainsKey(c.Long("errorId")))) return false;
                    Store.Keep("errors/" + c.Long("errorId"), "chunks", Encoding.UTF8.GetBytes(c["Chunk"] + "\n"), true);
                    return true;
                case "SaveErrorFileToDatabase":
                    string chunks = Path.Combine(Store.KeptDir, "errors", c.Long("errorId").ToString(), "chunks");
                    if (!File.Exists(chunks)) return false;
                    Store.Keep("errors/" + c.Long("errorId"), c["fileName"], File.ReadAllLines(chunks).SelectMany(Chunk).ToArray());
                    File.Delete(chunks);
                    return true;
            }
            return Answer(c);
        }

        /// <summary>Any other operation: what the data folder holds for it
        /// (answers/&lt;Service&gt;/&lt;Operation&gt;/&lt;first argument other than the credentials&gt;.xml, else
        /// answers/&lt;Service&gt;/&lt;Operation&gt;.xml), kept when it sends something; else a fault.</summary>
        private object Answer(Call c)
        {
            string key = c.Request.Elements().Where(e => !Regex.IsMatch(e.Name.LocalName, "user|^s?pw$|password", RegexOptions.IgnoreCase)).Select(e => e.Value)
                .FirstOrDefault(v => v.Length > 0 && v.IndexOfAny(Path.GetInvalidFileNameChars()) < 0) ?? "";
            string file = Store.Answer(c.Service, c.Operation + "/" + key) ?? Store.Answer(c.Service, c.Operation);
            if (file == null)
                throw new Fault("The stand-in holds no answer for " + c.Service + "." + c.Operation + (key.Length > 0 ? " (" + key + ")" : ""));
            Keep(c);
            string text = File.ReadAllText(file).Trim();
            return text.Length == 0 ? null : XElement.Parse("<r>" + text + "</r>").Nodes().ToArray();
        }

        private XElement[] Uploaded(string ppsName) =>
            Store.Read(s => s.UploadedFlights.Where(f => f[0].Equals(ppsName, StringComparison.OrdinalIgnoreCase)).Select(f => XElement.Parse(f[1])).ToArray());

        private void Keep(Call c) => Store.Keep(c.Service + "/" + c.Operation, DateTime.UtcNow.Ticks + ".xml", Encoding.UTF8.GetBytes(c.Request.ToString()));

        /// <summary>The user of the request's credentials; a fault when they are not in users.txt.</summary>
        private string[] Check(Call c) =>
            Store.User(c["Username", "sUserName", "username"], c["Password", "sPW", "password"]) ?? throw new Fault(Rejected);

        /// <summary>The user's rights: the fourth field of users.txt, comma-separated (admin, companysettings).</summary>
        private static string[] Rights(string[] user) => (user.ElementAtOrDefault(3) ?? "").ToLowerInvariant().Split(',').Select(r => r.Trim()).ToArray();

        private bool Known(string icao) => Store.Airport(icao) != null ? true : throw new Fault("Unknown airport " + icao);

        private string All(string folder)
        {
            string dir = Path.Combine(Store.DataDir, folder);
            return Directory.Exists(dir) ? string.Join("\n", Directory.GetFiles(dir, "*.txt").OrderBy(f => f)
                .Select(f => Path.GetFileNameWithoutExtension(f).ToUpperInvariant() + ";" + Regex.Replace(File.ReadAllText(f).Trim(), @"\s*\r?\n\s*", " "))) : string.Empty;
        }

        private string Lookup(Call c, params string[] folders)
        {
            if (Store.User(c["sUserName"], c["sPW"]) == null) return Rejected;
            string icao = c["sAptICAO"];
            if (Store.Airport(icao) == null) throw new Fault("Unknown airport " + icao);
            return string.Join("\n", folders.Select(f => Store.Text(f, icao)).Where(t => t != null));
        }

        /// <summary>Weather or NOTAMs of every airport named in the sent DataSet's rows.</summary>
        private DataSet AreaLookup(Call c, string column, params string[] folders)
        {
            if (Store.User(c["sUserName"], c["sPW"]) == null) return Table(new[] { "Message" }, new[] { new object[] { Rejected } });
            var codes = c.Element("dsEROPSAreaAptICAOs")?.Descendants().Where(e => !e.HasElements).Select(e => Store.Airport(e.Value)?[0].ToUpperInvariant()).Where(v => v != null).Distinct() ?? Enumerable.Empty<string>();
            return Table(new[] { "sAptICAO", column }, codes.Select(i => new object[] { i, string.Join("\n", folders.Select(f => Store.Text(f, i)).Where(t => t != null)) }).ToList());
        }

        /// <summary>Airports as IATA, ICAO and Name, with their heading (AptHeading) when asked, led by
        /// Usable (none ticked yet) when asked.</summary>
        private static DataSet AirportTable(IEnumerable<string[]> airports, bool heading, bool usable = false)
        {
            var columns = heading ? new[] { "IATA", "ICAO", "Name", "AptHeading" } : new[] { "IATA", "ICAO", "Name" };
            var ds = Table(columns, airports.Select(a => new object[] { a.ElementAtOrDefault(1) ?? "", a[0].ToUpperInvariant(), a.ElementAtOrDefault(2) ?? "", Heading(a) }.Take(columns.Length).ToArray()).ToList());
            if (!usable) return ds;
            var column = ds.Tables[0].Columns.Add("Usable", typeof(bool));
            column.SetOrdinal(0);
            foreach (DataRow row in ds.Tables[0].Rows) row["Usable"] = false;
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>The heading over an airport's weather and NOTAMs: "Airport  ICAO (IATA)  Name", two
        /// spaces after "Airport" (the specifier scrolls to that text); past 65 characters the name goes
        /// on a second line.</summary>
        private static string Heading(string[] a)
        {
            string iata = a.ElementAtOrDefault(1) ?? "", name = a.ElementAtOrDefault(2) ?? "";
            string code = "Airport  " + a[0].ToUpperInvariant() + (iata.Length > 0 ? " (" + iata.ToUpperInvariant() + ")" : "");
            return name.Length == 0 ? code : code + (code.Length + 2 + name.Length > 65 ? "\n" : "  ") + name;
        }

        private static IEnumerable<string> Codes(string delimited) =>
            Regex.Split(delimited ?? "", @"[^A-Za-z0-9]+").Where(s => s.Length > 0);

        private static Dictionary<string, string> Areas(State s, Call c)
        {
            string ppsName = c["sPPSName"];
            if (!s.Areas.TryGetValue(ppsName, out var areas)) s.Areas[ppsName] = areas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            return areas;
        }

        private bool Send(Call c, string text, string addresses)
        {
            string[] user = Check(c);
            string type = Regex.Match(text ?? "", @"^\s*\(?([A-Z]{3})-").Groups[1].Value;
            Store.Change(s => { s.Messages.Add(new Message { Id = s.NextId++, FPLId = c.Int("FPLId"), PPSName = user[2], Type = type, Addr = addresses ?? "", MsgDate = DateTime.UtcNow, Text = text }); return 0; });
            return true;
        }

        /// <summary>DLA, CNL, a new EOBT or the FPL again for a filed flight plan: the message is
        /// made from the flight plan's own fields (ICAO short form) and kept as sent.</summary>
        private object Request(Call c)
        {
            string[] user = Check(c);
            int id = c.Int("Id", "FPLId");
            var fpl = Latest(id);
            if (fpl == null) throw new Fault("No flight plan " + id);
            string dep = Field(fpl.Text, 5), dest = Field(fpl.Text, 7).Split(' ')[0];
            string dof = Regex.Match(fpl.Text, @"DOF/\d{6}").Value;
            string eobt = c["NewEobt"];
            string text = c.Operation switch
            {
                "RequestATCCNL" => "(CNL-" + Field(fpl.Text, 1) + "-" + dep + "-" + Head(dest, 4) + (dof.Length > 0 ? "-" + dof : "") + ")",
                "RequestATCFPL" => fpl.Text,
                _ => "(DLA-" + Field(fpl.Text, 1) + "-" + Head(dep, 4) + eobt + "-" + Head(dest, 4) + (dof.Length > 0 ? "-" + dof : "") + ")",
            };
            Store.Change(s => { s.Messages.Add(new Message { Id = s.NextId++, FPLId = id, PPSName = user[2], Type = text.Substring(1, 3), Addr = fpl.Addr, MsgDate = DateTime.UtcNow, Text = text }); return 0; });
            if (c.Operation == "UpdateEOBT") return true;
            // The DLA and CNL replies come URL-encoded (the wrapper decodes them), the FPL as it is.
            return c.Operation == "RequestATCFPL" ? text : Uri.EscapeDataString(text);
        }

        private Message Latest(int fplId) => Store.Read(s => s.Messages.LastOrDefault(m => m.FPLId == fplId && m.Type == "FPL"));

        /// <summary>Field n of an ICAO ATS message "(FPL-ARCID-RULES-TYPE-EQPT-ADEPTIME-ROUTE-ADES...-ITEM18)".</summary>
        private static string Field(string text, int n) =>
            (text ?? "").Trim().TrimStart('(').TrimEnd(')').Split('-').Select(f => f.Trim()).ElementAtOrDefault(n) ?? string.Empty;

        private static string Head(string s, int n) => s.Length > n ? s.Substring(0, n) : s;
        private static string Tail(string s, int n) => s.Length > n ? s.Substring(s.Length - n) : s;

        private static XElement MessageXml(Message m) => new XElement("FPLMessage",
            new XElement("Id", m.Id), new XElement("Type", m.Type), new XElement("OrigType", m.Type), new XElement("Addr", m.Addr),
            new XElement("Incoming", m.Incoming ? "true" : "false"), new XElement("MsgDate", XmlConvert.ToString(m.MsgDate, XmlDateTimeSerializationMode.Utc)), new XElement("Text", m.Text));

        private static XElement FplItem(Message m)
        {
            string dep = Field(m.Text, 5);
            var dof = Regex.Match(m.Text, @"DOF/(\d{2})(\d{2})(\d{2})");
            DateTime date = dof.Success ? new DateTime(2000 + int.Parse(dof.Groups[1].Value), int.Parse(dof.Groups[2].Value), int.Parse(dof.Groups[3].Value), 0, 0, 0, DateTimeKind.Utc) : m.MsgDate.Date;
            return new XElement("FPLListItem", new XElement("Id", m.FPLId), new XElement("ATCId", Field(m.Text, 1)), new XElement("ATCDep", Head(dep, 4)),
                new XElement("ATCDest", Head(Field(m.Text, 7), 4)), new XElement("ATCTime", Tail(dep, 4)), new XElement("ATCDOF", XmlConvert.ToString(date, XmlDateTimeSerializationMode.Utc)));
        }

        private long Report(Call c)
        {
            long id = Store.Change(s => { long n = s.NextId++; s.ErrorReports[n] = c.Request.ToString(); return n; });
            Store.Keep("errors/" + id, "report.xml", Encoding.UTF8.GetBytes(c.Request.ToString()));
            return id;
        }

        /// <summary>A chunk as sent: Base64 when it is, else its text.</summary>
        private static byte[] Chunk(string chunk)
        {
            try { return Convert.FromBase64String(chunk); }
            catch (FormatException) { return Encoding.UTF8.GetBytes(chunk); }
        }

        private static XElement Unqualified(XElement e) =>
            new XElement(e.Name.LocalName, e.Attributes().Where(a => !a.IsNamespaceDeclaration), e.HasElements ? e.Elements().Select(Unqualified) : (object)e.Value);
    }
}
