namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Form method tag's method attr.
    /// </summary>
    public enum formMethodType { Default, Get, Post }
}
