/*
 * Settable inputs for a weather PDF request. It carries the same flight fields as the NOTAM
 * request, but has a half-size page flag in place of the NOTAM filters.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightInfoPDFWXRequest
    {
        IUser User { get; set; }
        string FltName { get; set; }
        string STD { get; set; }
        string DepAPT { get; set; }
        string DestAPT { get; set; }
        string AlternAptICAOs { get; set; }
        string FIRICAOs { get; set; }
        string MinFL { get; set; }
        string MaxFL { get; set; }
        bool boHalfSizePages { get; set; }
        string EXOPSAltAptICAOs { get; set; }
        string AdeqAptICAOs { get; set; }
    }
}
