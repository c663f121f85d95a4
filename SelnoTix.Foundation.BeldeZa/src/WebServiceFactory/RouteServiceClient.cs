/*
 * Streams routes from an HTTP API as an observable. GetRoutes sends one request built by
 * BuildHttpRequest and pushes each route to the subscriber as its line of the response body is
 * read. The base address and HttpClient are fixed at construction and shared by every request.
 * Because Observable.Create defers its work, nothing is sent until someone subscribes, and each
 * subscription sends its own request.
 */
using SelnoTix.RoutesFetcher.Client;
using SelnoTix.RoutesFetcher.Client.Exceptions;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    public class RouteServiceClient
    {
        private readonly HttpClient client;
        private readonly string uri;

        public RouteServiceClient(string uri, HttpClient client)
        {
            // Trailing slashes are removed, so a base ending in one or more slashes and the same
            // base without them give the same URL once "/api/routes" is appended. A null uri stays
            // null and is rejected on the next line.
            var reducesUri = uri?.TrimEnd(new char[] { '/' });
            if (reducesUri == null) throw new ArgumentNullException(nameof(uri));
            this.uri = reducesUri;
            // The client is stored as given and is never disposed by this class.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IObservable<Route> GetRoutes(RoutesRequest request, string accessToken)
        {
            return Observable.Create<Route>(async observer =>
            {
                var httpRequest = BuildHttpRequest(request, accessToken);
                // ResponseHeadersRead lets SendAsync return once the headers arrive. Lines can
                // then be read and emitted while the body is still downloading, instead of after
                // the whole body is buffered.
                var resp = await client.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead)
                    .ConfigureAwait(false);

                using (var stream = await resp.Content.ReadAsStreamAsync().ConfigureAwait(false))
                using (var reader = new System.IO.StreamReader(stream))
                {
                    // The status is checked after the stream is opened so that the error body can
                    // be read from it. The exception thrown below reaches the subscriber as an
                    // error through the async Observable.Create delegate.
                    if (!resp.IsSuccessStatusCode)
                    {
                        // Non-200 most likely comes with some reasoning from the API.
                        var error = await reader.ReadToEndAsync().ConfigureAwait(false);
                        throw new RoutesFetcherException(error);
                    }

                    // The body is read as newline-delimited JSON, one Route object per line, with
                    // blank lines skipped.
                    while (!reader.EndOfStream)
                    {
                        var line = await reader.ReadLineAsync().ConfigureAwait(false);
                        if (string.IsNullOrEmpty(line))
                            continue;

                        try
                        {
                            // Each parsed route goes to the subscriber immediately; a line that
                            // fails to deserialize is reported through OnError.
                            var route = JsonConvert.DeserializeObject<Route>(line);
                            observer.OnNext(route);
                        }
                        catch (Exception e)
                        {
                            observer.OnError(e);
                        }
                    }
                }
            });
        }

        private HttpRequestMessage BuildHttpRequest(RoutesRequest request, string accessToken)
        {
            // The serialized request becomes a JSON body on a GET request, and the bearer token
            // and JSON Accept header are added below.
            var requestUrl = new Uri(uri + "/api/routes");
            var content = JsonConvert.SerializeObject(request);

            var httpRequest = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = requestUrl,
                Content = new StringContent(content, Encoding.UTF8, "application/json")
            };

            // The access token is sent unchanged as a Bearer Authorization header. It is passed in
            // per call rather than stored on the client.
            httpRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            httpRequest.Headers.Add("Accept", "application/json");

            return httpRequest;
        }
    }
}
