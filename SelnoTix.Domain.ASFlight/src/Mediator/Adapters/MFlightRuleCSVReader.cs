using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LumenWorks.Framework.IO.Csv;
using SelnoTix.Domain.ASFlight.Entity;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters
{
    /// <summary>
    /// Reads the account's ';'-separated rule files: a header row, then one rule a row. A missing
    /// file holds no rules. In the rule files the first four columns name the flights a rule applies
    /// to: registrations, aircraft types, departure and destination airports (blank-separated lists,
    /// empty for any).
    /// </summary>
    internal static class MFlightRuleCSVReader
    {
        public static List<T> Read<T>(string file, int columns, Func<CachedCsvReader, T> createRow)
        {
            var rows = new List<T>();
            if (!File.Exists(file))
            {
                return rows;
            }
            using (var csvReader = new CachedCsvReader(new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)), true, ';'))
            {
                while (csvReader.ReadNextRecord())
                {
                    int count = csvReader.GetFieldHeaders().Length;
                    if (count < columns)
                    {
                        throw new InvalidDataException(string.Format("'{0}' -  Missing columns - Readed '{1}' - Expected '{2}'", Path.GetFileName(file), count, columns));
                    }
                    if (Enumerable.Range(0, columns).All(i => string.IsNullOrWhiteSpace(csvReader[i])))
                    {
                        continue;
                    }
                    rows.Add(createRow(csvReader));
                }
            }
            return rows;
        }

        /// <summary>Reads a rule file, the flights of each rule from its first four columns.</summary>
        public static List<T> ReadRules<T>(string file, int columns, Func<CachedCsvReader, T> createRule) where T : EFlightMatchRule =>
            Read(file, columns, r =>
            {
                var rule = createRule(r);
                rule.Registrations = List(r[0]);
                rule.AircraftTypes = List(r[1]);
                rule.DepartureAirports = List(r[2]);
                rule.DestinationAirports = List(r[3]);
                return rule;
            });

        public static string[] List(string field) =>
            (field ?? "").ToUpperInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>Y, YES or TRUE in any case.</summary>
        public static bool Flag(string field) =>
            new[] { "Y", "YES", "TRUE" }.Contains((field ?? "").Trim().ToUpperInvariant());
    }
}
