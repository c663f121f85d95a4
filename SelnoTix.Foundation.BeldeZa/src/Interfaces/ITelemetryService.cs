/*
 * Records exceptions, measurements, events and dependency durations for a user, plus named time
 * sequences. The three sequence members share one sequenceId Guid, and only the stop call needs no
 * name or user. Flush is a separate call.
 */
using System;
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface ITelemetryService {
        void TrackException(IUser user, Exception ex);
        void TrackMeasurement(IUser user, string name, double value);
        void TrackEvent(IUser user, string name);
        void TrackEvent(IUser user, string name, Dictionary<string, string> parameters);
        void TrackDependency(IUser user, string name, TimeSpan duration);
        void StartTimeSequence(Guid sequenceId, string name, IUser user);
        void TrackTimeSequence(Guid sequenceId, string name, IUser user, DateTime dateTime);
        void StopTimeSequence(Guid sequenceId);

        void Flush();
    }
}
