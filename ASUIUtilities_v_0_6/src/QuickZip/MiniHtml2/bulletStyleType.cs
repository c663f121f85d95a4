namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes css bullet point styles.
    /// </summary>
    public enum bulletStyleType { None, Circle, Square, Decimal, UpperAlpha, LowerAlpha, UpperRoman, LowerRoman }
}
