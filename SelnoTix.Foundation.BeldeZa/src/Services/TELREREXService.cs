/*
 * Wraps a SOAP client for the TELREREX service behind the IAMEXSYService interface. Each public
 * method forwards its arguments to the matching client operation through one of two
 * RetryServiceCall overloads, and most of them also pass the user's name and password. Every call
 * shares the single injected client and the two readonly retry limits. A few methods change text
 * around the call: SendTo encodes before sending, and RequestATCDLA and RequestATCCNL decode the
 * reply. Dispose closes or aborts the shared client, so every service call belongs before it.
 */
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Every call goes through a retry that repeats only on EndpointNotFoundException. Any other
    /// exception reaches the caller on the first failure.
    /// </summary>
    public class TELREREXService : IAMEXSYService, IDisposable
    {
        /// <summary>
        /// Counts retries after the first attempt, not total attempts. With 0, the loop runs once,
        /// sleeps once after a failure, then throws at once.
        /// </summary>
        private readonly int _maxNumberOfRetries = 5;
        /// <summary>
        /// The wait also follows the final failure. With the defaults, six failed attempts add 6
        /// seconds of sleep before the exception reaches the caller.
        /// </summary>
        private readonly int _retryIntervalSeconds = 1;
        /// <summary>
        /// Every method and every retry attempt reuse this one instance. Dispose closes it, so this
        /// class takes over the lifetime of the client it is given.
        /// </summary>
        private TELREREXServiceSoapClient _client;

        /// <summary>
        /// The client is not checked for null. A null client surfaces as a NullReferenceException
        /// on the first call, which is not retried, while Dispose simply does nothing.
        /// </summary>
        public TELREREXService(TELREREXServiceSoapClient client)
        {
            _client = client;
        }

        public FPLMessage[] GetMsgsForFlight(IUser user, int FPLId)
        {
            // Retried calls must be safe to repeat, since a call that fails to connect is sent
            // again.
            return RetryServiceCall(() =>
                                    _client.GetMsgsForFlight(
                                        user.UserNameString,
                                        user.Password,
                                        FPLId));
        }

        public FPLListItem[] GetPPSUserFPLListWithInterval(IUser user, string interval)
        {
            // The user's properties are read inside the lambda, so they are read again on each
            // attempt. A null user throws NullReferenceException inside the retry, and that
            // exception passes straight up because it is not EndpointNotFoundException.
            return RetryServiceCall(() =>
                _client.GetPPSUserFPLListWithInterval(
                user.UserNameString,
                user.Password,
                interval));
        }

        public TELREREXSettings GetTELREREXSettings(IUser user)
        {
            return RetryServiceCall(() =>
                _client.GetTELREREXSettings(
                user.UserNameString,
                user.Password));
        }

        public List<string> GetTELREREXNotifyTypes(IUser user)
        {
            return RetryServiceCall(() =>
                _client.GetTELREREXNotifyTypes(
                user.UserNameString,
                user.Password));
        }

        public string SetTELREREXSettings(IUser user, TELREREXSettings telrerexSettings)
        {
            return RetryServiceCall(() =>
                _client.SetTELREREXSettings(
                user.UserNameString,
                user.Password,
                telrerexSettings));
        }

        public string GetTELREREXMsgTypeHelp(string strType)
        {
            return RetryServiceCall(() => _client.GetTELREREXMsgTypeHelp(strType));
        }

        /// <summary>
        /// The text is URL-encoded before it is sent; the encoding is done once, outside the retry.
        /// </summary>
        public bool SendTo(IUser user, string addresses, string text, int fplId)
        {
            // For example, "a b&c" becomes "a+b%26c", and the service receives that encoded form.
            string encodedText = HttpUtility.UrlEncode(text);
            // The lambda captures encodedText, so every attempt sends the same already-encoded
            // string.
            return RetryServiceCall(() => _client.SendTo(user.UserNameString, user.Password, addresses, encodedText, fplId));
        }

        public string GetAllOutgoingFPLAddressesForFlight(IUser user, int fplId)
        {
            return RetryServiceCall(() => _client.GetAllOutgoingFPLAddressesForFlight(
                user.UserNameString,
                user.Password,
                fplId));
        }

        public bool UpdateEOBT(IUser user, int fplId, string newEobt, int daysToAdd)
        {
            return RetryServiceCall(() => _client.UpdateEOBT(user.UserNameString, user.Password, fplId, newEobt, daysToAdd));
        }


        /// <summary>
        /// Always asks about pending messages of type "CNL".
        /// </summary>
        public bool ExistsPendingMessage(int fplId)
        {
            // Unlike most methods here, no user name or password is sent.
            return RetryServiceCall(() => _client.ExistsPendingMessage(fplId, "CNL"));
        }

        public List<string> GetAddressGroupList(IUser user, string address)
        {
            return RetryServiceCall(() => _client.GetAddressGroupList(
                user.UserNameString,
                user.Password,
                address));
        }

        public string SaveFPLItemAction(IUser user, FPLListItem fplListItem)
        {
            return RetryServiceCall(() => _client.SaveFPLItemAction(
                user.UserNameString,
                user.Password,
                fplListItem));
        }

        /// <summary>
        /// The service reply is URL-decoded before it is returned.
        /// </summary>
        public string RequestATCDLA(IUser user, int fplId, string newEobt)
        {
            // Only a reply that arrived successfully is decoded. If every attempt fails, the
            // exception escapes before UrlDecode runs.
            return HttpUtility.UrlDecode(RetryServiceCall(() =>
                _client.RequestATCDLA(user.UserNameString, user.Password, fplId, newEobt)));
        }

        public string RequestATCCNL(IUser user, int fplId)
        {
            // Decoded after the retry, the same way as RequestATCDLA.
            return HttpUtility.UrlDecode(RetryServiceCall(() =>
                _client.RequestATCCNL(user.UserNameString, user.Password, fplId)));
        }

        public string GetEOBTFromFPL(int fplId)
        {
            return RetryServiceCall(() => _client.GetEOBTFromFPL(fplId));
        }

        public string GetDOFFromFPL(int fplId)
        {
            return RetryServiceCall(() => _client.GetDOFFromFPL(fplId));
        }

        public FPLMessage[] GetMsgsForArcId(IUser user, string arcId, bool showArchived, DateTime fromDate)
        {
            return RetryServiceCall(() => _client.GetMsgsForArcId(user.UserNameString,
                user.Password,
                arcId,
                showArchived,
                fromDate));
        }


        public void SetCBFlightLogNotFiledDisregard(IUser user, int braraFenId, bool disregardValue)
        {
            // The client operation returns nothing, so this lambda binds to the Action overload of
            // RetryServiceCall and nothing is returned to the caller.
            RetryServiceCall(() => _client.SetCBFlightLogNotFiledDisregard(
                user.UserNameString,
                user.Password,
                braraFenId,
                disregardValue));
        }

        public CBFlightLog[] GetCBFlightLogsNotFiled(IUser user)
        {
            return RetryServiceCall(() => _client.GetCBFlightLogsNotFiled(
                user.UserNameString,
                user.Password));
        }

        public List<string> GetTestAddressList()
        {
            return RetryServiceCall(() => _client.GetTestAddressList());
        }

        public List<string> GetATCUnitAddressList()
        {
            return RetryServiceCall(() => _client.GetATCUnitAddressList());
        }

        public List<int> GetPPSUserFPLValidationModeList(IUser user)
        {
            return RetryServiceCall(() => _client.GetPPSUserFPLValidationModeList(
                user.UserNameString,
                user.Password));
        }

        public IEnumerable<TELREREXStoredRoute> GetTELREREXRouteList(IUser user, string departureAirport, string destinationAirport, DateTime departureTime)
        {
            return RetryServiceCall(() => _client.GetTELREREXRouteList(
                user.UserNameString,
                user.Password,
                departureAirport,
                destinationAirport,
                departureTime));
        }

        public UploadFPLResult UploadAndSendFPL(IUser user, Guid gufi, FPL fpl)
        {
            return RetryServiceCall(() => _client.UploadAndSendFPL(
                user.UserNameString,
                user.Password,
                gufi,
                fpl));
        }

        public string RequestATCFPL(IUser user, int fplId)
        {
            return RetryServiceCall(() => _client.RequestATCFPL(
                user.UserNameString,
                user.Password,
                fplId));
        }

        public bool Send(IUser user, string fplText, int fplId)
        {
            // Unlike SendTo, the text is passed as given, with no URL encoding.
            return RetryServiceCall(() => _client.Send(
                user.UserNameString,
                user.Password,
                fplText,
                fplId));
        }

        //In case of transient issues in the connections, use this mechanism to retry the call.
        private T RetryServiceCall<T>(Func<T> serviceCall)
        {
            // With the limit of 5, the call runs up to 6 times: one first try and five retries.
            // They are spaced 1 second apart, blocking the calling thread.
            int retryNumber = 0;
            T result = default(T);

            while (retryNumber <= _maxNumberOfRetries)
            {
                try
                {
                    // Any exception other than EndpointNotFoundException leaves the loop here at
                    // once, with no log entry and no wait.
                    result = serviceCall();
                    return result;
                }
                catch (EndpointNotFoundException endpointNotFoundException)
                {
                    // Each failed connection attempt is logged at Info level with the exception's
                    // full ToString text, before the pause.
                    ASLogManager.Instance.GetLogger(typeof(TELREREXService)).Info("The service call: " + serviceCall.Method.Name + " failed with exception: " + endpointNotFoundException.ToString());
                    // This blocks the thread even on the attempt that is about to rethrow.
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(_retryIntervalSeconds));
                    retryNumber++;
                    // After the last failure the exception is rethrown with throw ex, which resets
                    // its stack trace to this point.
                    if (retryNumber > _maxNumberOfRetries)
                    {
                        throw endpointNotFoundException;
                    }
                }
            }

            // The loop only exits by returning or throwing, so this line is never reached.
            return result;
        }

        //In case of transient issues in the connections, use this mechanism to retry the call.
        private void RetryServiceCall(Action serviceCall)
        {
            // Same retry rules as the generic overload, for calls with no result.
            int retryNumber = 0;

            // The loop and its counter follow the same limits as the generic version. With the
            // default of 5, this gives up to six attempts.
            while (retryNumber <= _maxNumberOfRetries)
            {
                try
                {
                    serviceCall();
                    return;
                }
                catch (EndpointNotFoundException endpointNotFoundException)
                {
                    ASLogManager.Instance.GetLogger(typeof(TELREREXService)).Info("The service call: " + serviceCall.Method.Name + " failed with exception: " + endpointNotFoundException.ToString());
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(_retryIntervalSeconds));
                    retryNumber++;
                    if (retryNumber > _maxNumberOfRetries)
                    {
                        throw endpointNotFoundException;
                    }
                }
            }
        }

        public void Dispose()
        {
            // A faulted WCF channel cannot be closed gracefully, because Close throws in that
            // state, so it is aborted instead. With a null client the comparison is false and the
            // else branch runs.
            if (_client?.State == CommunicationState.Faulted)
            {
                _client.Abort();
            }
            else
            {
                // The null-conditional makes this a no-op when no client was supplied.
                _client?.Close();
            }

            (_client as IDisposable)?.Dispose();
        }
    }
}
