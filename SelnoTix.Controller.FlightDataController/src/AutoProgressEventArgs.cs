using System;
using System.Diagnostics;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>Progress of a batch controller: the flight worked on (its magic string) and what is done with it.</summary>
    public class AutoDispatchProgressEventArgs : EventArgs
    {
        public AutoDispatchProgressEventArgs(string flight, string message)
        {
            Flight = flight;
            Message = message;
        }

        public string Flight { get; }
        public string Message { get; }
    }

    public class AutoRecalcProgressEventArgs : AutoDispatchProgressEventArgs
    {
        public AutoRecalcProgressEventArgs(string flight, string message) : base(flight, message)
        {
        }
    }

    /// <summary>A recalculation job's new status, its id, the status text and the time it has taken.</summary>
    public class AutoRecalcUpdateJobStatusEventArgs : EventArgs
    {
        public AutoRecalcUpdateJobStatusEventArgs(UpdateJobStatusType jobStatusType, Guid jobId, string statusMessage, Stopwatch stopwatch)
        {
            JobStatusType = jobStatusType;
            JobId = jobId;
            StatusMessage = statusMessage;
            Elapsed = stopwatch?.Elapsed ?? TimeSpan.Zero;
        }

        public UpdateJobStatusType JobStatusType { get; }
        public Guid JobId { get; }
        public string StatusMessage { get; }
        public TimeSpan Elapsed { get; }
    }

    public delegate void AutoDispatchProgressEventHandler(object sender, AutoDispatchProgressEventArgs e);

    public delegate void AutoRecalcProgressEventHandler(object sender, AutoRecalcProgressEventArgs e);

    public delegate void AutoRecalcUpdateJobStatusEventHandler(object sender, AutoRecalcUpdateJobStatusEventArgs e);
}
