namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes how the source should be procesed by MiniHTML library.
    /// </summary>
    public enum parseMode { Text, Html, BBCode }
}
