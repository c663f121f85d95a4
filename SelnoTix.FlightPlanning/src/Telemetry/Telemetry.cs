/*
 * Writes usage events to the log, each tagged with a user name. Timed sequences are kept in a
 * static dictionary of name and start time, keyed by Guid and guarded by a lock. Start records the
 * sequence, Track reports a step's elapsed time, and Stop removes the sequence and logs its total.
 */
using System;
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace TelemetryController
{
    /// <summary>
    /// Usage tracking: single events, and time sequences (a start, steps with the time since the start, a stop)
    /// written to the log with the user they belong to.
    /// </summary>
    public static class Telemetry
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(Telemetry));
        private static readonly Dictionary<Guid, Tuple<string, DateTime>> s_Sequences = new Dictionary<Guid, Tuple<string, DateTime>>();

        public static void Track(IUser user, string message)
        {
            s_Log.InfoFormat("Telemetry [{0}]: {1}", user == null ? "" : user.UserNameString, message);
        }

        public static void StartTimeSequence(Guid identifier, string name, IUser user)
        {
            lock (s_Sequences)
            {
                // The indexer overwrites an existing entry, so starting the same identifier again
                // restarts its clock.
                s_Sequences[identifier] = Tuple.Create(name, DateTime.Now);
            }
            Track(user, string.Format("{0} started", name));
        }

        public static void TrackTimeSequence(Guid identifier, string step, IUser user, DateTime time)
        {
            Tuple<string, DateTime> sequence;
            lock (s_Sequences)
            {
                if (!s_Sequences.TryGetValue(identifier, out sequence))
                {
                    // An unknown or already stopped identifier logs nothing.
                    return;
                }
            }
            // The elapsed time is the caller's time minus the start time. For example, 1250.4 ms
            // prints as "Name - step: 1250 ms".
            Track(user, string.Format("{0} - {1}: {2:0} ms", sequence.Item1, step, (time - sequence.Item2).TotalMilliseconds));
        }

        public static void StopTimeSequence(Guid identifier)
        {
            lock (s_Sequences)
            {
                if (s_Sequences.TryGetValue(identifier, out var sequence))
                {
                    s_Sequences.Remove(identifier);
                    s_Log.InfoFormat("Telemetry: {0} took {1:0} ms", sequence.Item1, (DateTime.Now - sequence.Item2).TotalMilliseconds);
                }
            }
        }
    }
}
