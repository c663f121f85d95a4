namespace SelnoTix.Utility.ASErrorHandling
{
    /// <summary>
    /// How grave a fault or message is, lowest first. The other spellings callers use stand for
    /// the same grade.
    /// </summary>
    public enum SeverityLevel
    {
        Informational,
        INFO = Informational,
        Warning,
        Warn = Warning,
        Error,
        ERROR = Error,
        error = Error,
        Exception,
        Critical,
        ErrorLevelCrititcal = Critical,
        ErrorStop,
        Fatal,
        FATAL = Fatal,
        FatalError = Fatal
    }
}
