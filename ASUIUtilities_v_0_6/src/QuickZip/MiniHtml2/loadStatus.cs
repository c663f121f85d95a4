namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes miniHtml controll's loading status.
    /// </summary>
    public enum loadStatus { Idle, Load, Update, Draw, Overlay }
}
