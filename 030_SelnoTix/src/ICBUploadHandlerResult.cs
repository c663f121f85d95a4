/// <summary>
/// Undetermined is zero, so a result that was never set reads as neither Success nor Failure.
/// </summary>
public enum CBUploadResult
{
    Undetermined = 0,
    Success = 1,
    Failure = 2
}

public interface ICBUploadHandlerResult
{
    CBUploadResult Result { get; set; }

    string ResultMessage { get; set; }

    string ErrorDescription { get; set; }

    bool ShouldNotifyOnSuccess { get; set; }
}
