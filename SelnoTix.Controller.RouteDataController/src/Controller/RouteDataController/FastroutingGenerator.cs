using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PPSData;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>
    /// The fast-routing route of the leg: FastRouting.exe started on the flight's INI (PPSData's
    /// FastroutingIniFactory), and when it ends, the route the user accepted there (SelnoTix.Legacy's result
    /// file in the output folder) as a Fastrouting route.
    /// </summary>
    public class FastroutingGenerator : RouteFactory
    {
        public static ERouteSource RouteSource => ERouteSource.FastroutingRouteSource;

        public FastroutingGenerator(ICRouteDataController parent) : base(parent, RouteTypeFlags.Fastrouting)
        {
            FactoryDescription = "Fastrouting";
        }

        protected override void RouteBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var args = (GenerateRouteArgs)e.Argument;
                var outputDir = new ASDirectory(PPSFileSystem.GetHomepath());
                MFileLocationsManager.Instance().DeleteFastroutingResultFile();
                string iniFile = FastroutingIniFactory.Instance().GetFastRoutingArgs(FastroutingIniFactory.StartUpMode.Normal, args.User, Guid.NewGuid(), args.DepartureAirport,
                    args.DestinationAirport, args.Flightlevel, args.DepartureTime, args.Aircraft, outputDir, false, "", null, null);
                using (Process fastRouting = Programs.StartProgram(MFileLocationsManager.Instance().FastRoutingExeFilePath(), outputDir.Path, iniFile, false))
                {
                    fastRouting.WaitForExit();
                }
                e.Result = new ConcurrentBag<EFlightRoute>(ReadResultFile(outputDir.Path));
            }
            catch (Exception exception)
            {
                e.Result = exception;
            }
        }

        /// <summary>
        /// The route in FastRouting's result file in the folder (lines KEY;value: FLIGHTLEVEL and
        /// ATCROUTE), over the leg's airports; none when the user accepted no route.
        /// </summary>
        public IEnumerable<EFlightRoute> ReadResultFile(string outputDir)
        {
            string file = Path.Combine(outputDir, MFileLocationsManager.Instance().FastroutingResultFileName());
            if (!File.Exists(file))
            {
                yield break;
            }
            var values = File.ReadAllLines(file).Select(l => l.Split(new[] { ';' }, 2)).Where(f => f.Length == 2).ToDictionary(f => f[0], f => f[1]);
            var controller = (FlightRouteControllerFactoryLocator.ControllerFactory ?? new FlightRouteControllerFactory())
                .CreateFlightRouteController(Parent.FlightSpecification.User, Parent.DepartureTime, Parent.DepartureAirport, Parent.DestinationAirport);
            var route = controller.CreateFlightRoute(Parent.GetFlightRules(), values["ATCROUTE"]);
            route.FlightLevel = int.Parse(values["FLIGHTLEVEL"]);
            route.RouteSource = RouteSource;
            yield return route;
        }
    }
}
