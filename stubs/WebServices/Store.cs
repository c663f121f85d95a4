// Stands in for the back-end services' databases: reads what the run or test put in the data folder
// (users, airports, weather, NOTAMs, fixed answers) and keeps what the jobs send under kept/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace WebServicesStandIn
{
    public class Store
    {
        private readonly object _lock = new object();
        public string DataDir { get; }
        public string KeptDir => Path.Combine(DataDir, "kept");
        public State State { get; }

        public Store(string dataDir)
        {
            DataDir = dataDir;
            Directory.CreateDirectory(KeptDir);
            string state = Path.Combine(KeptDir, "state.json");
            State = File.Exists(state) ? JsonSerializer.Deserialize<State>(File.ReadAllText(state)) : new State();
        }

        /// <summary>Runs a change of the kept state under the lock and writes kept/state.json.</summary>
        public T Change<T>(Func<State, T> change)
        {
            lock (_lock)
            {
                T result = change(State);
                File.WriteAllText(Path.Combine(KeptDir, "state.json"), JsonSerializer.Serialize(State, new JsonSerializerOptions { WriteIndented = true }));
                return result;
            }
        }

        public T Read<T>(Func<State, T> read)
        {
            lock (_lock) return read(State);
        }

        /// <summary>Lines of a data file (blank lines and # comments left out); none when missing.</summary>
        public IEnumerable<string> Lines(string file)
        {
            string path = Path.Combine(DataDir, file);
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")) : Enumerable.Empty<string>();
        }

        /// <summary>The text of folder/NAME.txt (NAME upper-cased), or null.</summary>
        public string Text(string folder, string name)
        {
            string path = Path.Combine(DataDir, folder, (name ?? "").Trim().ToUpperInvariant() + ".txt");
            return name != null && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }

        /// <summary>users.txt: "username;password;PPSName[;rights]". The user whose name (any case)
        /// and password match, or null. The password may come as it is or Base64-encoded (UTF-8), as
        /// the legacy user (SelnoTix.Legacy's LegacyPPSUser.Password) sends it.</summary>
        public string[] User(string userName, string password) =>
            Lines("users.txt").Select(l => l.Split(';')).FirstOrDefault(u => u.Length >= 3 && string.Equals(u[0], userName, StringComparison.OrdinalIgnoreCase)
                && (u[1] == password || Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(u[1])) == password));

        /// <summary>airports.txt: "ICAO;IATA;Name". The airport whose ICAO or IATA code is given, or
        /// null; an airport with weather files counts as known too.</summary>
        public string[] Airport(string code)
        {
            code = (code ?? "").Trim().ToUpperInvariant();
            var row = Lines("airports.txt").Select(l => l.Split(';')).FirstOrDefault(a => a[0].ToUpperInvariant() == code || (a.Length > 1 && a[1].ToUpperInvariant() == code && code.Length > 0));
            if (row == null && (Text("metar", code) ?? Text("taf", code)) != null) row = new[] { code, "", "" };
            return row;
        }

        /// <summary>A file of answers/&lt;folder&gt;/ for a request: NAME.xml or NAME.json, or the
        /// file NAME itself; null when the data folder holds none.</summary>
        public string Answer(string folder, string name)
        {
            string dir = Path.Combine(DataDir, "answers", folder);
            return new[] { name + ".xml", name + ".json", name }.Select(n => Path.Combine(dir, n)).FirstOrDefault(File.Exists);
        }

        /// <summary>Writes a kept file (kept/folder/name) and returns its path.</summary>
        public string Keep(string folder, string name, byte[] content, bool append = false)
        {
            lock (_lock)
            {
                string dir = Path.Combine(KeptDir, folder);
                Directory.CreateDirectory(dir);
                string path = Path.Combine(dir, Path.GetFileName(name));
                using (var stream = new FileStream(path, append ? FileMode.Append : FileMode.Create)) stream.Write(content, 0, content.Length);
                return path;
            }
        }
    }

    /// <summary>What the jobs have sent, kept between requests (kept/state.json).</summary>
    public class State
    {
        public int NextId { get; set; } = 1;
        public List<Message> Messages { get; set; } = new List<Message>();
        /// <summary>ETOPS areas per PPS name: area name to its delimited airport list.</summary>
        public Dictionary<string, Dictionary<string, string>> Areas { get; set; } = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Stored settings XML per user (TELREREX settings).</summary>
        public Dictionary<string, string> Settings { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<long, string> ErrorReports { get; set; } = new Dictionary<long, string>();
        /// <summary>Uploaded documents: their upload info fields (Guid, ppsname, Description, FileName...).</summary>
        public List<Dictionary<string, string>> Documents { get; set; } = new List<Dictionary<string, string>>();
        /// <summary>Uploaded scheduled flights: PPS name and the flight's XML as sent.</summary>
        public List<string[]> UploadedFlights { get; set; } = new List<string[]>();
    }

    /// <summary>An ATC message of a flight plan, sent out through TELREREX.</summary>
    public class Message
    {
        public int Id { get; set; }
        public int FPLId { get; set; }
        public string PPSName { get; set; }
        public string Type { get; set; }
        public string Addr { get; set; }
        public bool Incoming { get; set; }
        public DateTime MsgDate { get; set; }
        public string Text { get; set; }
    }
}
