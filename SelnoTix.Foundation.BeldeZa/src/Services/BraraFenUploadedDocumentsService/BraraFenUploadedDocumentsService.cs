/*
 * Wraps a SOAP client for the uploaded documents portal, turning each IUser into the user name and
 * password strings that the remote operations expect. Almost every member forwards one call to the
 * injected client and returns its result unchanged. Upload and assembly calls first map an
 * IDocumentUploadInfo into the wire UploadInfo through ToUploadInfo. The wrapper owns the client's
 * lifetime: Dispose closes it, or aborts it if it has faulted.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using System;
using System.Data;
using System.ServiceModel;
using System.Threading.Tasks;

namespace SelnoTix.Foundation.BeldeZa.Services.BraraFenUploadedDocumentsService
{
    /// <summary>
    /// The uploaded documents portal (Doc2CB): every call passes the user's name and password.
    /// </summary>
    public class BraraFenUploadedDocumentsService : IBraraFenUploadedDocumentsService
    {
        /// <summary>
        /// Shared by every call on this instance, so once the channel faults, later calls on the
        /// same instance also fail until a new service is built.
        /// </summary>
        private readonly Doc2CBSoapClient m_Client;

        public BraraFenUploadedDocumentsService(Doc2CBSoapClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            // Closing a faulted WCF channel throws, so a faulted client is aborted instead. The
            // null-conditional operators let Dispose finish without error when the service was
            // built with a null client.
            if (m_Client?.State == CommunicationState.Faulted) m_Client.Abort();
            else m_Client?.Close();
        }

        /// <summary>
        /// user.UserName is an object whose own UserName string is what gets sent. A null user or
        /// user name throws NullReferenceException before any remote call is made.
        /// </summary>
        public IUploadedDocumentsCustomerInfo GetUploadedDocumentsCustomerInfo(IUser user) => m_Client.GetUploadedDocumentsCustomerInfo(user.UserName.UserName, user.Password);
        public async Task<IUploadedDocumentsCustomerInfo> GetUploadedDocumentsCustomerInfoAsync(IUser user) => await m_Client.GetUploadedDocumentsCustomerInfoAsync(user.UserName.UserName, user.Password);
        public string ValidatePassword(IUser user) => m_Client.ValidatePassword(user.UserName.UserName, user.Password);
        public Task<string> ValidatePasswordAsync(IUser user) => m_Client.ValidatePasswordAsync(user.UserName.UserName, user.Password);
        public DataSet GetDocuments(IUser user) => m_Client.GetDocuments(user.UserName.UserName, user.Password);
        public Task<DataSet> GetDocumentsAsync(IUser user) => m_Client.GetDocumentsAsync(user.UserName.UserName, user.Password);
        /// <summary>
        /// Unlike its neighbours, this has no synchronous form: despite the missing Async suffix,
        /// it returns the client's asynchronous Task.
        /// </summary>
        public Task<bool> DeleteDocument(IUser user, string documentGuid) => m_Client.DeleteDocumentAsync(user.UserName.UserName, user.Password, documentGuid);
        public DataSet GetSpecificFlights(IUser user) => m_Client.GetSpecificFlights(user.UserName.UserName, user.Password);
        public Task<DataSet> GetSpecificFlightsAsync(IUser user) => m_Client.GetSpecificFlightsAsync(user.UserName.UserName, user.Password);
        /// <summary>
        /// The remote operation has a different name here (GetTails); GetAircraftTypes likewise
        /// maps to GetAcftTypes.
        /// </summary>
        public DataSet GetAircraftTails(IUser user) => m_Client.GetTails(user.UserName.UserName, user.Password);
        public Task<DataSet> GetAircraftTailsAsync(IUser user) => m_Client.GetTailsAsync(user.UserName.UserName, user.Password);
        public DataSet GetAircraftTypes(IUser user) => m_Client.GetAcftTypes(user.UserName.UserName, user.Password);
        public Task<DataSet> GetAircraftTypesAsync(IUser user) => m_Client.GetAcftTypesAsync(user.UserName.UserName, user.Password);
        public DataSet GetAirports(IUser user) => m_Client.GetAirports(user.UserName.UserName, user.Password);
        public Task<DataSet> GetAirportsAsync(IUser user) => m_Client.GetAirportsAsync(user.UserName.UserName, user.Password);
        public DataSet GetMissions(IUser user) => m_Client.GetMissions(user.UserName.UserName, user.Password);
        public Task<DataSet> GetMissionsAsync(IUser user) => m_Client.GetMissionsAsync(user.UserName.UserName, user.Password);
        public DataSet GetFlights(IUser user) => m_Client.GetFlights(user.UserName.UserName, user.Password);
        public Task<DataSet> GetFlightsAsync(IUser user) => m_Client.GetFlightsAsync(user.UserName.UserName, user.Password);
        /// <summary>
        /// Takes no IUser, so no credentials are passed for the standard document list.
        /// </summary>
        public DataSet GetStandardDocumentList() => m_Client.GetStandardDocumentList();
        public Task<DataSet> GetStandardDocumentListAsync() => m_Client.GetStandardDocumentListAsync();
        /// <summary>
        /// Uses the "2" remote operations, which take a single UploadInfo carrying the credentials
        /// rather than separate user name and password arguments.
        /// </summary>
        public bool UploadStandardDocument(IDocumentUploadInfo documentUploadInfo) => m_Client.UploadStandardDocument2(ToUploadInfo(documentUploadInfo));
        public Task<bool> UploadStandardDocumentAsync(IDocumentUploadInfo documentUploadInfo) => m_Client.UploadStandardDocument2Async(ToUploadInfo(documentUploadInfo));

        /// <summary>
        /// The remote call returns nothing, so true is returned whenever it does not throw; a
        /// failed upload surfaces only as an exception, never as false.
        /// </summary>
        public bool UploadDocumentPart(string id, string chunk)
        {
            m_Client.UploadDocumentPart(id, chunk);
            return true;
        }

        public async Task<bool> UploadDocumentPartAsync(string id, string chunk)
        {
            await m_Client.UploadDocumentPartAsync(id, chunk);
            return true;
        }

        public bool AssembleUploadedDocument(IDocumentUploadInfo documentUploadInfo) => m_Client.AssembleUploadedDocument2(ToUploadInfo(documentUploadInfo));
        public Task<bool> AssembleUploadedDocumentAsync(IDocumentUploadInfo documentUploadInfo) => m_Client.AssembleUploadedDocument2Async(ToUploadInfo(documentUploadInfo));

        /// <summary>
        /// Copies the fields one by one. The credentials come from info itself, not from an IUser,
        /// so the caller must fill them in. A null info throws before the client is called.
        /// </summary>
        private static UploadInfo ToUploadInfo(IDocumentUploadInfo info)
        {
            return new UploadInfo
            {
                Username = info.UserName,
                Password = info.Password,
                Guid = info.Guid,
                ppsname = info.PPSName,
                MissionIDInt = info.MissionId,
                FlightlogID = info.FlightLogId,
                SchTimeDep = info.ScheduledDepartureTime,
                Description = info.Description,
                FileName = info.FileName,
                TailNumber = info.TailNumber,
                AcftType = info.AircraftType,
                AirportICAO = info.AirportIcaoIdentifier,
                ExpiresAt = info.ExpiresAt
            };
        }
    }
}
