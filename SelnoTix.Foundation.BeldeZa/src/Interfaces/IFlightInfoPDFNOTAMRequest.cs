/*
 * Settable inputs for a NOTAM PDF request: the calling IUser, flight name, departure time and
 * airports, several ICAO lists, flight level bounds as strings, and flags for FIR, US domestic and
 * TFR NOTAMs.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightInfoPDFNOTAMRequest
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
        string EXOPSAltAptICAOs { get; set; }
        string AdeqAptICAOs { get; set; }
        bool boHideFIRNOTAMs { get; set; }
        bool includeUsDomesticNotams { get; set; }
        bool includeUsTFR { get; set; }
    }
}
