namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes a current hotspot's status
    /// </summary>
    public enum tagStatusType { Normal, Focused, Active }
}
