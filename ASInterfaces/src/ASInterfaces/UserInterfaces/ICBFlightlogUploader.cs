/*
 * Declares no members; it is a type other code can reference.
 */
namespace ASInterfaces.UserInterfaces
{
    public interface ICBFlightlogUploader
    {
    }
}
