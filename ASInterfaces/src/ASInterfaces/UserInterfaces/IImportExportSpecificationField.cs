/*
 * Exposes a field's data type as a read-only string, not as a typed value.
 */
namespace ASInterfaces.UserInterfaces
{
    public interface IImportExportSpecificationField
    {
        string DataType { get; }
    }
}
