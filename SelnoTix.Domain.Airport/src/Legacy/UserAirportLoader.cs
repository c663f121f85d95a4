using System;
using System.Collections.Generic;
using System.IO;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Foundation.Legacy.UserAirports
{
    /// <summary>
    /// One line of userapt.csv
    /// </summary>
    public class UserCsvAirport
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Lat { get; set; }
        public string Lon { get; set; }
        public int Var { get; set; }
        public string Elev { get; set; }
        public string RwyL { get; set; }
        public string Iata { get; set; }
        public string Remark { get; set; }
        public string Fir { get; set; } = "";
    }

    /// <summary>
    /// Reads userapt.csv: a header line, then one airport a line, ';'-separated: ID, name,
    /// latitude, longitude, variation, elevation, longest runway, IATA code, remark
    /// </summary>
    public class UserAirportLoader
    {
        private const int ColumnCount = 9;

        /// <summary>
        /// Empty lines are skipped; ID and IATA code are read in upper case, a non-numeric variation as 0.
        /// A line with too few columns throws a FormatException naming its line number.
        /// </summary>
        public List<UserCsvAirport> LoadCsvUserAirports(string fileName)
        {
            var airports = new List<UserCsvAirport>();
            string[] lines = File.ReadAllLines(fileName);
            for (int i = 1; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                    continue;
                string[] fields = lines[i].Split(';');
                if (fields.Length < ColumnCount)
                    throw new FormatException(string.Format("{0} line {1}: {2} columns, {3} expected", fileName, i + 1, fields.Length, ColumnCount));
                int variation;
                int.TryParse(fields[4], out variation);
                airports.Add(new UserCsvAirport
                {
                    ID = fields[0].Trim().ToUpperInvariant(),
                    Name = fields[1].Trim(),
                    Lat = fields[2].Trim(),
                    Lon = fields[3].Trim(),
                    Var = variation,
                    Elev = fields[5].Trim(),
                    RwyL = fields[6].Trim(),
                    Iata = fields[7].Trim().ToUpperInvariant(),
                    Remark = fields[8].Trim()
                });
            }
            return airports;
        }
    }

    public class AirportUserAirportFileNotFoundException : ASFoundationException
    {
        public AirportUserAirportFileNotFoundException(string message, Exception innerException, SeverityLevel severity)
            : base(severity, message, innerException)
        {
        }
    }
}
