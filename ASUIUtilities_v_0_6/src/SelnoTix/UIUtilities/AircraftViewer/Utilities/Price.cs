/*
 * Plain holder pairing an amount with its currency.
 */
using SelnoTix.UIUtilities.AircraftViewer.Enums;

namespace SelnoTix.UIUtilities.AircraftViewer.Utilities
{
    public class Price
    {
        public double Value { get; set; }
        public Currency Currency { get; set; }
    }
}
