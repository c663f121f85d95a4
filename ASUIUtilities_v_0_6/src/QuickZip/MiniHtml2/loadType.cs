namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes how the source should be processed.
    /// </summary>
    public enum loadType { ltString, ltFile, ltWeb, ltWebNoCache }
}
