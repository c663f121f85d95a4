/*
 * Declares ETOPSData as an empty public class with no members.
 */
namespace PPSData.FastroutingData
{
    public class ETOPSData
    {
    }
}
