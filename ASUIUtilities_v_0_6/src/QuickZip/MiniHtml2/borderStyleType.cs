namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes the border styles in css.
    /// </summary>
    public enum borderStyleType { None, Dotted, Dashed, Solid, Double, Groove, Ridge, Inset, Outset, Inherit }
}
