/*
 * Has no members, so code can depend on it only as a type.
 */
namespace ASInterfaces.UserInterfaces
{
    public interface IPPSWebConfigurations
    {
    }
}
