namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Describes all the classifications of html supported.
    /// </summary>
    public enum HTMLFlag { TextFormat, Element, Dynamic, Table, Controls, Search, Xml, Region, Variable, None }
}
