/// <summary>
/// Severity levels for upload notifications, with None as the zero default.
/// </summary>
public enum CBFlightUploaderNotifySeverity
{
    None = 0,
    Info = 1,
    Error = 2,
    Warning = 3
}
