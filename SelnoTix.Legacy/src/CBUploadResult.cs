/// <summary>
/// Names three upload outcomes; Undetermined is zero, so an unset value reads as Undetermined.
/// </summary>
public enum CBUploadResult
{
    Undetermined = 0,
    Success = 1,
    Failure = 2
}

