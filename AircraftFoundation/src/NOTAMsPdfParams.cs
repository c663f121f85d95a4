/*
 * Names the parameters used to request a NOTAMs PDF document.
 */
namespace AircraftFoundation
{
    public enum NOTAMsPdfParams
    {
        PPSName,
        DepApt,
        STD,
        DestApt,
        AltAptICAOs,
        FIRICAOs,
        MinFL,
        MaxFL,
        AdeqAptICAOs,
        Ident,
    }
}
