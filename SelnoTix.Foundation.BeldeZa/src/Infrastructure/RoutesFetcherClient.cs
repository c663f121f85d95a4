using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelnoTix.RoutesFetcher.Client
{
    /// <summary>One route line of the /api/routes answer; its fields are kept as they came.</summary>
    public class Route
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Properties { get; set; } = new Dictionary<string, JToken>();
    }

    /// <summary>The JSON body of a /api/routes request.</summary>
    public class RoutesRequest
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Properties { get; set; } = new Dictionary<string, JToken>();
    }
}

namespace SelnoTix.RoutesFetcher.Client.Exceptions
{
    /// <summary>The route service answered with an error status; the message holds its answer.</summary>
    public class RoutesFetcherException : Exception
    {
        public RoutesFetcherException(string message) : base(message)
        {
        }
    }
}
