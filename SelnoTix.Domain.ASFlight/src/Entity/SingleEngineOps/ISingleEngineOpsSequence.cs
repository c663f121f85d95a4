/*
 * Describes one stretch of single-engine operations by entry and exit position and time plus a
 * sequence type; EntryPosition and TotalTime cannot be set.
 */
namespace SelnoTix.Domain.ASFlight.Entity.SingleEngineOps
{
    using System;
    using SelnoTix.Utility.ASGeometry.Coordinates;

    public interface ISingleEngineOpsSequence
    {
        ISphericalCoordinate EntryPosition { get; }

        DateTime EntryTime { get; set; }

        ISphericalCoordinate ExitPosition { get; set; }

        DateTime ExitTime { get; set; }

        SingleEngineOpsSequenceType SequenceType { get; set; }

        TimeSpan TotalTime { get; }
    }
}
