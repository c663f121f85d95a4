/*
 * Viewer weight unit; ConvertAircraftWeightUnit maps the "lbs" and "kg" abbreviations onto these.
 */
namespace SelnoTix.UIUtilities.AircraftViewer
{
    public enum AircraftdataWeightUnit
    { 
        Lbs,
        Kg
    }
}
