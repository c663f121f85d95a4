/*
 * Two edge kinds; Default is 0, so an unassigned field reads as Default.
 */
namespace SelnoTix.Legacy.AutorouteClasses
{
    public enum EdgeType
    {
        Default,
        Parallel
    }
}
