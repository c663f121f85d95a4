namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes a direction that can be 'Center'.
    /// </summary>
    public enum fourSide { _default, _left, _top, _right, _bottom }
}
