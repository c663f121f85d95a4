using System;
using System.Diagnostics;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace SelnoTix.Utility.ASErrorHandling
{
    /// <summary>
    /// Hands out the logs of the application. Until UseFileLog is called nothing is written.
    /// </summary>
    public sealed class ASLogManager
    {
        private static readonly Lazy<ASLogManager> s_Instance = new Lazy<ASLogManager>(() => new ASLogManager());

        private ASLogManager()
        {
        }

        public static ASLogManager Instance => s_Instance.Value;

        public ASLog GetLogger(Type type) => new ASLog(LogManager.GetLogger(type));

        /// <summary>
        /// Appends every log line from the given level up (a log4net level name such as "All",
        /// "Debug", "Info", "Warn"; none or an unknown name means All) to the file, laid out by the
        /// log4net pattern.
        /// </summary>
        public void UseFileLog(string path, string level, string pattern)
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(ASLogManager).Assembly);
            var layout = new PatternLayout(pattern);
            layout.ActivateOptions();
            var appender = new FileAppender
            {
                File = path,
                AppendToFile = true,
                Layout = layout,
                LockingModel = new FileAppender.MinimalLock()
            };
            appender.ActivateOptions();
            hierarchy.Root.RemoveAllAppenders();
            hierarchy.Root.AddAppender(appender);
            hierarchy.Root.Level = (string.IsNullOrEmpty(level) ? null : hierarchy.LevelMap[level]) ?? Level.All;
            hierarchy.Configured = true;
            hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
        }

        /// <summary>Writes what the appenders still hold.</summary>
        public void FlushBuffers()
        {
            LogManager.Flush(5000);
        }

        /// <summary>Logs the message with the stack that led here, closed by the end mark.</summary>
        public void DebugTrace(string message, string endMark)
        {
            var frames = new StackTrace(1, true);
            GetLogger(new StackFrame(1).GetMethod()?.DeclaringType ?? typeof(ASLogManager))
                .Debug(message + Environment.NewLine + frames + endMark);
        }
    }
}
