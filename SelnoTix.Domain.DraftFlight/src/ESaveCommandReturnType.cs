namespace SelnoTix.Domain.DraftFlight
{
    /// <summary>Outcome of a save command: done, or the part that failed.</summary>
    public enum ESaveCommandReturnType
    {
        SUCCESS,
        SAVE_DRAFT,
        SAVE_ARINC633
    }
}
