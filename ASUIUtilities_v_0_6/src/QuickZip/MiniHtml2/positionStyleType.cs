namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes position styles in CSS.
    /// </summary>
    public enum positionStyleType { Static, Relative, Absolute, Fixed, Inherited }
}
