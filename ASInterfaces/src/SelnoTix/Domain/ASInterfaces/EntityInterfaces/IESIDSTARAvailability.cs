/*
 * States whether a procedure at a given point and runway is available, with an optional time
 * window, remarks and aircraft type.
 */
using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IESIDSTARAvailability
    {
        string ProcedureIdent { get; }
        string PointId { get; }
        string Runway { get; }
        DateTime? FromTime { get; }
        DateTime? ToTime { get; }
        bool IsAvailable { get; }
        string Remarks { get; }
        string TypeOfAircraft { get; }
    }
}
