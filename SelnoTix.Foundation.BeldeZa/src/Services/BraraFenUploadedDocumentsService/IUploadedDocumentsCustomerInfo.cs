/*
 * Per-customer upload limits and usage under a PPSName; sizes are whole megabytes held in short,
 * so at most 32767.
 */
namespace SelnoTix.Foundation.BeldeZa.Services.BraraFenUploadedDocumentsService {
    public interface IUploadedDocumentsCustomerInfo {
        string PPSName { get; set; }
        short UploadedDocumentsAllowedSizeMB { get; set; }
        short UploadedDocumentsBlockSizeMB { get; set; }
        short UploadedDocumentsCount { get; set; }
        short UploadedDocumentsTotalSizeMB { get; set; }
    }    
}
