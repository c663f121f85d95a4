/*
 * Fetches a RecalculationJob for a named PPS, then reports its progress, completion or failure
 * with a status message keyed by job Guid.
 */
using System;
using SelnoTix.Foundation.BeldeZa.RecalculationJobServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRecalculationJobService : IDisposable {
        RecalculationJob GetRecalculationJob(string ppsName);
        void FailRecalculationJob(Guid recalculationJobId, string statusMessage);
        void CompleteRecalculationJob(Guid recalculationJobId, string statusMessage);
        void UpdateRecalculationJobProgress(Guid recalculationJobId, string statusMessage);
    }
}
