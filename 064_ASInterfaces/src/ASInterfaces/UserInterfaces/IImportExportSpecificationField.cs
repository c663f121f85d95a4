namespace ASInterfaces.UserInterfaces
{
    public interface IImportExportSpecificationField
    {
    }
}
