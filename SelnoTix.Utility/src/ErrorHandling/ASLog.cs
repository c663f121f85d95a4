/*
 * Sends logging calls for one type to a log4net logger, with each method passing its message,
 * exception or format arguments on unchanged. ASLogTimer measures a piece of work with a stopwatch
 * started when the timer is created. It writes its start, intermediate points and end at Debug
 * level through the same log.
 */
using System;
using log4net;
using SelnoTix.Utility.ASErrorHandling.Log;

namespace SelnoTix.Utility.ASErrorHandling
{
    /// <summary>
    /// The log of one type, handed on to log4net: Warning is log4net's Warn, CriticalError its
    /// Error and FatalError its Fatal.
    /// </summary>
    public class ASLog : IASLog
    {
        private readonly ILog m_Log;

        /// <summary>
        /// Internal, so instances are only created inside this assembly around a log4net logger.
        /// </summary>
        internal ASLog(ILog log)
        {
            m_Log = log;
        }

        /// <summary>
        /// The optional exception defaults to null, so log4net logs only the message when none is
        /// given.
        /// </summary>
        public void Debug(object message, Exception exception = null) => m_Log.Debug(message, exception);

        public void DebugFormat(string format, params object[] args) => m_Log.DebugFormat(format, args);

        public void Info(object message, Exception exception = null) => m_Log.Info(message, exception);

        public void InfoFormat(string format, params object[] args) => m_Log.InfoFormat(format, args);

        public void Warning(object message, Exception exception = null) => m_Log.Warn(message, exception);

        public void WarningFormat(string format, params object[] args) => m_Log.WarnFormat(format, args);

        public void CriticalError(object message, Exception exception = null) => m_Log.Error(message, exception);

        public void FatalError(object message, Exception exception = null) => m_Log.Fatal(message, exception);

        public void FatalErrorFormat(string format, params object[] args) => m_Log.FatalFormat(format, args);

        /// <summary>Times a piece of work: logs its start, each point passed and, when disposed, its end.</summary>
        public ASLogTimer GetTimer(string name) => new ASLogTimer(this, name);
    }

    public sealed class ASLogTimer : IDisposable
    {
        private readonly ASLog m_Log;
        private readonly string m_Name;
        /// <summary>
        /// The stopwatch runs from construction, so every reported time is measured from the start.
        /// </summary>
        private readonly System.Diagnostics.Stopwatch m_Watch = System.Diagnostics.Stopwatch.StartNew();

        internal ASLogTimer(ASLog log, string name)
        {
            m_Log = log;
            m_Name = name;
            m_Log.Debug(m_Name + ": started");
        }

        /// <summary>
        /// The time is cumulative rather than since the last point: points logged at 120 ms and 300
        /// ms show 120 and 300.
        /// </summary>
        public void PrintInterMediatePoint(string point) => m_Log.Debug($"{m_Name}: {point} after {m_Watch.ElapsedMilliseconds} ms");

        /// <summary>
        /// The stopwatch is never stopped, so disposing twice logs a second, later time.
        /// </summary>
        public void Dispose() => m_Log.Debug($"{m_Name}: done in {m_Watch.ElapsedMilliseconds} ms");
    }
}
