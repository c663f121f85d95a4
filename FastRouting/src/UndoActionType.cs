namespace FastRouting
{
    /// <summary>What an undo step (clsUndoAction) takes back; its object is the route before the step.</summary>
    public enum UndoActionType
    {
        InsertItem,
        ReplaceRoute
    }
}
