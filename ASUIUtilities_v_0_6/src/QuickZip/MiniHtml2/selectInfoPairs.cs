namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes the start or end direction of a overlay link.
    /// </summary>
    public enum selectInfoPairs { sStart, sEnd }
}
