/*
 * Sends runway retrieval requests for landing and take-off as JSON POSTs over an injected
 * HttpClient, and turns the JSON replies into response objects. The constructor validates three
 * settings and stores the two relative action paths. Both public methods hand their path and
 * request to SendPost. SendPost builds the body with GetContentForRequest, times the HTTP exchange
 * as an Application Insights request operation, and raises ASFault with the response body on any
 * non-success status. No per-call state is kept on the instance.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Newtonsoft.Json;
using ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference;
using SelnoTix.Framework.Utilities.ServiceApiHelpers;
using SelnoTix.Settings;


namespace SelnoTix.Foundation.BeldeZa.Clients
{
    /// <summary>
    /// Represents the service client for runway retrieval
    /// </summary>
    public class RunwayRetrievalApiClient : IASWebServiceClient, IDisposable
    {
        readonly string _baseUrl;
        /// <summary>
        /// Relative action paths for the two calls; each is passed to PostAsync and also ends the
        /// telemetry operation name.
        /// </summary>
        readonly string _retrieveRunwaysForLandingUrl;
        readonly string _retrieveRunwaysForTakeOffUrl;
        /// <summary>
        /// Guards Dispose(bool) so its body runs at most once, whether reached from Dispose or from
        /// the finalizer.
        /// </summary>
        private bool _disposed;

        readonly HttpClient _httpClient;
        readonly TelemetryClient _telemetry;

        /// <summary>
        /// All three settings are checked before any field is assigned or the HttpClient is
        /// touched. An empty or null setting therefore fails with ArgumentOutOfRangeException,
        /// naming the setting as the parameter, and leaves the passed client unchanged.
        /// </summary>
        public RunwayRetrievalApiClient(HttpClient httpClient)
        {
            if (string.IsNullOrEmpty(ASSettings.ApiSettings.RetrieveRunwaysServiceUrl()))
                throw new ArgumentOutOfRangeException("o_RetrieveRunwaysServiceUrl",
                    "Retrieve Runways Service Url is null or empty");
            if (string.IsNullOrEmpty(ASSettings.ApiSettings.RetrieveRunwaysForLandingUrl()))
                throw new ArgumentOutOfRangeException("o_RetrieveRunwaysForLandingUrl",
                    "Retrieve Runways For Landing Url is null or empty");
            if (string.IsNullOrEmpty(ASSettings.ApiSettings.RetrieveRunwaysForTakeOffUrl()))
                throw new ArgumentOutOfRangeException("o_RetrieveRunwaysForTakeOffUrl",
                    "Retrieve Runways For TakeOff Url is null or empty");

            _baseUrl = ASSettings.ApiSettings.RetrieveRunwaysServiceUrl().EnsureTrailingSlash();
            _retrieveRunwaysForLandingUrl = ASSettings.ApiSettings.RetrieveRunwaysForLandingUrl().TrimLeadingSlash();
            _retrieveRunwaysForTakeOffUrl = ASSettings.ApiSettings.RetrieveRunwaysForTakeOffUrl().TrimLeadingSlash();

            _telemetry = IntegrationChannelBaseHelper.AppInsightsTelemetryClient();

            // The client is kept by reference, so replacing its default Accept header with JSON
            // affects every request sent through this HttpClient instance, by this class or any
            // other holder.
            _httpClient = httpClient;
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task<RetrieveRunwaysForLandingResponse> RetrieveRunwaysForLandingAsync(RetrieveRunwaysRequest request)
            => await SendPost<RetrieveRunwaysForLandingResponse, RetrieveRunwaysRequest>(_retrieveRunwaysForLandingUrl, request);

        public async Task<RetrieveRunwaysForTakeOffResponse> RetrieveRunwaysForTakeOffAsync(RetrieveRunwaysRequest request)
            => await SendPost<RetrieveRunwaysForTakeOffResponse, RetrieveRunwaysRequest>(_retrieveRunwaysForTakeOffUrl, request);

        /// <summary>
        /// HttpClient resolves a relative actionUrl against its BaseAddress by normal URI rules.
        /// For example, 'landing' against a base ending in 'api/' stays under 'api', while
        /// '/landing' would replace the whole base path.
        /// </summary>
        async Task<TResponse> SendPost<TResponse, TRequest>(string actionUrl, TRequest request)
        {
            // The operation name joins a fixed prefix with the path, so 'landing' gives
            // 'RetrieveRunways_landing' and the two calls appear as separate operations.
            var operationKey = "RetrieveRunways_" + actionUrl;
            var operation = _telemetry.StartOperation<RequestTelemetry>(operationKey);

            HttpResponseMessage response;

            response = await _httpClient.PostAsync(actionUrl, GetContentForRequest(request));
            // Stopping as soon as the response arrives limits the recorded duration to the HTTP
            // exchange; reading and deserializing the body are not timed.
            _telemetry.StopOperation(operation);

            // Any status outside 2xx becomes an ASFault whose message is the raw response body, so
            // callers see the service's error text rather than the status code.
            if (!response.IsSuccessStatusCode)
            {
                var message = await response.Content.ReadAsStringAsync();
                throw new ASFault(message);
            }

            var serializedRequestResult = await response.Content.ReadAsStringAsync();
            // Json.NET fills TResponse with default settings; properties absent from the JSON keep
            // their default values.
            var objectResult = JsonConvert.DeserializeObject<TResponse>(serializedRequestResult);

            return objectResult;
        }

        private static HttpContent GetContentForRequest<TRequest>(TRequest request)
        {
            // Default Json.NET settings apply, so a null request is sent as the JSON literal null.
            var serializedRequest = JsonConvert.SerializeObject(request);

            var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

            return content;
        }

        #region IDisposable metods


        ~RunwayRetrievalApiClient() { Dispose(false); }

        /// <summary>
        /// Only the flag is set: the injected HttpClient stays open for whoever supplied it, and
        /// GC.SuppressFinalize keeps the finalizer from running Dispose(false) later.
        /// </summary>
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }

        #endregion
    }
}
