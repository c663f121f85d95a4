/*
 * Declares a disposable per-user document service. Lookups return DataSets of flights, aircraft
 * tails and types, airports, missions and documents, and the service can also delete and upload
 * documents. Nearly every operation comes as a blocking method paired with a Task-returning twin,
 * and GetStandardDocumentList is the only lookup that takes no user. Large uploads have a
 * part-by-part path: UploadDocumentPart sends one string chunk under an id, and
 * AssembleUploadedDocument takes the IDocumentUploadInfo for the whole document.
 */
using SelnoTix.Foundation.BeldeZa.Services.BraraFenUploadedDocumentsService;
using ASInterfaces.UserInterfaces;
using System;
using System.Data;
using System.Threading.Tasks;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IBraraFenUploadedDocumentsService : IDisposable
    {
        IUploadedDocumentsCustomerInfo GetUploadedDocumentsCustomerInfo(IUser user);
        Task<IUploadedDocumentsCustomerInfo> GetUploadedDocumentsCustomerInfoAsync(IUser user);
        string ValidatePassword(IUser user);
        Task<string> ValidatePasswordAsync(IUser user);
        DataSet GetDocuments(IUser user);
        Task<DataSet> GetDocumentsAsync(IUser user);
        /// <summary>
        /// Delete exists only in Task form, with no blocking counterpart, and yields a bool.
        /// </summary>
        Task<bool> DeleteDocument(IUser user, string documentGuid);
        DataSet GetSpecificFlights(IUser user);
        Task<DataSet> GetSpecificFlightsAsync(IUser user);
        DataSet GetAircraftTails(IUser user);
        Task<DataSet> GetAircraftTailsAsync(IUser user);
        DataSet GetAircraftTypes(IUser user);
        Task<DataSet> GetAircraftTypesAsync(IUser user);
        DataSet GetAirports(IUser user);
        Task<DataSet> GetAirportsAsync(IUser user);
        DataSet GetMissions(IUser user);
        Task<DataSet> GetMissionsAsync(IUser user);
        DataSet GetFlights(IUser user);
        Task<DataSet> GetFlightsAsync(IUser user);
        DataSet GetStandardDocumentList();
        Task<DataSet> GetStandardDocumentListAsync();
        bool UploadStandardDocument(IDocumentUploadInfo documentUploadInfo);
        Task<bool> UploadStandardDocumentAsync(IDocumentUploadInfo documentUploadInfo);
        /// <summary>
        /// Takes one string chunk per call, keyed by the upload id, and returns a bool for that
        /// chunk alone.
        /// </summary>
        bool UploadDocumentPart(string id, string chunk);
        Task<bool> UploadDocumentPartAsync(string id, string chunk);
        bool AssembleUploadedDocument(IDocumentUploadInfo documentUploadInfo);
        Task<bool> AssembleUploadedDocumentAsync(IDocumentUploadInfo documentUploadInfo);
    }
}
