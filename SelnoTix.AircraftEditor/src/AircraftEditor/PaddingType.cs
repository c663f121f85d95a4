/*
 * Enumerates three padding choices: none, on the left, or on the right.
 */
namespace AircraftEditor
{
    public enum PaddingType
    {
        NoPadding,
        PadLeft,
        PadRight
    }
}
