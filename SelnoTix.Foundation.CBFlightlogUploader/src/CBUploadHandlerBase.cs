/*
 * Credential lookups go to PPS2CBSettings on every call with nothing cached, and the result base
 * holds the fields the uploader reads from each handler.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;

/// <summary>A handler's user and the crew-briefing credentials of an account.</summary>
public abstract class CBUploadHandlerBase
{
    public IUser CurrentUser { get; set; }

    protected string GetCBUsername(IAccount account)
    {
        return PPS2CBSettings.get_Username(account);
    }

    protected string GetCBPassword(IAccount account)
    {
        return PPS2CBSettings.get_Password(account);
    }
}

public abstract class CBUploadHandlerResultBase : ICBUploadHandlerResult
{
    public CBUploadResult Result { get; set; }
    public string ResultMessage { get; set; }
    public string ErrorDescription { get; set; }
    public bool ShouldNotifyOnSuccess { get; set; }
}
