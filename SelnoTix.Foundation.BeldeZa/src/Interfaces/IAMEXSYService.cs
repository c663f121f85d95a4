/*
 * Declares a disposable, per-user gateway to flight plan messaging. It covers reading messages and
 * flight plan lists, reading and saving settings, sending text to addresses, and requesting delay,
 * cancel or filing actions by flight plan id. Most members take the calling IUser, but
 * ExistsPendingMessage, GetEOBTFromFPL, GetDOFFromFPL and the address list getters take no user.
 * Results use the generated TELREREXServiceReference types directly, so callers depend on those
 * shapes.
 */
using ASInterfaces.UserInterfaces;
using System;
using System.Collections.Generic;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IAMEXSYService : IDisposable
    {
        TELREREXServiceReference.FPLMessage[] GetMsgsForFlight(IUser user, int fplId);
        TELREREXServiceReference.FPLListItem[] GetPPSUserFPLListWithInterval(IUser user, string interval);
        TELREREXServiceReference.TELREREXSettings GetTELREREXSettings(IUser user);
        List<string> GetTELREREXNotifyTypes(IUser user);
        string SetTELREREXSettings(IUser user, TELREREXServiceReference.TELREREXSettings telrerexSettings);
        string GetTELREREXMsgTypeHelp(string strType);
        bool SendTo(IUser user, string addresses, string text, int fplId);
        string GetAllOutgoingFPLAddressesForFlight(IUser user, int fplId);
        /// <summary>
        /// Takes the new EOBT as text together with a whole-day offset, and reports the outcome
        /// only as a bool.
        /// </summary>
        bool UpdateEOBT(IUser user, int fplId, string newEobt, int daysToAdd);
        bool ExistsPendingMessage(int fplId);
        List<string> GetAddressGroupList(IUser user, string address);
        string SaveFPLItemAction(IUser user, TELREREXServiceReference.FPLListItem fplListItem);
        string RequestATCDLA(IUser user, int fplId, string newEobt);
        string RequestATCCNL(IUser user, int fplId);
        string GetEOBTFromFPL(int fplId);
        string GetDOFFromFPL(int fplId);
        TELREREXServiceReference.FPLMessage[] GetMsgsForArcId(IUser user, string arcId, bool showArchived, DateTime fromDate);
        void SetCBFlightLogNotFiledDisregard(IUser user, int braraFenId, bool disregardValue);
        TELREREXServiceReference.CBFlightLog[] GetCBFlightLogsNotFiled(IUser user);
        List<string> GetTestAddressList();
        List<string> GetATCUnitAddressList();
        List<int> GetPPSUserFPLValidationModeList(IUser user);
        IEnumerable<TELREREXServiceReference.TELREREXStoredRoute> GetTELREREXRouteList(IUser user, string departureAirport, string destinationAirport, DateTime departureTime);
        /// <summary>
        /// Identifies the flight by a Guid rather than an int id, and returns a structured
        /// UploadFPLResult instead of a string or bool.
        /// </summary>
        TELREREXServiceReference.UploadFPLResult UploadAndSendFPL(IUser user, Guid gufi, TELREREXServiceReference.FPL fpl);
        string RequestATCFPL(IUser user, int fPLId);
        bool Send(IUser user, string fplText, int fplId);
    }
}
