/*
 * One token of the ATC route, linked to its neighbours, holding raw and stripped text and the type
 * a handler assigns.
 */
namespace SelnoTix.Utility.AtcRouteResolver.Models
{
    class AtcElement
    {
        public string Ident { get; set; }
        public string Source { get; set; }
        public AtcElementType Type { get; set; } = AtcElementType.Unknown;
        public AtcElement Previous { get; set; } = null;
        public AtcElement Next { get; set; } = null;
    }
}
