/*
 * Wraps generated SOAP and WCF service clients in small classes that pass each call through to the
 * wrapped client, adding the caller's credentials and, in some methods, an offline-mode check.
 * Each wrapper takes its client through the constructor and keeps it for its own lifetime. The
 * disposable wrappers shut the client down the same way: abort if the channel has faulted,
 * otherwise close, then dispose. Request classes carry the values that FlightInfoPDFService
 * spreads into positional service arguments. When Settings.OfflineModeEnabled is set, the methods
 * that check it skip the remote call and return null, false or an empty list instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

using ASInterfaces.UserInterfaces;


namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Settable holder for a Uri with two string values; no method in this document builds or reads
    /// one.
    /// </summary>
    public class RiskAssessmentUriResult : Interfaces.IRiskAssessmentUriResult
    {
        public Uri Uri { get; set; }
        public string Embed_key { get; set; }
        public string Token { get; set; }
    }

    /// <summary>
    /// Passes area, airport and NOTAM calls to the wrapped SOAP client, taking the credentials from
    /// the IUser given to each call.
    /// </summary>
    public class EROPSAltsSpecifierService : Interfaces.IEROPSAltsSpecifierService, IDisposable
    {
        /// <summary>
        /// Set once in the constructor, so every call and Dispose act on the same client instance.
        /// </summary>
        private readonly EROPSAltsSpecifierServiceReference.WebServiceEROPSAltsSpecifierSoapClient m_Client;

        public EROPSAltsSpecifierService(EROPSAltsSpecifierServiceReference.WebServiceEROPSAltsSpecifierSoapClient client)
        {
            m_Client = client;
        }

        /// <summary>
        /// Closing a channel that has faulted throws, so a faulted client is aborted instead; the
        /// null-conditional calls make Dispose a no-op when the constructor was given null.
        /// </summary>
        public void Dispose()
        {
            // A null client gives a null State, which is not Faulted, so control reaches the Close
            // branch, whose null-conditional then skips the call.
            if (m_Client?.State == CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else { m_Client?.Close(); }
            (m_Client as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Exposes the wrapped client, because the void Async methods below return nothing here and
        /// their outcome is reported by the generated client itself.
        /// </summary>
        public EROPSAltsSpecifierServiceReference.WebServiceEROPSAltsSpecifierSoapClient Client => m_Client;

        public string TestConnect(string inputOutput)
        {
            return m_Client.TestConnect(inputOutput);
        }

        /// <summary>
        /// Sends the user name, password and current account name along with the flag; user and
        /// user.CurrentAccount must be non-null or the call throws before anything is sent.
        /// </summary>
        public System.Data.DataSet GetEROPSAreaNamesFromDB(bool includeCommonAreaNames, IUser user)
        {
            return m_Client.GetEROPSAreaNamesFromDB(includeCommonAreaNames, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        /// <summary>
        /// Starts the generated client's asynchronous call and returns at once; no result or error
        /// comes back through this method.
        /// </summary>
        public void GetEROPSAreaNamesFromDBAsync(bool includeCommonAreaNames, IUser user)
        {
            m_Client.GetEROPSAreaNamesFromDBAsync(includeCommonAreaNames, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public string GetEROPSAreaAptICAOsFromDB(string areaName, IUser user)
        {
            return m_Client.GetEROPSAreaAptICAOsFromDB(areaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public void GetEROPSAreaAptICAOsFromDBAsync(string areaName, IUser user)
        {
            m_Client.GetEROPSAreaAptICAOsFromDBAsync(areaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        /// <summary>
        /// Unlike most methods in this class, it sends only the user name and password and no
        /// account name.
        /// </summary>
        public System.Data.DataSet LoadAreaAptsCodesAndNames(string areaAirportICAOsDelimited, bool formSpecifyAirports, IUser user)
        {
            return m_Client.LoadAreaAptsCodesAndNames(areaAirportICAOsDelimited, formSpecifyAirports, user.UserNameString, user.Password);
        }

        public void LoadAreaAptsCodesAndNamesAsync(string areaAirportICAOsDelimited, bool formSpecifyAirports, IUser user)
        {
            m_Client.LoadAreaAptsCodesAndNamesAsync(areaAirportICAOsDelimited, formSpecifyAirports, user.UserNameString, user.Password);
        }

        public void UpdateAreaNameInDB(string oldAreaName, string newAreaName, IUser user)
        {
            m_Client.UpdateAreaNameInDB(oldAreaName, newAreaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public void UpdateAreaNameInDBAsync(string oldAreaName, string newAreaName, IUser user)
        {
            m_Client.UpdateAreaNameInDBAsync(oldAreaName, newAreaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        /// <summary>
        /// Returns whatever integer the service reports; this wrapper gives it no meaning of its
        /// own.
        /// </summary>
        public int DeleteAreaNameInDB(string areaName, IUser user)
        {
            return m_Client.DeleteAreaNameInDB(areaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public void DeleteAreaNameInDBAsync(string areaName, IUser user)
        {
            m_Client.DeleteAreaNameInDBAsync(areaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public int InsertAreaNameInDB(string newAreaName, IUser user)
        {
            return m_Client.InsertAreaNameInDB(newAreaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public void InsertAreaNameInDBAsync(string newAreaName, IUser user)
        {
            m_Client.InsertAreaNameInDBAsync(newAreaName, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public int UpdateAreaNameAptsInDB(string areaName, string airportICAOsDelimited, IUser user)
        {
            return m_Client.UpdateAreaNameAptsInDB(areaName, airportICAOsDelimited, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        public void UpdateAreaNameAptsInDBAsync(string areaName, string airportICAOsDelimited, IUser user)
        {
            m_Client.UpdateAreaNameAptsInDBAsync(areaName, airportICAOsDelimited, user.UserNameString, user.Password, user.CurrentAccount.Name);
        }

        /// <summary>
        /// Only an asynchronous form exists here, so the result must be taken from the generated
        /// client.
        /// </summary>
        public void AptCodeValidationAndLookupAsync(string airportICAOorIATA, IUser user)
        {
            m_Client.AptCodeValidationAndLookupAsync(airportICAOorIATA, user.UserNameString, user.Password);
        }

        /// <summary>
        /// Sends only the user name and password and returns the service's string unchanged.
        /// </summary>
        public string LoadNOTAMsForAptICAO(string airportICAO, IUser user)
        {
            return m_Client.LoadNOTAMsForAptICAO(airportICAO, user.UserNameString, user.Password);
        }

        /// <summary>
        /// Passes the whole DataSet of airport codes to the service in one call rather than one
        /// call per airport.
        /// </summary>
        public void LoadNOTAMsForAllAptICAOsInAnAreaAsync(System.Data.DataSet areaAirportICAOs, IUser user)
        {
            m_Client.LoadNOTAMsForAllAptICAOsInAnAreaAsync(areaAirportICAOs, user.UserNameString, user.Password);
        }
    }

        /// <summary>
        /// Sends error reports to the feedback service; only the two SendErrorDBWithApplicationName
        /// overloads check offline mode.
        /// </summary>
        public class ErrorFeedbackService : Interfaces.IErrorFeedbackService, IDisposable
    {
        private readonly ErrorFeedbackServiceReference.ErrorFeedbackSoapClient m_Client;

        public ErrorFeedbackService(ErrorFeedbackServiceReference.ErrorFeedbackSoapClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            if (m_Client?.State == CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else { m_Client?.Close(); }
            (m_Client as IDisposable)?.Dispose();
        }
    
        /// <summary>
        /// The application name is expected to contain the name of the application with the 
        /// version number of the application at the end (Example: "EXOPS_v2.7.2000.1")
        /// </summary>
        public void SendErrorDBWithApplicationName(string userName, string ppsName, string machineName, string errorSubject, string errorText, string applicationName)
        {
             // When offline mode is on, the report is dropped without any error.
             if (!Settings.OfflineModeEnabled)
                m_Client.SendErrorDBWithApplicationName(userName, ppsName, machineName, errorSubject, errorText, applicationName);
        }

        /// <summary>
        /// Builds the user, account, machine and application values itself, so the caller supplies
        /// only the subject, the text and the product details.
        /// </summary>
        public void SendErrorDBWithApplicationName(string errorSubject, string errorText, string productName, string productVersion)
        {
            if (!Settings.OfflineModeEnabled)
            {
                // Reads the current user and account from the legacy settings, so a report is
                // filed under whoever is signed in when it is sent.
                string userName = Legacy.PPS2CBSettings.GetCurrentUser().UserNameString;
                string ppsName = Legacy.PPS2CBSettings.GetCurrentAccount().Name;

                // The local host name comes from DNS, not from the caller.
                string machineName = System.Net.Dns.GetHostName();
                string applicationName = string.Format("{0}_v{1}", productName, productVersion);
                m_Client.SendErrorDBWithApplicationName(userName, ppsName, machineName, errorSubject, errorText, applicationName);
            }
        }

        /// <summary>
        /// Does not check offline mode. Returns the id that SendErrorFile and
        /// SaveErrorFileToDatabase take as their first argument.
        /// </summary>
        public long GetErrorId(string userName, string ppsName, string machineName, string errorSubject, string errorText, string applicationName)
        {
            return m_Client.GetErrorId(userName, ppsName, machineName, errorSubject, errorText, applicationName);
        }

        /// <summary>
        /// Each call sends one string chunk for the given error id and returns the service's
        /// success flag.
        /// </summary>
        public bool SendErrorFile(long errorId, string chunk)
        {
            return m_Client.SendErrorFile(errorId, chunk);
        }

        public bool SaveErrorFileToDatabase(long errorId, string fileName)
        {
            return m_Client.SaveErrorFileToDatabase(errorId, fileName);
        }
    }

     
   

    /// <summary>
    /// Holds the values for a NOTAM PDF request; GetNOTAMPDF reads every property.
    /// </summary>
    public class FlightInfoPDFNOTAMRequest : Interfaces.IFlightInfoPDFNOTAMRequest
    {
        public IUser User { get; set; }
        public string FltName { get; set; }
        public string STD { get; set; }
        public string DepAPT { get; set; }
        public string DestAPT { get; set; }
        public string AlternAptICAOs { get; set; }
        public string FIRICAOs { get; set; }
        public string MinFL { get; set; }
        public string MaxFL { get; set; }
        public string EXOPSAltAptICAOs { get; set; }
        public string AdeqAptICAOs { get; set; }
        /// <summary>
        /// These three flags are copied into the NOTAM briefing settings object instead of being
        /// passed as separate arguments.
        /// </summary>
        public bool boHideFIRNOTAMs { get; set; }
        public bool includeUsDomesticNotams { get; set; }
        public bool includeUsTFR { get; set; }
    }

    /// <summary>
    /// Requests NOTAM and weather PDFs as byte arrays, unpacking a request object into the long
    /// positional argument list of the service.
    /// </summary>
    public class FlightInfoPDFService : Interfaces.IFlightInfoPDFService, IDisposable
    {
        private readonly FlightInfoPDFServiceReference.FltInfoPdf_WSSoapClient m_Client;

        public FlightInfoPDFService(FlightInfoPDFServiceReference.FltInfoPdf_WSSoapClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            if (m_Client?.State == CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else { m_Client?.Close(); }
            (m_Client as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Reads the credentials from request.User, so request, User and CurrentAccount must all be
        /// non-null.
        /// </summary>
        public byte[] GetNOTAMPDF(Interfaces.IFlightInfoPDFNOTAMRequest request)
        {
            string userName = request.User.UserNameString;
            string password = request.User.Password;
            string customerName = request.User.CurrentAccount.Name;
            // Groups the three flags into one settings object, which goes last in the service
            // call.
            FlightInfoPDFServiceReference.NotamBriefingCustomerSettings notamBriefingSettings = new FlightInfoPDFServiceReference.NotamBriefingCustomerSettings()
            {
                HideFIRNOTAMs = request.boHideFIRNOTAMs,
                IncludeUsDomesticNotams = request.includeUsDomesticNotams,
                IncludeUsTFR = request.includeUsTFR
            };

            // Arguments are positional and several are strings next to each other, so changing
            // their order would send values to the wrong fields without any compile error.
            return m_Client.GetNOTAMs_AdHocFlight(
                userName,
                password,
                customerName,
                request.FltName,
                request.STD,
                request.DepAPT,
                request.DestAPT,
                request.AlternAptICAOs,
                request.FIRICAOs,
                request.MinFL,
                request.MaxFL,
                request.EXOPSAltAptICAOs,
                request.AdeqAptICAOs,
                notamBriefingSettings);
        }

        /// <summary>
        /// Works like GetNOTAMPDF but has no briefing settings; instead the half-size-pages flag
        /// sits between MaxFL and the EXOPS airport list.
        /// </summary>
        public byte[] GetWXPDF(Interfaces.IFlightInfoPDFWXRequest request)
        {
            string userName = request.User.UserNameString;
            string password = request.User.Password;
            string customerName = request.User.CurrentAccount.Name;

            return m_Client.GetWX_AdHocFlt(
                userName,
                password,
                customerName,
                request.FltName,
                request.STD,
                request.DepAPT,
                request.DestAPT,
                request.AlternAptICAOs,
                request.FIRICAOs,
                request.MinFL,
                request.MaxFL,
                request.boHalfSizePages,
                request.EXOPSAltAptICAOs,
                request.AdeqAptICAOs
                );
        }
    }

    /// <summary>
    /// Holds the values for a weather PDF request and matches the order that GetWXPDF passes them
    /// in.
    /// </summary>
    public class FlightInfoPDFWXRequest : Interfaces.IFlightInfoPDFWXRequest
    {
        public IUser User { get; set; }
        public string FltName { get; set; }
        public string STD { get; set; }
        public string DepAPT { get; set; }
        public string DestAPT { get; set; }
        public string AlternAptICAOs { get; set; }
        public string FIRICAOs { get; set; }
        public string MinFL { get; set; }
        public string MaxFL { get; set; }
        public bool boHalfSizePages { get; set; }
        public string EXOPSAltAptICAOs { get; set; }
        public string AdeqAptICAOs { get; set; }
    }

    /// <summary>
    /// Reads registered flights from the wrapped WCF client; no user credentials are added to these
    /// calls.
    /// </summary>
    public class FlightRegistrationService : Interfaces.IFlightRegistrationService, IDisposable
    {
        private FlightRegistrationServiceReference.FlightRegistrationServiceClient _client;

        public FlightRegistrationService(FlightRegistrationServiceReference.FlightRegistrationServiceClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Uses the same abort-or-close sequence as the other wrappers, so a faulted channel is
        /// never closed.
        /// </summary>
        public void Dispose()
        {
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

        /// <summary>
        /// Passes the time range straight through and returns the service's array unchanged.
        /// </summary>
        public FlightRegistrationServiceReference.RegisteredFlight[] GetRegisteredFlights(DateTime fromDateTime, DateTime toDateTime)
        {
            return _client.GetRegisteredFlights(fromDateTime, toDateTime);
        }

        /// <summary>
        /// Looks up a single flight by account name and flight Guid.
        /// </summary>
        public FlightRegistrationServiceReference.RegisteredFlight GetRegisteredFlight(string ppsName, Guid gufi)
        {
            return _client.GetRegisteredFlight(ppsName, gufi);
        }

        /// <summary>
        /// Takes the same time range as GetRegisteredFlights but returns list items instead of full
        /// flight records.
        /// </summary>
        public FlightRegistrationServiceReference.FlightListItem[] GetSlimRegisteredFlights(DateTime fromDateTime, DateTime toDateTime)
        {
            return _client.GetSlimRegisteredFlights(fromDateTime, toDateTime);
        }
    }

    /// <summary>
    /// Reads the customer's airborne and today's flights as strings, sending only the user name and
    /// password.
    /// </summary>
    public class GoogleEarthFlightService : Interfaces.IGoogleEarthFlightService, IDisposable
    {
        private GoogleEarthFlightServiceReference.GEFlightsSoapClient _client;

        public GoogleEarthFlightService(GoogleEarthFlightServiceReference.GEFlightsSoapClient client)
        {
            _client = client;
        }

        public void Dispose()
        {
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

        /// <summary>
        /// Returns the service's string unchanged; this wrapper does not parse it.
        /// </summary>
        public string GetCustomerAirborneFlights(IUser user)
        {
            return _client.GetCustomerAirborneFlights(user.UserNameString, user.Password);
        }

        public string GetCustomerTodayFlights(IUser user)
        {
            return _client.GetCustomerTodayFlights(user.UserNameString, user.Password);
        }
    }

    /// <summary>
    /// Calls the legacy schedule upload service with a fixed password instead of one from the user.
    /// </summary>
    public class LegacyScheduleFlightsService : Interfaces.ILegacyScheduledFlightService, IDisposable
    {
        private readonly LegacyScheduledFlightServiceReference.UploadScheduleFlightSoapClient m_Client;
        /// <summary>
        /// Passed as the password argument in every call of this class.
        /// </summary>
        private const string m_Password = "<legacy-service-password>";

        public LegacyScheduleFlightsService(LegacyScheduledFlightServiceReference.UploadScheduleFlightSoapClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            if (m_Client?.State == CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else { m_Client?.Close(); }
            (m_Client as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Returns null when offline mode is on, so callers must handle a null result as well as an
        /// empty array.
        /// </summary>
        public LegacyScheduledFlightServiceReference.ArrayOfClsFlightInfoPPS RetrieveLegacyScheduledFlights(string ppsName)
        {
            LegacyScheduledFlightServiceReference.ArrayOfClsFlightInfoPPS Result = null;
            if(!Settings.OfflineModeEnabled)
                Result = m_Client.GetFlightsPPS(ppsName, m_Password);
            return Result;
        }

        public LegacyScheduledFlightServiceReference.ArrayOfClsUploadFlight GetUploadedFlights(string ppsName)
        {
            return m_Client.GetUploadedFlights(ppsName, m_Password);
        }

        /// <summary>
        /// The service takes the password first here, unlike the other calls in this class, which
        /// send the account name first.
        /// </summary>
        public string SetAutoMan(int Id, string AutoMan)
        {
            return m_Client.SetAUTOMAN(m_Password, Id, AutoMan);
        }

        /// <summary>
        /// Returns the generated Task, so errors appear when it is awaited; unlike
        /// RetrieveLegacyScheduledFlights, it does not check offline mode.
        /// </summary>
        public Task<LegacyScheduledFlightServiceReference.UploadFlightsResponse> UploadFlightsAsync(string ppsName, LegacyScheduledFlightServiceReference.ArrayOfClsUploadFlight flights)
        {
            // The first two service arguments are always sent as empty strings.
            return m_Client.UploadFlightsAsync(string.Empty, string.Empty, ppsName, m_Password, flights);
        }

        /// <summary>
        /// Synchronous form of UploadFlightsAsync, with the same arguments.
        /// </summary>
        public LegacyScheduledFlightServiceReference.clsResponse UploadFlights(string ppsName, LegacyScheduledFlightServiceReference.ArrayOfClsUploadFlight flights)
        {
            return m_Client.UploadFlights(string.Empty, string.Empty, ppsName, m_Password ,flights);
        }
    }

    /// <summary>
    /// Reads the active MEL items for a tail number; this class does not implement IDisposable.
    /// </summary>
    public class MelDataService : Interfaces.IMelDataService
    {
        private readonly MelDataServiceReference.MelDataServiceClient m_Client;

        public MelDataService(MelDataServiceReference.MelDataServiceClient client)
        {
            m_Client = client;
        }

        /// <summary>
        /// Returns null when offline mode is on, otherwise the service's response for the tail
        /// number.
        /// </summary>
        public MelDataServiceReference.ActiveMelResponse GetActiveMelItems(string tailNo)
        {
            MelDataServiceReference.ActiveMelResponse Result = null;
            try
            {
                if(!Settings.OfflineModeEnabled)
                    Result = m_Client.GetActiveMel(tailNo);
            }
            catch (Exception ex)
            {
                    // Any failure is rethrown as a plain Exception whose message is the full
                    // ToString of the original, so callers can catch only Exception, not the
                    // original type.
                    throw new Exception(ex.ToString());
            }
            return Result;
        }
    }
    /// <summary>
    /// Uploads documents and lists them, attaching security headers built from the user's
    /// credentials to each call.
    /// </summary>
    public class PPSDocumentUploadService : Interfaces.IPPSDocumentUploadService, IDisposable
    {
        private readonly PPSDocumentUploadServiceReference.DocumentUploadServiceClient m_Client;

        public PPSDocumentUploadService(PPSDocumentUploadServiceReference.DocumentUploadServiceClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            if (m_Client?.State == CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else { m_Client?.Close(); }
            (m_Client as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Returns true only when the service's response is non-null and its ValidTo equals the
        /// request's ValidTo; offline mode gives false with no call.
        /// </summary>
        public bool UploadDocumentToFlight(IUser user, PPSDocumentUploadServiceReference.SingleFlightDocumentRequest request)
        {
            bool uploadedDocumentExistsInService = false;
            if (!Settings.OfflineModeEnabled)
            {
                // The context is disposed at the end of the using block, so only the call inside
                // the block gets these credentials.
                using (SelnoTix.Services.Security.SelnoTixSecurityContext.User(
                        m_Client.InnerChannel,
                        user.UserName.UserName,
                        user.Password,
                        null)) //attach our custom security headers
                {
                    var uploadResponse = m_Client.UploadDocumentToFlight(request);
                    // For example, if the request asks for a given ValidTo and the response
                    // reports a different one, the method returns false even though the call
                    // succeeded.
                    if (uploadResponse != null && uploadResponse.ValidTo.Equals(request.ValidTo))
                    {
                        uploadedDocumentExistsInService = true;
                    }
                }
            }
            return uploadedDocumentExistsInService;
        }

        /// <summary>
        /// Follows the same offline, header and ValidTo rules as UploadDocumentToFlight, calling
        /// the load sheet upload instead.
        /// </summary>
        public bool UploadLoadSheetDocument(IUser user, PPSDocumentUploadServiceReference.SingleFlightDocumentRequest request)
        {
            bool uploadedDocumentExistsInService = false;
            if (!Settings.OfflineModeEnabled)
            {
                using (SelnoTix.Services.Security.SelnoTixSecurityContext.User(
                        m_Client.InnerChannel,
                        user.UserName.UserName,
                        user.Password,
                        null)) //attach our custom security headers
                {
                    var uploadResponse = m_Client.UploadLoadSheetDocument(request);
                    if (uploadResponse != null && uploadResponse.ValidTo.Equals(request.ValidTo))
                    {
                        uploadedDocumentExistsInService = true;
                    }
                }
            }
            return uploadedDocumentExistsInService;
        }

        /// <summary>
        /// Follows the same offline, header and ValidTo rules as UploadDocumentToFlight, calling
        /// the single-engine-ops upload instead.
        /// </summary>
        public bool UploadSingleEngineOpsDocument(IUser user, PPSDocumentUploadServiceReference.SingleFlightDocumentRequest request)
        {
            bool uploadedDocumentExistsInService = false;
            if(!Settings.OfflineModeEnabled)
            {
                using (SelnoTix.Services.Security.SelnoTixSecurityContext.User(
                        m_Client.InnerChannel,
                        user.UserName.UserName,
                        user.Password,
                        null)) //attach our custom security headers
                {
                    var uploadResponse = m_Client.UploadSingleEngineOpsDocument(request);
                    if (uploadResponse != null && uploadResponse.ValidTo.Equals(request.ValidTo))
                    {
                        uploadedDocumentExistsInService = true;
                    }
                }
            }
            return uploadedDocumentExistsInService;
        }

        /// <summary>
        /// Takes plain user name and password strings instead of an IUser; returns an empty list
        /// when offline.
        /// </summary>
        public IEnumerable<PPSDocumentUploadServiceReference.Document> GetUploadedDocuments(string username, string password)
        {
            List<PPSDocumentUploadServiceReference.Document> documentsInService = new List<PPSDocumentUploadServiceReference.Document>();
            if (!Settings.OfflineModeEnabled)
            {
                using (SelnoTix.Services.Security.SelnoTixSecurityContext.User(
                        m_Client.InnerChannel,
                        username,
                        password,
                        null)) //attach our custom security headers
                {
                    var docs = m_Client.GetAllDocuments();
                    // Null entries are filtered out lazily, over the array that has already been
                    // received; a null array gives the empty list instead.
                    return docs?.Where(d => d != null) ?? documentsInService;
                }
            }
            return documentsInService;
        }
    }

    /// <summary>
    /// Immutable holder for an access token that is set only through the constructor.
    /// </summary>
    internal class PPSTokenResponse : Domain.ASInterfaces.UserInterfaces.IPPSTokenResponse
    {
        public PPSTokenResponse(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; }
    }

    /// <summary>
    /// Fetches recalculation jobs for an account and reports their progress, failure or completion
    /// by job id.
    /// </summary>
    public class RecalculationJobService : Interfaces.IRecalculationJobService, IDisposable
    {
        private readonly RecalculationJobServiceReference.RecalculationJobServiceClient m_Client;

        public RecalculationJobService(RecalculationJobServiceReference.RecalculationJobServiceClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            if (m_Client?.State == CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else { m_Client?.Close(); }
            (m_Client as IDisposable)?.Dispose();
        }

        /// <summary>
        /// A job that is found is first reported to the service as "Received" and only then
        /// returned; null means no job.
        /// </summary>
        public RecalculationJobServiceReference.RecalculationJob GetRecalculationJob(string ppsName)
        {
            RecalculationJobServiceReference.RecalculationJob ret = null;
            var recalcJob = m_Client.GetRecalculationJob(ppsName);
            if (recalcJob != null)
            {
                // If this progress call throws, the fetched job is not returned to the caller.
                UpdateRecalculationJobProgress(recalcJob.RecalculationJobId, "Received");
                ret = recalcJob;
            }
            return ret;
        }

        /// <summary>
        /// Sends the job's failure status message to the service; this class keeps no job state
        /// between calls.
        /// </summary>
        public void FailRecalculationJob(System.Guid recalculationJobId, string statusMessage)
        {
            m_Client.FailRecalculationJob(recalculationJobId, statusMessage);
        }

        public void CompleteRecalculationJob(System.Guid recalculationJobId, string statusMessage)
        {
            m_Client.CompleteRecalculationJob(recalculationJobId, statusMessage);
        }

        public void UpdateRecalculationJobProgress(Guid recalculationJobId, string statusMessage)
        {
            m_Client.UpdateRecalculationJobProgress(recalculationJobId, statusMessage);
        }
    }
}
