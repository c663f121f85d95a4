/*
 * Produces a risk assessment link or URI for one flight from credentials, airports, route
 * waypoints, scheduled times, tail, flight number and alternates. WayPoint reaches this file
 * through the static import of RiskAssessmentService.
 */
using System;
using System.Collections.Generic;
using static SelnoTix.Foundation.BeldeZa.Services.RiskAssessmentService;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IRiskAssessmentService
    {
        string GetRiskAssessmentLink(string userName, string password, string token, string embed_key, string dep, string dest,
            IEnumerable<WayPoint> route,
            DateTime std, DateTime sta, string tail, string flightNumber, IEnumerable<string> alternates);

        /// <summary>
        /// The result carries Uri, Embed_key and Token, and the last two match the embed_key and
        /// token inputs of GetRiskAssessmentLink.
        /// </summary>
        IRiskAssessmentUriResult GetRiskAssessmentUri(string userName, string password, string dep, string dest, IEnumerable<WayPoint> route,
            DateTime std, DateTime sta, string tail, string flightNumber, IEnumerable<string> alternates);
    }
}
