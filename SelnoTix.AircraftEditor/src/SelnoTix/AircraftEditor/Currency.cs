/*
 * Declares two currency values, USD and EUR, as an enumeration.
 */
namespace SelnoTix.AircraftEditor
{
    public enum Currency
    {
        USD,
        EUR
    }
}
