using System.Collections.Generic;
using System.Linq;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Legacy.AutoFastroutingWrapper
{
    /// <summary>
    /// FastRouting's automatic route generator: WebAutoRouteGenerator, given the wrapper's input
    /// (its start data plus via/not-via points, unusable procedures and PACOTS tracks by id), the
    /// route drawn so far and where to search from and to.
    /// </summary>
    public class AutoFastroutingGenerator : global::WebAutoRouteGenerator.WebAutoRouteGenerator
    {
        public IAutoFastroutingWrapperUser User { get; }
        public IAutoFastroutingWrapperInput AutoFastroutingInput { get; }

        public AutoFastroutingGenerator(IAutoFastroutingWrapperUser user, IAutoFastroutingWrapperInput input) : base(input.StartData)
        {
            User = user;
            AutoFastroutingInput = input;
            clsAutorouteStartData data = input.StartData;
            data.ViaList.AddRange(GetPoints(input.ViaList));
            data.NotViaList.AddRange(GetPoints(input.NotViaList));
            data.NoUseSidList.AddRange(GetProcedureIdentifiers(input.NoUseSids));
            data.NoUseStarList.AddRange(GetProcedureIdentifiers(input.NoUseStars));
            data.MetDirectoryPath = input.MetDirectoryPath;
            data.WXDirectoryPath = input.WXDirectoryPath;
            data.AccountIdentifier = string.IsNullOrEmpty(input.AccountIdentifier) && user != null ? user.AccountIdentifier : input.AccountIdentifier;
            data.PACOTSSRSList.AddRange((input.PacotsList ?? new List<IAutoFastroutingWrapperSRSData>()).Select(Converter.AutoFastroutingConverter.ConvertSRSData));
        }

        private IEnumerable<IPoint> GetPoints(List<IAutoFastroutingWrapperPoint> points)
        {
            return (points ?? new List<IAutoFastroutingWrapperPoint>()).Select(p => AutorouteNAVDataHelperInstance.GetPointFromId(p.PointId)).Where(p => p != null);
        }

        private static IEnumerable<AutorouteProcedureIdentifier> GetProcedureIdentifiers(List<IAutoFastroutingWrapperProcedureIdentifier> identifiers)
        {
            return (identifiers ?? new List<IAutoFastroutingWrapperProcedureIdentifier>()).Select(i => new AutorouteProcedureIdentifier { AirportIdentifier = i.AirportIdentifier, ProcedureIdentifier = i.ProcedureIdentifier, EnroutePointIdentifier = i.EnroutePointIdentifier });
        }

        /// <summary>
        /// The route drawn so far becomes the start route, up to the point the search starts from
        /// (which Autoroute adds itself); the departure airport and searches from it take none.
        /// </summary>
        public void AddStartRouteItems(List<AutorouteStartRouteItem> items)
        {
            AutorouteStartItem from = AutorouteStartData.FromItem;
            if (from == null || from.Point == null || items == null) return;
            foreach (AutorouteStartRouteItem item in items)
            {
                if (item.PointId == from.Point.PointId && item.Identifier == from.Identifier) break;
                if (item.Identifier == AutorouteStartData.ADEP?.Id) continue;
                IPoint point = item.IsPointUserDefined
                    ? new EUserWaypoint(new EPoint(item.PointId, item.Latitude, item.Longitude, item.FirIdentifier, item.FirIdentifier, item.Identifier, "", "0", "", item.Identifier), "U", 6)
                    : AutorouteNAVDataHelperInstance.GetPointFromId(item.PointId);
                if (point != null)
                    AddStartRouteItem(point, item.Flightlevel, 0, item.AirwayId, item.ConnectionType, item.IsPointUserDefined);
            }
        }

        /// <summary>Searches routes from StartItem (the departure airport when null) to the destination.</summary>
        public void AutoRoute(AutorouteStartItem StartItem, int Flightlevel, global::AutorouteClasses.AutorouteLimitSetting LimitSetting, bool ReloadSegments)
        {
            AutoRouteToWaypoint(StartItem, null, Flightlevel, Flightlevel, LimitSetting, ReloadSegments);
        }

        /// <summary>Searches routes from StartItem to EndItem (the destination when null).</summary>
        public void AutoRouteToWaypoint(AutorouteStartItem StartItem, AutorouteEndItem EndItem, int Flightlevel, int ATCFlightlevel, global::AutorouteClasses.AutorouteLimitSetting LimitSetting, bool ReloadSegments)
        {
            AutorouteStartData.FromItem = StartItem;
            AutorouteStartData.ToItem = EndItem;
            AutorouteStartData.Flightlevel = Flightlevel;
            AutorouteStartData.ATCFlightlevel = ATCFlightlevel;
            AutorouteStartData.LimitSetting = (SelnoTix.Legacy.AutorouteClasses.AutorouteLimitSetting)LimitSetting;
            AutorouteStartData.ReloadSegments = ReloadSegments;
            WebAutoRoute(AutorouteStartData);
        }
    }

    /// <summary>One item of the route drawn so far, as FastRouting hands it to the generator.</summary>
    public class AutorouteStartRouteItem
    {
        public string Identifier { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int PointId { get; set; }
        public int Flightlevel { get; set; }
        public string AirwayId { get; set; }
        public string ConnectionType { get; set; }
        public bool IsPointUserDefined { get; set; }
        public string FirIdentifier { get; set; }
    }
}
