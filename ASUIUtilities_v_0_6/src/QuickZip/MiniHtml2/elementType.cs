namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// The tokens used by the xhtml element lexer.
    /// </summary>
    public enum elementType { eSpace, eText, eSymbol, eId, eClass, eStyle, eDash }
}
