/// <summary>
/// Contract for a handler's upload outcome, message, error text and success-notification flag.
/// </summary>
public interface ICBUploadHandlerResult
{
    CBUploadResult Result { get; set; }

    string ResultMessage { get; set; }

    string ErrorDescription { get; set; }

    bool ShouldNotifyOnSuccess { get; set; }
}
