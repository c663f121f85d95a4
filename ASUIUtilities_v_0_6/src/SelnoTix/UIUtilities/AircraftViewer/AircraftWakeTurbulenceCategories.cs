/*
 * Four wake turbulence categories; L is zero, so it is the default.
 */
namespace SelnoTix.UIUtilities.AircraftViewer
{
    public enum AircraftWakeTurbulenceCategories
    {
        L,
        M,
        H,
        J
    }
}
