/*
 * Keeps timings of actions per flight in memory and writes the finished ones to a
 * semicolon-separated file. Start stores an open timing under the pair of Gufi and action. Stop
 * moves that timing from the running table to the done list, and SavePerformanceReport reads the
 * done list. All three use the static collections under one lock, so they may be called from
 * different threads.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Utility.ASPerformanceReport
{
    public enum PerformanceActionType
    {
        GenericAction,
        Action,
        UserAction,
        Create,
        Load,
        Copy,
        DialogContentChange,
        ChangeDestinationAirportFromList,
        BrarafenDispatch,
        FlightDataControllerCalculation
    }

    /// <summary>
    /// Times actions on a flight: Start opens a timing under the flight's Gufi and the action,
    /// Stop closes it, SavePerformanceReport writes the closed ones to a CSV file. Runs only when
    /// the application setting UsePerformanceReport is true.
    /// </summary>
    public static class PerformanceReportLogger
    {
        private sealed class Timing
        {
            public Guid Gufi;
            public PerformanceActionType Action;
            public string Description;
            public string Details;
            public DateTime Started;
            public DateTime Stopped;
            public string StopMessage;
        }

        private static readonly object s_Lock = new object();
        /// <summary>
        /// Holds the running timings, keyed by Gufi and action, so there is at most one open timing
        /// per pair.
        /// </summary>
        private static readonly Dictionary<Tuple<Guid, PerformanceActionType>, Timing> s_Running = new Dictionary<Tuple<Guid, PerformanceActionType>, Timing>();
        /// <summary>
        /// Holds the finished timings and is never cleared, so each save writes every timing
        /// finished since start-up.
        /// </summary>
        private static readonly List<Timing> s_Done = new List<Timing>();

        /// <summary>The key a new flight is timed under before it has its own Gufi.</summary>
        public static readonly Guid StartNewFlightPlanGuid = Guid.NewGuid();

        /// <summary>
        /// Read once, when the class is first used. A missing or unparsable setting means false,
        /// and later changes to the setting are not seen.
        /// </summary>
        public static bool UsePerformanceReport { get; } =
            bool.TryParse(ConfigurationManager.AppSettings["UsePerformanceReport"], out var use) && use;

        public static void Start(Guid gufi, PerformanceActionType action, string description, string details = null)
        {
            if (!UsePerformanceReport)
            {
                return;
            }
            lock (s_Lock)
            {
                // The indexer overwrites, so a second Start for the same Gufi and action before
                // its Stop discards the first timing without recording it.
                s_Running[Tuple.Create(gufi, action)] = new Timing { Gufi = gufi, Action = action, Description = description, Details = details, Started = DateTime.Now };
            }
        }

        public static void Stop(Guid gufi, PerformanceActionType action, string message = null)
        {
            if (!UsePerformanceReport)
            {
                return;
            }
            lock (s_Lock)
            {
                var key = Tuple.Create(gufi, action);
                // A Stop with no matching Start, or a second Stop, finds nothing and is ignored.
                if (s_Running.TryGetValue(key, out var timing))
                {
                    s_Running.Remove(key);
                    timing.Stopped = DateTime.Now;
                    timing.StopMessage = message;
                    s_Done.Add(timing);
                }
            }
        }

        /// <summary>Writes the finished timings to PerformanceReport_yyyyMMdd_HHmmss.csv in the temp folder.</summary>
        public static void SavePerformanceReport()
        {
            // Not gated by UsePerformanceReport, so when reporting is off this still writes a file
            // that holds only this header line.
            var report = new StringBuilder("Gufi;Action;Description;Details;Started;Seconds;StopMessage").AppendLine();
            lock (s_Lock)
            {
                foreach (var t in s_Done.OrderBy(t => t.Started))
                {
                    // Example: a timing started at 10:00:00.000 and stopped at 10:00:01.250 gives
                    // Seconds 1.250, written with the invariant decimal point. Timings still
                    // running are left out.
                    report.AppendLine(string.Join(";", t.Gufi, t.Action, t.Description, t.Details, t.Started.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        (t.Stopped - t.Started).TotalSeconds.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture), t.StopMessage));
                }
            }
            // The name has second resolution, so two saves in the same second write the same file
            // and the later one replaces the earlier.
            var file = Path.Combine(Path.GetTempPath(), $"PerformanceReport_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
            File.WriteAllText(file, report.ToString());
            ASLogManager.Instance.GetLogger(typeof(PerformanceReportLogger)).Info("Performance report saved to " + file);
        }
    }
}
