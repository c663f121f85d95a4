/*
 * Carries the batch-dispatch planning settings as plain read/write properties, so a JSON reader
 * can fill them, and repeats each one as a read-only expression property under a suffixed name for
 * the callers. Most of these twins return the stored value unchanged. Two of them convert: the
 * filing lead time becomes a TimeSpan, and the route-upload choice is recast into
 * TypeOfRouteUploadSettings.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Business.Configuration
{
    /// <summary>Which of a flight's routes may be uploaded by the batch dispatch.</summary>
    public enum RouteUploadTypeSettings
    {
        /// <summary>
        /// The only member, with value 0, which is also what AllowRouteUploadType holds when
        /// nothing sets it.
        /// </summary>
        AllRouteAllowUpload
    }
}

namespace SelnoTix.Business.Configuration.Model
{
    /// <summary>
    /// How the batch dispatch of scheduled flights plans and uploads them
    /// (ScheduledFlightPlanningSettings.json), read under the *Bool/*Int/*Type names the callers use.
    /// </summary>
    public class ScheduledFlightPlanningSettings
    {
        public bool AllowPaxOffload { get; set; }
        public bool AllowCargoOffload { get; set; }
        public bool AllowUnderfuel { get; set; }
        public bool AllowDCTRoutes { get; set; }
        public bool AcceptNoWind { get; set; }
        public bool NextLegUnknownNoTankering { get; set; }
        public bool EnableOptimumFLAlternates { get; set; }
        /// <summary>Hours before STD the ATC flight plan is filed.</summary>
        public double ATCFilingHoursPriorSTD { get; set; }
        public int PaxDifference { get; set; }
        public int CargoDifference { get; set; }
        public int ZeroFuelMassDifference { get; set; }
        public TypeOfUploadFilterSettings AutoUploadFilterType { get; set; }
        public RouteUploadTypeSettings AllowRouteUploadType { get; set; }
        public TypeOfUseRouteFromSettings UseRouteFrom { get; set; }
        public TypeOfUseRouteFromSettings UseAlternateRouteFrom { get; set; }

        public bool AllowPaxOffloadBool => AllowPaxOffload;
        public bool AllowCargoOffloadBool => AllowCargoOffload;
        public bool AllowUnderfuelBool => AllowUnderfuel;
        public bool AllowDCTRoutesBool => AllowDCTRoutes;
        public bool AcceptNoWindBool => AcceptNoWind;
        public bool NextLegUnknownNoTankeringBool => NextLegUnknownNoTankering;
        public bool EnableOptimumFLAlternatesBool => EnableOptimumFLAlternates;
        /// <summary>
        /// Fractional hours are kept, so 2.5 gives 2 h 30 min; a negative value gives a negative
        /// span, and NaN or a value beyond the TimeSpan range makes TimeSpan.FromHours throw.
        /// </summary>
        public TimeSpan ATCFilingHoursPriorSTDTimeSpan => TimeSpan.FromHours(ATCFilingHoursPriorSTD);
        public int PaxDifferenceInt => PaxDifference;
        public int CargoDifferenceInt => CargoDifference;
        public int ZeroFuelMassDifferenceInt => ZeroFuelMassDifference;
        /// <summary>
        /// Converts by number, not by name: AllRouteAllowUpload (0) becomes whichever
        /// TypeOfRouteUploadSettings member has value 0, so the two enums must keep matching
        /// numbers.
        /// </summary>
        public TypeOfRouteUploadSettings AllowRouteUploadTypeType => (TypeOfRouteUploadSettings)(int)AllowRouteUploadType;
        public TypeOfUseRouteFromSettings UseRouteFromTypeType => UseRouteFrom;
        public TypeOfUseRouteFromSettings UseAlternateRouteFromTypeType => UseAlternateRouteFrom;
    }
}
