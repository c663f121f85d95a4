/*
 * Declares a lookup of active MEL items for one aircraft tail number.
 */
using SelnoTix.Foundation.BeldeZa.MelDataServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IMelDataService
    {
        ActiveMelResponse GetActiveMelItems(string tailNo);
    }
}
