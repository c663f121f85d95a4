/*
 * Settable description of a named airspace: its shape as text plus its lower and upper flight
 * level limits.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IAirspace
    {
        int LowerFLLimit { get; set; }
        string Name { get; set; }
        string Shape { get; set; }
        int UpperFLLimit { get; set; }
    }
}
