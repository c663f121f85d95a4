/*
 * Declares the rest of the partial runway analysis manager: its user, a provider licensing flag,
 * and fetching a report as raw bytes by user, GUID and report type. It also has two registration
 * checks; the Try form reports the answer through an out parameter.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public partial interface IMRWAnalysisManager
    {
        IUser User { get; }
        bool IsAccountLicensedByProvider { get; }
        byte[] FetchReport(IUser user, Guid gufi, RunwayAnalysisReportType reportType);
        bool IsRegistered(IEAircraft aircraft);
        bool TryGetIsRegistered(IEAircraft aircraft, out bool isRegistered);
    }
}
