/*
 * Declares an empty public class with no members.
 */
namespace PPSData
{
    public class clsSQLData
    {
    }
}
