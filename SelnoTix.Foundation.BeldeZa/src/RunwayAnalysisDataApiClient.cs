/*
 * Creates a RunwayAnalysisPortClient in its constructor and closes it on Dispose; the HttpClient
 * argument is accepted but not kept.
 */
using System;
using System.Net.Http;
using SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>
    /// Represents the Api client for RunwayAnalysis
    /// </summary>
    public class RunwayAnalysisDataApiClient : IDisposable
    {
        readonly RunwayAnalysisPortClient _rw;
        public RunwayAnalysisDataApiClient(HttpClient o_httpClient)
        {
            _rw = new RunwayAnalysisPortClient();
        }

        public void Dispose()
        {
            // Close runs only when the proxy exists.
            _rw?.Close();
        }
    }
}
