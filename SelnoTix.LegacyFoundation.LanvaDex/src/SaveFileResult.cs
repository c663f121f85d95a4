/*
 * Two-valued outcome of saving a file: OK or error.
 */
namespace SelnoTix.LegacyFoundation.LanvaDex
{
    public enum SaveFileResult
    {
        OK,
        error
    }
}
