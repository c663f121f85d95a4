namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes text's vertical alignment.
    /// </summary>
    public enum vAlignType { Unknown, Top, Bottom }
}
