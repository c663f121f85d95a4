namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// How a text appears.
    /// </summary>
    public enum aTextStyle { isNormal, isSubScript, isSuperScript }
}
