namespace SelnoTix.Utility.ASErrorHandling
{
    /// <summary>The buttons a general warning dialog shows.</summary>
    public enum GeneralWarningDialogButtons
    {
        OK,
        YesNo
    }

    /// <summary>The answer the user gave in a general warning dialog.</summary>
    public enum UserInteractionResults
    {
        OKSelected,
        YesSelected,
        NoSelected
    }
}
