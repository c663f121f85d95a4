/*
 * Declares the calls made to the PPSToBraraFen service: password checks, METAR, TAF and LTA text,
 * optimized routes, and flight upload, commit and status. It also covers ETOPS data, tray logs,
 * e-mail and user info. Parameter and result types such as FlightInfo and OptimizedRoute come from
 * the generated PPSToBraraFenServiceReference namespace. Being IDisposable, each instance belongs
 * to its caller, who disposes it after use.
 */
using System;
using SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IPPSToBraraFenService : IDisposable {
        string ValidatePassword(string userName, string password);
        string GetAllMetarsExcludeInvalidChars();
        string GetAllTafs();
        string GetAllLtas();
        OptimizedRoute GetOptimizedRoute(IUser user, int braraFenId);
        /// <summary>
        /// Some members take a raw user name and password and others take an IUser, so each call
        /// must be given credentials in the form it declares.
        /// </summary>
        bool SendEmailWithMachineAndAppName(string userName, string passWord, string toAddress, string returnAddress, string subject, string message, string machineName, string appName);
        bool UploadRecalcRoute(string cbUserName, string cbPassword, FlightInfo flightInfo, string serializedRecalcObject);
        UploadFMSResult PPS8UploadFMS(string cbUserName, string cbPassword, string fmsProvider, string ppsName, string fmsText);
        UploadFlightResult PPS8CommitFlight(FlightInfo flightInfo);
        /// <summary>
        /// AddFlight returns the FlightInfo type that UploadRecalcRoute, PPS8CommitFlight and
        /// GetFlightStatus accept, so its result can be passed on to those calls.
        /// </summary>
        FlightInfo AddFlight(string cbUserName, string cbPassword, FlightUploadData flightUploadData);
        FlightStatus GetFlightStatus(FlightInfo flightInfo);
        void DeleteEtopsData(Guid guidId);
        void SetEtopsData(int flightId, Guid guidId, string etopsDataType, string icao, string name, string airportPair, string openTime, string closeTime, string eet, double latitude, double longitude, int distance, int minutesApproval);
        void UploadTrayLog(string ppsName, string serverGuid, DateTime departureTime, string aircraft, string aircraftType, string tailNumber, int maxTakeoffWeight, string flightLogId, string departure, string destination, string logNo, string std, string navData, string programVersion, int freeMem, string flightLoType);
        void SaveUserInfo();
        short GetUniqueFspUploadNumberCounter(IUser user);
        string GetCBVersion(IUser user);
        RouteOptimizationUnit[] GetRouteOptimizationUnits();
        RouteOptimizationStatusCode[] GetRouteOptimizationStatusCodes();
        RouteOptimizationResultCode[] GetRouteOptimizationResultCodes();
        OptimizedRoute[] GetOptimizedRoutesList(IUser user);
        void SetCBAUTOMAN(int braraFenId, string autoManStatus);
        System.Data.DataSet GetFlightListFlightlogsWithCriteria(IUser user, DateTime fromTime, DateTime toTime);
    }
}
