/*
 * Contract for a setting that has a code name, a display name and a settable, untyped object
 * value.
 */
namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public interface IPPSSetting
    {
        string CodeName { get; }
        string Name { get; }
        object Value { get; set; }
    }
}
