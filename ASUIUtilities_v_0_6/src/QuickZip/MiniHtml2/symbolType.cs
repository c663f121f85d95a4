namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes the big four and shape characters in unicode.
    /// </summary>
    public enum symbolType { Reserved, European, Symbol, Scientific, Shape }
}
