/*
 * Declares no members; callers can use it only as a type name.
 */
namespace ASInterfaces.UserInterfaces
{
    public interface IImportExportSpecificationRepository
    {
    }
}
