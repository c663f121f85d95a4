using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.RemoteLogging.Manager
{
    /// <summary>
    /// Hands out loggers whose lines carry the user, account and application version they were
    /// written for, so that a support log can tell whose upload failed.
    /// </summary>
    public sealed class ASRemoteLogManager
    {
        private static readonly Lazy<ASRemoteLogManager> s_Instance = new Lazy<ASRemoteLogManager>(() => new ASRemoteLogManager());

        private ASRemoteLogManager()
        {
        }

        public static ASRemoteLogManager Instance => s_Instance.Value;

        public ASRemoteLog GetRemoteLogger(Type type, string user, string account, string appVersion)
        {
            return new ASRemoteLog(ASLogManager.Instance.GetLogger(type), $"[{user}@{account}, {appVersion}] ");
        }
    }

    public class ASRemoteLog
    {
        private readonly ASLog m_Log;
        private readonly string m_Context;

        internal ASRemoteLog(ASLog log, string context)
        {
            m_Log = log;
            m_Context = context;
        }

        public void Debug(string message) => m_Log.Debug(m_Context + message);
    }
}
