/*
 * Holds an aircraft's ATC flight plan entries, almost all of them as free-text strings.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// The ATC flight plan data of an aircraft (fields 10, 18 and 19).
    /// </summary>
    public interface IEAircraftATCInfo
    {
        string Ident { get; }
        string Rules { get; }
        /// <summary>
        /// Only the default type of flight is typed; the other entries are strings, so this
        /// contract enforces no format on them.
        /// </summary>
        IEATCTypeOfFlight DefaultTypeOfFlight { get; }
        string Equipment { get; }
        string SSR { get; }
        string WakeTurbulenceCategory { get; }
        string ColorAndMarkings { get; }
        string EmergencyRadio { get; }
        string Survival { get; }
        string Jackets { get; }
        string NumberOfDinggues { get; }
        string Capacity { get; }
        string Cover { get; }
        string DinghyColor { get; }
        /// <summary>
        /// It is exposed as a List, so callers can add or remove entries on the returned list.
        /// </summary>
        List<IEATCOtherInfo> OtherInfo { get; }
        string TypeOfAircraft { get; }
        string Remarks { get; }
    }
}
