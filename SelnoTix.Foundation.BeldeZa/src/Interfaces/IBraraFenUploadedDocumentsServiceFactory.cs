/*
 * Factory contract that supplies an IBraraFenUploadedDocumentsService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IBraraFenUploadedDocumentsServiceFactory
    {
        IBraraFenUploadedDocumentsService GetBraraFenUploadedDocumentsService();
    }
}
