namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes css text transform.
    /// </summary>
    public enum textTransformType { None, Uppercase, Lowercase, Capitalize }
}
