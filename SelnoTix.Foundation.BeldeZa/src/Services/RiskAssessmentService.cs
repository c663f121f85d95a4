/*
 * Obtains a risk assessment link or embed URI for a flight from an HTTP API configured in
 * appSettings. A token is first fetched by posting the user's credentials as a form. The flight is
 * then posted as JSON, asking either for a "link" reply, whose URL is cut out of the raw text, or
 * an "embed" reply, whose embed_key is joined with the token into an embed URL. The public methods
 * block on the async HTTP calls with Task.Run(...).Wait(), so errors reach callers wrapped in an
 * AggregateException.
 */
using System;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Configuration;
using System.Text;
using System.Linq;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class RiskAssessmentService : IRiskAssessmentService
    {
        #region logging
        private static readonly ASLog Log = ASLogManager.Instance.GetLogger(typeof(RiskAssessmentService));
        #endregion

        #region private fields
        /// <summary>
        /// Filled by ReadConfig. A key absent from appSettings leaves its field null, because the
        /// AppSettings indexer returns null for missing keys.
        /// </summary>
        private string riskAssessmentTokenUrl;
        private string riskAssessmentEmbedUrl;
        private string riskAssessmentApiUrl;
        private string riskAssessmentClientId;
        /// <summary>
        /// Sent as api_key in every JSON body that ConvertToJson builds.
        /// </summary>
        private string riskAssessmentApiKey;
        #endregion

        public RiskAssessmentService()
        {
            // Read URLs & Key from config
            ReadConfig();
        }

        #region public methods
        /// <summary>
        /// A non-empty token is reused, while an empty one makes GetRiskAssessmentData fetch a new
        /// one first. A given embed_key goes out as gufi, and the reply is then parsed by
        /// ConvertData.
        /// </summary>
        public string GetRiskAssessmentLink(string userName, string password, string token, string embed_key, string dep, string dest, IEnumerable<WayPoint> route, DateTime std, DateTime sta, string tail, string flightNumber, IEnumerable<string> alternates)
        {
            string data = string.Empty;

            // Get Token + Get Risk Assessment URL/Data
            Task.Run(async () =>
            {
                // Running the lambda on the thread pool keeps its awaits from resuming on the
                // caller's synchronization context while Wait blocks that context.
                data = await GetRiskAssessmentData(userName, password, token, embed_key, dep, dest, route, std, sta, tail, flightNumber, alternates);
            }).Wait();

            return ConvertData(data);
        }

        /// <summary>
        /// Fetches a fresh token every time, then the embed key, in that order, because the embed
        /// request carries the token.
        /// </summary>
        public IRiskAssessmentUriResult GetRiskAssessmentUri(string userName, string password, string dep, string dest, IEnumerable<WayPoint> route, DateTime std, DateTime sta, string tail, string flightNumber, IEnumerable<string> alternates)
        {
            // Get Token + Get Risk Assessment URL/Data
            string token = string.Empty;
            Task.Run(async () =>
            {
                token = await GetToken(riskAssessmentClientId, userName, password);
            }).Wait();

            string embedKey = string.Empty;
            Task.Run(async () =>
            {
                embedKey = await GetEmbedkey(dep, dest, route, std, sta, tail, flightNumber, alternates, token);
            }).Wait();

            // The embed key and token are inserted without URL encoding, and noreport=1 is
            // appended as a fixed flag.
            var link = $"{riskAssessmentEmbedUrl}?embed_key={embedKey}&token={token}&noreport=1";
            return new RiskAssessmentUriResult { Uri = new Uri(link), Embed_key = embedKey, Token = token };
        }
        #endregion

        #region private methods
        private void ReadConfig()
        {
            try
            {
                riskAssessmentTokenUrl = ConfigurationManager.AppSettings["RiskAssessmentTokenUrl"];
                riskAssessmentEmbedUrl = ConfigurationManager.AppSettings["RiskAssessmentEmbedUrl"];
                riskAssessmentApiUrl = ConfigurationManager.AppSettings["RiskAssessmentApiUrl"];
                riskAssessmentClientId = ConfigurationManager.AppSettings["RiskAssessmentClientId"];
                riskAssessmentApiKey = ConfigurationManager.AppSettings["RiskAssessmentApiKey"];
            }
            catch (Exception ex)
            {
                // Only an exception raised while reading configuration lands here; the fields keep
                // whatever was assigned before it.
                Log.CriticalError(@"Could not read settings for Risk Assessment from config file. Using default", ex);
            }
        }

        /// <summary>
        /// Example: for data {"link":"a\/b"} the key is found at 1, so start is 9. The closing
        /// quote is at 13, giving a substring of length 4, and "a\/b" becomes "a/b". The key match
        /// ignores case.
        /// </summary>
        private string ConvertData(string data)
        {
            // 8 is the length of "link":" so start points at the value's first character. If the
            // key is absent, or the value has no closing quote, this throws.
            var keyIndex = data.IndexOf(@"""link"":""", StringComparison.OrdinalIgnoreCase);
            var start = keyIndex + 8;
            // Searching only when the key was found matters: otherwise a missing key would give
            // start 7, and any later quote could match.
            var end = keyIndex < 0 ? -1 : data.IndexOf(@"""", start, StringComparison.OrdinalIgnoreCase);
            if (end < 0)
            {
                Log.CriticalError("Risk Assessment Link could not be retrieved.");
                throw new Exception("Risk Assessment Link could not be retrieved.");
            }

            // Directly encoding the output string returned an incorrect string e.g /a-console
            // so we just replace the escaped content on the data rather than encode the resulting string
            return data.Substring(start, (end - start)).Replace(@"\/", "/");
        }

        /// <summary>
        /// Posts client_id, username and password as a form body. The HTTP status is not checked,
        /// so any reply body is parsed. It must deserialize to string pairs with status "success"
        /// (in any case) and an id_token, or this throws.
        /// </summary>
        private async Task<string> GetToken(string clientId, string username, string password)
        {
            var client = new HttpClient();
            string token = string.Empty;
            var values = new[]
            {
                new KeyValuePair<string, string>("client_id", clientId),
                new KeyValuePair<string, string>("username", username),
                new KeyValuePair<string, string>("password", password)
            };

            var content = new FormUrlEncodedContent(values);
            var response = await client.PostAsync(riskAssessmentTokenUrl, content);
            var stream = await response.Content.ReadAsStreamAsync();

            using (var reader = new StreamReader(stream))
            {
                var text = await reader.ReadToEndAsync();
                var js = new JavaScriptSerializer();
                var keyVal = js.Deserialize<Dictionary<string, string>>(text);
                if (keyVal != null && keyVal.ContainsKey("status") && keyVal["status"].Equals("success", StringComparison.InvariantCultureIgnoreCase) && keyVal.ContainsKey("id_token"))
                {
                    token = keyVal["id_token"];
                }
            }
            if (String.IsNullOrEmpty(token))
            {
                Log.CriticalError("Risk Assessment Token could not be retrieved.");
                throw new Exception("Risk Assessment Token could not be retrieved.");
            }

            return token;
        }

        /// <summary>
        /// Handles the reply like GetToken, but posts the flight JSON with response_format "embed"
        /// and no gufi, and requires embed_key in the reply.
        /// </summary>
        private async Task<string> GetEmbedkey(string dep, string dest, IEnumerable<WayPoint> route, DateTime std, DateTime sta, string tail, string flightNumber, IEnumerable<string> alternates, string token)
        {
            string embedKey = string.Empty;
            HttpClient client = new HttpClient();
            StringContent content = new StringContent(ConvertToJson(dep, dest, route, std, sta, tail, flightNumber, alternates, token, null, "embed"));
            var response = await client.PostAsync(riskAssessmentApiUrl, content);
            var stream = await response.Content.ReadAsStreamAsync();

            using (var reader = new StreamReader(stream))
            {
                var text = await reader.ReadToEndAsync();
                var js = new JavaScriptSerializer();
                var keyVal = js.Deserialize<Dictionary<string, string>>(text);
                if (keyVal != null && keyVal.ContainsKey("status") && keyVal["status"].Equals("success", StringComparison.InvariantCultureIgnoreCase) && keyVal.ContainsKey("embed_key"))
                {
                    embedKey = keyVal["embed_key"];
                }
            }

            if (String.IsNullOrEmpty(embedKey))
            {
                Log.CriticalError("Risk Assessment Embed Key could not be retrieved.");
                throw new Exception("Risk Assessment Embed Key could not be retrieved.");
            }

            return embedKey;
        }

        /// <summary>
        /// Builds the JSON by hand and writes each value verbatim with no escaping, so string
        /// values must not contain quotes or backslashes. route and alternates must be non-null,
        /// since Select on null throws.
        /// </summary>
        private string ConvertToJson(string dep, string dest, IEnumerable<WayPoint> route, DateTime std, DateTime sta, string tail, string flightNumber, IEnumerable<string> alternates, string token, string embed_key, string responseFormat)
        {
            var sb = new StringBuilder();
            sb.Append("{");
            sb.Append($"\"api_key\":\"{riskAssessmentApiKey}\",");
            sb.Append($"\"id_token\":\"{token}\",");

            if (!String.IsNullOrEmpty(embed_key))
            {
                sb.Append($"\"gufi\":\"{embed_key}\",");
            }
            // Coordinates are written unquoted, so WayPoint strings must be numeric text. Latitude
            // "51.5", Longitude "-0.1" and Altitude "350" give {"lat":51.5,"lng":-0.1,"alt":350}.
            // An empty route gives [].
            sb.Append($"\"route\":[{string.Join(",", route.Select(x => $"{{\"lat\":{x.Latitude},\"lng\":{x.Longitude},\"alt\":{x.Altitude}}}"))}],");
            sb.Append($"\"orig\":\"{dep}\",");
            sb.Append($"\"dest\":\"{dest}\",");
            sb.Append($"\"diverts\":[{string.Join(",", alternates.Select(x => $"\"{x}\""))}],");
            // The quoted separators make '-' and ':' literal, so the current culture's time
            // separator is not used; the value has the shape yyyy-MM-dd HH:mm with no time zone.
            sb.Append($"\"std\":\"{std:yyyy'-'MM'-'dd HH':'mm}\",");
            sb.Append($"\"sta\":\"{sta:yyyy'-'MM'-'dd HH':'mm}\",");
            sb.Append($"\"tail\":\"{tail}\",");
            sb.Append($"\"flightnumber\":\"{flightNumber}\",");
            sb.Append($"\"report_reference\":\"{"SELNOTIX"}\",");
            sb.Append($"\"report_type\":\"{"FlightRisk"}\",");
            sb.Append($"\"reportlevel\":\"{"full"}\",");
            sb.Append($"\"response_format\":\"{responseFormat}\"");
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Logs any failure and rethrows the original exception unchanged. The raw reply, even an
        /// error body, is returned as text for ConvertData to search.
        /// </summary>
        private async Task<string> GetRiskAssessmentData(string userName, string password, string token, string embed_key, string dep, string dest, IEnumerable<WayPoint> route, DateTime std, DateTime sta, string tail, string flightNumber, IEnumerable<string> alternates)
        {
            string json = string.Empty;
            try
            {
                HttpClient client = new HttpClient();
                if (String.IsNullOrEmpty(token))
                {
                    token = await GetToken(riskAssessmentClientId, userName, password);
                }

                StringContent assessmentContent = new StringContent(ConvertToJson(dep, dest, route, std, sta, tail, flightNumber, alternates, token, embed_key, "link"));
                var response = await client.PostAsync(riskAssessmentApiUrl, assessmentContent);
                var stream = await response.Content.ReadAsStreamAsync();
                using (var reader = new StreamReader(stream))
                {
                    json = await reader.ReadToEndAsync();
                }
                // Writes the full reply text to the debug log.
                Log.DebugFormat("Risk Assessment response: {0}", json);
            }
            catch (Exception ex)
            {
                Log.CriticalError(@"Get Risk Assessment Data failed.", ex);
                throw;
            }

            return json;
        }
        #endregion

        #region waypoint structure
        /// <summary>
        /// Holds coordinate text as strings, which ConvertToJson copies unchanged into the route
        /// array.
        /// </summary>
        public class WayPoint
        {
            public string Longitude { get; set; }
            public string Latitude { get; set; }
            public string Altitude { get; set; }
        }
        #endregion
    }
}
