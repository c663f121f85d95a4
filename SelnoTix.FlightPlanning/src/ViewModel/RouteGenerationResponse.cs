/*
 * Reports the outcome of route generation, defaulting to failure with null error code and text
 * until set.
 */
using System;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public class RouteGenerationResponse
    {
        public Boolean Success { get; set; } = false;

        public String ErrorCode { get; set; } = null;
        public String ErrorText { get; set; } = null;
    }
}
