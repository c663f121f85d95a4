/*
 * Factory contract that supplies an IPPSDocumentUploadService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IPPSDocumentUploadServiceFactory
    {
        IPPSDocumentUploadService GetPPSDocumentUploadService();
    }
}
