/*
 * Four node kinds numbered 0 to 3; an unassigned field reads as Default.
 */
namespace SelnoTix.Legacy.AutorouteClasses
{
    public enum NodeType
    {
        Default,
        Source,
        Sink,
        Force
    }
}
