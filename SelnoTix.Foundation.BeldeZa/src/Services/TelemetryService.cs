/*
 * Sends exceptions, events, metrics and dependency timings to Application Insights through one
 * TelemetryClient built from an instrumentation key, and measures named multi-step durations. Each
 * tracking call first stamps the client context with the user's account and user name, so the
 * context holds whichever user was set last. A time sequence must be started, then given timings,
 * then stopped. Stopping reports the span from the first to the last timing, in milliseconds, as a
 * metric and then forgets the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASAssemblyInfoHelper;
using SelnoTix.Utility.ASErrorHandling;

using ASInterfaces.UserInterfaces;

using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class TelemetryService : ITelemetryService
    {
        /// <summary>
        /// Built once in the constructor; every tracking method and Flush go through it.
        /// </summary>
        private TelemetryClient client;
        /// <summary>
        /// Open time sequences by id. StartTimeSequence adds entries, and only StopTimeSequence
        /// removes them.
        /// </summary>
        private readonly Dictionary<Guid, TimeSequence> timeSequences;
        private readonly ASLog log = ASLogManager.Instance.GetLogger(typeof(TelemetryService));

        public TelemetryService(string key)
        {
            CreateAppInsightsClient(key);
            timeSequences = new Dictionary<Guid, TimeSequence>();
        }

        private void CreateAppInsightsClient(string key)
        {
            TelemetryConfiguration config = new TelemetryConfiguration()
            {
                InstrumentationKey = key
            };

            client = new TelemetryClient(config);

            client.Context.Component.Version = ASAssemblyInfoHelperLocator.Helper.Version;
            client.Context.Session.Id = Guid.NewGuid().ToString();
            // The initial user id is a hash of the OS user name and machine name; SetUser replaces
            // it on the first tracking call.
            client.Context.User.Id = (Environment.UserName + Environment.MachineName).GetHashCode().ToString();
            client.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
        }

        public void TrackException(IUser user, Exception ex)
        {
            // A null exception is dropped before the user context is touched.
            if (ex == null) return;

            SetUser(user);
            ExceptionTelemetry exceptionTelemetry = new ExceptionTelemetry(ex);
            client.TrackException(exceptionTelemetry);
        }

        /// <summary>
        /// Writes "N/A" for a null user or a missing account or user name, so the context never
        /// keeps the previous user's values for these fields.
        /// </summary>
        private void SetUser(IUser user)
        {
            client.Context.User.AccountId = user == null || user.CurrentAccount == null ? "N/A" : user.CurrentAccount.Name;
            client.Context.User.Id = user == null || user.UserName == null ? "N/A" : user.UserName.UserName;
        }

        public void TrackMeasurement(IUser user, string name, double value)
        {
            // StopTimeSequence reports its durations through this method, in milliseconds.
            MetricTelemetry telemetry = new MetricTelemetry
            {
                Name = name,
                Sum = value
            };

            SetUser(user);
            client.Track(telemetry);
        }

        public void TrackEvent(IUser user, string name)
        {
            SetUser(user);
            client.TrackEvent(name);
        }

        public void TrackEvent(IUser user, string name, Dictionary<string, string> parameters)
        {
            SetUser(user);
            client.TrackEvent(name, parameters);
        }

        public void TrackDependency(IUser user, string name, TimeSpan duration)
        {
            var telemetry = new DependencyTelemetry
            {
                Name = name,
                Duration = duration
            };

            SetUser(user);
            client.Track(telemetry);
        }

        /// <summary>
        /// Starting an id that is already open is logged at debug level and ignored, so the first
        /// start's name, user and timings are kept.
        /// </summary>
        public void StartTimeSequence(Guid sequenceId, string name, IUser user)
        {
            if (timeSequences.ContainsKey(sequenceId))
            {
                log.Debug("Start Time Sequence failed. Sequence already exists.", new ArgumentException());
                return;
            }
            
            TimeSequence newTimeSequence = new TimeSequence()
            {
                Id = sequenceId,
                User = user,
                Name = name,
                Timings = new List<Timing>()
            };

            timeSequences.Add(sequenceId, newTimeSequence);
        }

        /// <summary>
        /// The name given here labels only this timing; the sequence keeps the name and user from
        /// StartTimeSequence. Unknown ids are logged and ignored, and any failure is logged rather
        /// than thrown.
        /// </summary>
        public void TrackTimeSequence(Guid sequenceId, string name, IUser user, DateTime dateTime)
        {
            try
            {
                if (!timeSequences.ContainsKey(sequenceId))
                {
                    log.Debug("Track Time Sequence failed. Specified Sequence not found.", new
                        System.Collections.Generic.KeyNotFoundException());
                    return;
                }

                Timing timing = new Timing()
                {
                    Name = name,
                    Time = dateTime
                };

                timeSequences[sequenceId].Timings.Add(timing);
            }
            catch (Exception e)
            {
                log.Debug("Track Time Sequence failed.", e);
            }
        }

        /// <summary>
        /// Stopping an unknown id only logs; nothing is reported.
        /// </summary>
        public void StopTimeSequence(Guid sequenceId)
        {
            if (!timeSequences.ContainsKey(sequenceId))
            {
                log.Debug("Stop Time Sequence failed. Specified Sequence not found.", new System.Collections.Generic.KeyNotFoundException());
                return;
            }

            var timeSequence = timeSequences[sequenceId];
            // Uses the first and last timings in insertion order, not sorted by time. For example,
            // timings added at t and t+2.5 s give 2500, and zero or one timing gives 0.
            var sequenceTime = timeSequence.Timings.Count < 1 ? 0 :
                (timeSequence.Timings.Last().Time - timeSequence.Timings.First().Time).TotalMilliseconds;
            TrackMeasurement(timeSequence.User, timeSequence.Name, sequenceTime);

            // The id is removed only after reporting, so the same id can be started again.
            timeSequences.Remove(sequenceId);
        }

        /// <summary>
        /// Pushes buffered telemetry out now rather than waiting for the client's own send
        /// schedule.
        /// </summary>
        public void Flush()
        {
            client.Flush();
        }

        /// <summary>
        /// One open sequence; Id repeats its dictionary key.
        /// </summary>
        private class TimeSequence
        {
            public Guid Id { get; set; }
            public string Name { get; set; }
            public IUser User { get; set; }
            public List<Timing> Timings { get; set; }
        }

        /// <summary>
        /// One named point in time within a sequence.
        /// </summary>
        private class Timing
        {
            public string Name { get; set; }
            public DateTime Time { get; set; }
        }
    }
}
