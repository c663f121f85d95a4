namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes text horizontal alignment.
    /// </summary>
    public enum hAlignType { Unknown, Left, Right, Centre }
}
