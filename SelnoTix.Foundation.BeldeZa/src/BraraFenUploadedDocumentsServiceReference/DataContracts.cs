namespace SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference
{
    public partial class UploadedDocumentsCustomerInfo : SelnoTix.Foundation.BeldeZa.Services.BraraFenUploadedDocumentsService.IUploadedDocumentsCustomerInfo {
    }
}
