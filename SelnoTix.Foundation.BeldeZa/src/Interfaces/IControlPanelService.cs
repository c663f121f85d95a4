/*
 * Declares control panel operations: a connection test, credential checks, per-user PPS name and
 * link lookups, DataSet queries for flights and groups, and a chunked document upload.
 */
using System.Data;
using System.Threading.Tasks;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IControlPanelService
    {
        string ControlPanelServiceEndpoint { get; }
        string TestConnect();
        bool ValidateUserCredentials(IUser user);
        bool ValidatePassword(string userName, string password);
        string GetUserPPSName(IUser user);
        string GetBraraFenFlightMenuLink(IUser user);
        string GetBraraFenExtraLink(IUser user);
        string GetAcuKwikLink(IUser user, string ICAOCode);
        DataSet GetPPSFlightListDataSetWithCriteria(IUser user, string critera);
        DataSet GetGroupInfo(string userName, string password);
        /// <summary>
        /// Each chunk carries flags that mark whether it is the first or the last part of the
        /// upload with that id.
        /// </summary>
        Task SpeciaUpload_UploadDocumentPartAsync(string id, string chunk, bool firstPart, bool lastPart);
    }
}
