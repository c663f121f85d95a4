/*
 * Pairs a numeric length value with the unit it is measured in.
 */
namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class ASLength
    {
        public ASLengthUnit Unit { get; set; }
        public double Value { get; set; }
    }
}
