/*
 * Calls the runway selection service for landing and take-off by POSTing JSON through a
 * caller-supplied HttpClient and deserializing the JSON answer into the matching response type.
 * Construction checks three configuration values, keeps the two action paths and sets the client's
 * Accept header. Each public method delegates to SendPost. SendPost serializes through
 * GetContentForRequest, wraps the request in a telemetry operation and converts a failing status
 * into ASFault.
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
    /// Represents the service client for runway Selection
    /// </summary>
    public class RunwaySelectionApiClient : IASWebServiceClient, IDisposable
    {
        readonly string _baseUrl;
        readonly string _landingRunwaySelectionUrl;
        /// <summary>
        /// Relative paths of the two selection actions; they are used both as the POST target and
        /// in the telemetry operation key.
        /// </summary>
        readonly string _takeOffRunwaySelectionUrl;
        /// <summary>
        /// Set once by Dispose(bool); a second Dispose call finds it true and does nothing.
        /// </summary>
        private bool _disposed;

        readonly HttpClient _httpClient;
        readonly TelemetryClient _telemetry;

        /// <summary>
        /// Every setting is verified first, so a missing value throws ArgumentOutOfRangeException
        /// with that setting's name before the HttpClient headers are altered.
        /// </summary>
        public RunwaySelectionApiClient(HttpClient httpClient)
        {
            if (string.IsNullOrEmpty(ASSettings.ApiSettings.SelectRunwayServiceUrl()))
                throw new ArgumentOutOfRangeException("o_SelectRunwayServiceUrl",
                    "Select Runway Service Uri is null or empty");
            if (string.IsNullOrEmpty(ASSettings.ApiSettings.LandingRunwaySelectionUrl()))
                throw new ArgumentOutOfRangeException("o_LandingRunwaySelectionUrl",
                    "Landing Runway Selection Url is null or empty");
            if (string.IsNullOrEmpty(ASSettings.ApiSettings.TakeOffRunwaySelectionUrl()))
                throw new ArgumentOutOfRangeException("o_TakeOffRunwaySelectionUrl",
                    "TakeOff Runway Selection Url is null or empty");

            _baseUrl = ASSettings.ApiSettings.SelectRunwayServiceUrl().EnsureTrailingSlash();
            _landingRunwaySelectionUrl = ASSettings.ApiSettings.LandingRunwaySelectionUrl().TrimLeadingSlash();
            _takeOffRunwaySelectionUrl = ASSettings.ApiSettings.TakeOffRunwaySelectionUrl().TrimLeadingSlash();

            _telemetry = IntegrationChannelBaseHelper.AppInsightsTelemetryClient();

            // The same HttpClient object is used, not a copy, so clearing and resetting its
            // default Accept header changes it for all code sharing that instance.
            _httpClient = httpClient;
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task<LandingRunwaySelectionResponse> RetrieveSelectedRunwayForLandingAsync(LandingRunwaySelectionRequest request)
            => await SendPost<LandingRunwaySelectionResponse, LandingRunwaySelectionRequest>(_landingRunwaySelectionUrl, request);

        public async Task<TakeOffRunwaySelectionResponse> RetrieveSelectedRunwayForTakeOffAsync(TakeOffRunwaySelectionRequest request)
            => await SendPost<TakeOffRunwaySelectionResponse, TakeOffRunwaySelectionRequest>(_takeOffRunwaySelectionUrl, request);

        /// <summary>
        /// A relative actionUrl only works if the HttpClient has a BaseAddress, against which
        /// HttpClient resolves it; without one PostAsync throws InvalidOperationException.
        /// </summary>
        async Task<TResponse> SendPost<TResponse, TRequest>(string actionUrl, TRequest request)
        {
            // The key is the prefix plus the path, so a path of 'takeoff' is tracked as
            // 'RunwaySelection_takeoff', keeping landing and take-off timings apart.
            var operationKey = "RunwaySelection_" + actionUrl;
            var operation = _telemetry.StartOperation<RequestTelemetry>(operationKey);

            HttpResponseMessage response;

            response = await _httpClient.PostAsync(actionUrl, GetContentForRequest(request));
            // The operation ends when the response headers are in, so only the round trip is
            // measured and later body handling is excluded.
            _telemetry.StopOperation(operation);

            // For a failing status the body is read and rethrown as ASFault text, so a service
            // error message reaches the caller unchanged.
            if (!response.IsSuccessStatusCode)
            {
                var message = await response.Content.ReadAsStringAsync();
                throw new ASFault(message);
            }

            var serializedRequestResult = await response.Content.ReadAsStringAsync();
            // Default Json.NET deserialization; JSON fields with no matching property are ignored
            // rather than causing an error.
            var objectResult = JsonConvert.DeserializeObject<TResponse>(serializedRequestResult);

            return objectResult;
        }

        private static HttpContent GetContentForRequest<TRequest>(TRequest request)
        {
            var serializedRequest = JsonConvert.SerializeObject(request);

            // The body is UTF-8 text labelled application/json, matching the Accept header set in
            // the constructor.
            var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

            return content;
        }

        #region IDisposable metods


        ~RunwaySelectionApiClient() { Dispose(false); }

        /// <summary>
        /// Disposal releases nothing; it marks the instance and suppresses finalization, and the
        /// HttpClient remains the caller's to dispose.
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
