/*
 * Forwards calls from the PPS side to the PPS2CB SOAP service through one injected client, which
 * this class owns and shuts down in Dispose. Most methods pass their arguments through unchanged
 * and return the service result as is. The rest fill in values themselves: IUser members supply
 * the user name, password or account name, PPS2CBSettings supplies the workstation GUID and
 * contact details, and System.Environment supplies facts about the machine. No method checks for
 * null or catches service faults, so client errors reach the caller, and calls made after Dispose
 * go to a closed or aborted client.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference;
using SelnoTix.Legacy;
using ASInterfaces.UserInterfaces;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using Environment = System.Environment;
using Byte = System.Byte;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class PPSToBraraFenService : IPPSToBraraFenService, IDisposable
    {
        /// <summary>
        /// Owned SOAP client; every operation goes through it, and Dispose shuts it down.
        /// </summary>
        private readonly PPS2CBSoapClient _client;

        public PPSToBraraFenService(PPS2CBSoapClient client)
        {
            _client = client;
        }

        public void Dispose()
        {
            // A faulted channel cannot be closed gracefully because Close would throw, so it is
            // aborted; any other state gets an orderly Close. The null checks let Dispose run even
            // when the constructor received null, and the final IDisposable call then runs on a
            // client that is already closed or aborted.
            if (_client?.State == CommunicationState.Faulted)
            {
                _client.Abort();
            }
            else
            {
                _client?.Close();
            }

            (_client as IDisposable)?.Dispose();
        }

        public string ValidatePassword(string userName, string password)
        {
            return _client.ValidatePassword(userName, password);
        }

        public string GetAllMetarsExcludeInvalidChars()
        {
            return _client.GetAllMetarsExcludeInvalidChars();
        }

        public string GetAllTafs()
        {
            return _client.GetAllTafs();
        }

        public string GetAllLtas()
        {
            return _client.GetAllLtas();
        }

        /// <summary>
        /// Credentials come from the IUser, so a null user throws before any service call is made;
        /// the route is chosen by its numeric id.
        /// </summary>
        public OptimizedRoute GetOptimizedRoute(IUser user, int braraFenId)
        {
            return _client.GetOptimizedRoute(user.UserNameString, user.Password, braraFenId);
        }

        public bool SendEmailWithMachineAndAppName(
            string userName,
            string passWord,
            string toAddress,
            string returnAddress,
            string subject,
            string message,
            string machineName,
            string appName)
        {
            // The flag is the service's own answer; nothing here validates the addresses or
            // catches a failed send.
            bool success = _client.SendEmailWithMachineAndAppName(
                userName,
                passWord,
                toAddress,
                returnAddress,
                subject,
                message,
                machineName,
                appName);
            return success;
        }

        public bool UploadRecalcRoute(
            string cbUserName,
            string cbPassword,
            FlightInfo flightInfo,
            string recalcObjectXML)
        {
            // The service takes the mission id as a short, so values outside -32768 to 32767 throw
            // OverflowException here before any request is sent.
            short missionid = Convert.ToInt16(flightInfo.MissionID);

            // The PPS name, flight log id and scheduled departure come from flightInfo, followed
            // by the converted mission id and the recalculation XML, which is sent unchanged.
            bool succeeded = _client.UploadRecalcRoute(
            cbUserName,
            cbPassword,
            flightInfo.PPSName,
            flightInfo.FlightLogID,
            flightInfo.STD,
            missionid,
            recalcObjectXML);
            return succeeded;
        }

        public UploadFMSResult PPS8UploadFMS(
            string cbUserName,
            string cbPassword,
            string fmsProvider,
            string ppsName,
            string fmsText)
        {
            return _client.PPS8UploadFMS(
                cbUserName,
                cbPassword,
                fmsProvider,
                ppsName,
                fmsText);
        }

        public UploadFlightResult PPS8CommitFlight(
            FlightInfo flightInfo)
        {
            return _client.PPS8CommitFlight(
                string.Empty,
                string.Empty,
                flightInfo);
        }

        public FlightInfo AddFlight(string cbUserName, string cbPassword, FlightUploadData flightUploadData)
        {
            return _client.AddFlight(cbUserName, cbPassword, flightUploadData);
        }

        public FlightStatus GetFlightStatus(FlightInfo flightInfo)
        {
            return _client.GetFlightStatus(flightInfo);
        }

        public void DeleteEtopsData(Guid guidId)
        {
            _client.DeleteEtopsData(guidId);
        }

        /// <summary>
        /// Forwards all thirteen values in declared order; open time, close time and EET travel as
        /// strings, and nothing here parses or checks them.
        /// </summary>
        public void SetEtopsData(
            int flightId,
            Guid guidId,
            string etopsDataType,
            string icao,
            string name,
            string airportPair,
            string openTime,
            string closeTime,
            string eet,
            double latitude,
            double longitude,
            int distance,
            int minutesApproval)
        {
            _client.SetEtopsData(
                flightId,
                guidId,
                etopsDataType,
                icao,
                name,
                airportPair,
                openTime,
                closeTime,
                eet,
                latitude,
                longitude,
                distance,
                minutesApproval);
        }

        public void UploadTrayLog(
            string ppsName,
            string serverGuid,
            DateTime departureTime,
            string aircraft,
            string aircraftType,
            string tailNumber,
            int maxTakeoffWeight,
            string flightLogId,
            string departure,
            string destination,
            string logNo,
            string std,
            string navData,
            string programVersion,
            int freeMem,
            string flightlogtype)
        {
            // The workstation GUID from PPS2CBSettings is inserted as the third argument, right
            // after the caller's serverGuid, so the service receives both identifiers.
            var crewBriefServerGuid = PPS2CBSettings.WorkstationGuid;
            _client.UploadTrayLog(
                ppsName,
                serverGuid,
                crewBriefServerGuid,
                departureTime,
                aircraft,
                aircraftType,
                tailNumber,
                maxTakeoffWeight,
                flightLogId,
                departure,
                destination,
                logNo,
                std,
                navData,
                programVersion,
                freeMem,
                flightlogtype);
        }

        public void SaveUserInfo()
        {
            // Gathers facts about the local machine and the PPS2CB settings, then sends them in
            // one call. The argument order below differs from the order of gathering, so check it
            // against the service signature when editing.
            var machineName = Environment.MachineName;
            var userName = Environment.UserName;
            var osVersion = Environment.OSVersion.ToString();
            var trayVersion = TraySettings.CurrentVersion;
            // Drive roots are joined with single spaces; for example, C:\ and D:\ become "C:\
            // D:\".
            var drives = string.Join(" ", Environment.GetLogicalDrives());
            var serverGuid = PPS2CBSettings.WorkstationGuid;
            var workstationDesc = PPS2CBSettings.WorkstationDescription;
            var contactName = PPS2CBSettings.ContactName;
            var contactPhone = PPS2CBSettings.ContactPhone;
            var ppsExecutable = PPS2CBSettings.PPSExecutable;

            _client.SaveUserInfo(
                serverGuid,
                workstationDesc,
                contactName,
                contactPhone,
                machineName,
                userName,
                osVersion,
                drives,
                ppsExecutable,
                trayVersion);
        }

        /// <summary>
        /// Returns the counter exactly as the service reports it; nothing here caches or adjusts
        /// the value.
        /// </summary>
        public short GetUniqueFspUploadNumberCounter(IUser user)
        {
            return _client.GetUniqueFspUploadNumberCounter(user.UserNameString, user.Password);
        }

        public string GetCBVersion(IUser user)
        {
            return _client.GetCBVersion(user.UserNameString, user.Password);
        }

        public RouteOptimizationUnit[] GetRouteOptimizationUnits()
        {
            return _client.GetRouteOptimizationUnits();
        }

        public PPSToBraraFenServiceReference.RouteOptimizationStatusCode[] GetRouteOptimizationStatusCodes()
        {
            return _client.GetRouteOptimizationStatusCodes();
        }

        public PPSToBraraFenServiceReference.RouteOptimizationResultCode[] GetRouteOptimizationResultCodes()
        {
            return _client.GetRouteOptimizationResultCodes();
        }

        public OptimizedRoute[] GetOptimizedRoutesList(IUser user)
        {
            // Also sends the name of the user's current account, so a null CurrentAccount throws
            // NullReferenceException before the request.
            return _client.GetOptimizedRoutesList(
                user.UserNameString,
                user.Password,
                user.CurrentAccount.Name);
        }

        public void SetCBAUTOMAN(int braraFenId, string autoManStatus)
        {
            _client.SetCBAUTOMAN("<service-password-placeholder>", braraFenId, autoManStatus);
        }

        /// <summary>
        /// The time range is forwarded without checking that fromTime comes before toTime, and the
        /// service's DataSet is returned as is.
        /// </summary>
        public DataSet GetFlightListFlightlogsWithCriteria(IUser user, DateTime fromTime, DateTime toTime)
        {
            return _client.GetFlightListFlightlogsWithCriteria(user.UserNameString, user.Password, fromTime, toTime);
        }
    }
}
