/*
 * Reports whether a user has an active integration and fetches a flight report as bytes by gufi
 * and report type.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwayAnalysisDataService {
        bool HasActiveIntegration(IUser user);
        byte[] GetFlightReport(IUser user, Guid gufi, RunwayAnalysisReportType reportType);
    }
}
