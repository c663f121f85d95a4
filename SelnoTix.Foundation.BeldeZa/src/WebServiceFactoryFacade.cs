/*
 * Every back-end client is built the same way. CreateSpecificationFor looks up a URL registered
 * for the path constant and otherwise joins the path to the configured base. CreateSpecification
 * then wraps that URL with timeout and proxy values, and each Get method hands the result to a new
 * factory. Nothing is cached, so every call yields a fresh client built from the settings and
 * registrations as they are at that moment. The registration table is the only shared state, and
 * it may change between calls.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;
using SelnoTix.Legacy;
using Spec = SelnoTix.Foundation.BeldeZa.WebServiceSpecification.WebServiceSpecification;
using ProxySpec = SelnoTix.Foundation.BeldeZa.WebServiceSpecification.WebServiceProxySpecification;
using System.Collections.Concurrent;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>
    /// The clients of the back-end services. Every endpoint is the configured HTTP path
    /// (PPS2CBSettings.HTTPPath) plus the service file, unless a program registered another URL;
    /// timeout and proxy come from the same settings, read anew for every client.
    /// </summary>
    public static class WebServiceFactoryFacade
    {
        /// <summary>
        /// The path constants are public. They serve as keys of the registration table and as
        /// arguments for ServiceUrl, and a registration applies only to lookups made with exactly
        /// the same constant.
        /// </summary>
        public const string ControlPanelPath = "ControlPanel.asmx";
        public const string BraraFenUserPath = "WebServiceCBUser.asmx";
        public const string CustomerCodePath = "CustomerCode.asmx";
        public const string EROPSAltsSpecifierPath = "WebServiceEROPSAltsSpecifier.asmx";
        public const string ErrorFeedbackPath = "ErrorFeedback.asmx";
        public const string FlightPlanValidationPath = "NMService.asmx";
        public const string LegacyScheduledFlightPath = "UploadScheduleFlight.asmx";
        public const string PPSToBraraFenPath = "PPS2CB.asmx";
        public const string ScheduledFlightPath = "ScheduledFlightService.svc";
        public const string TELREREXPath = "TELREREXService.asmx";
        public const string NotamDataPath = "NotamDataService.svc";
        public const string RunwaySelectionPath = "RunwaySelectionService.svc";

        public static string ServiceUrl(string path)
        {
            // TrimEnd strips every trailing slash before one is added. A base ending in "svc//"
            // joined with "PPS2CB.asmx" gives "svc/PPS2CB.asmx", and a base with no trailing slash
            // gets exactly one slash added.
            return PPS2CBSettings.HTTPPath.TrimEnd('/') + "/" + path;
        }

        public static Spec CreateSpecification(string url)
        {
            // IPTimeout is divided by 1000.0, a floating division, so 30000 becomes 30.0 and 1500
            // becomes 1.5 rather than 1.
            var spec = new Spec { Url = url, TimeOut = PPS2CBSettings.IPTimeout / 1000.0 };
            // The cast requires the specification's proxy object to be a
            // WebServiceProxySpecification, and any other type throws InvalidCastException here.
            // The settings below are written on that same object, which is how they reach the
            // returned spec.
            var proxy = (ProxySpec)spec.WebServiceProxySpecification;
            proxy.SetProxyMode(PPS2CBSettings.UseProxy);
            proxy.ProxyAddress = PPS2CBSettings.ProxyAddress;
            proxy.SetProxyPort(PPS2CBSettings.ProxyPort);
            proxy.SetUseProxyAuthentication(PPS2CBSettings.ProxyAuth);
            proxy.ProxyUser = PPS2CBSettings.ProxyUser;
            proxy.ProxyPassword = PPS2CBSettings.ProxyPassword;
            proxy.SetUseSystemProxy(PPS2CBSettings.UseSystemProxy);
            return spec;
        }

        /// <summary>
        /// Keyed by path constant. The concurrent dictionary lets registration and client creation
        /// run on different threads without a lock. A registered URL is used whole and is never
        /// joined to HTTPPath.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> s_RegisteredUrls = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// A registered URL replaces only the address. Timeout and proxy still come from the
        /// settings through CreateSpecification.
        /// </summary>
        private static Spec CreateSpecificationFor(string path) =>
            CreateSpecification(s_RegisteredUrls.TryGetValue(path, out string url) ? url : ServiceUrl(path));

        private static void Register(string path, string url)
        {
            // Null removes the override, so the next client for that path goes back to ServiceUrl;
            // removing a path that was never registered does nothing. Otherwise the indexer adds
            // or replaces the entry, so the latest registration wins.
            if (url == null) s_RegisteredUrls.TryRemove(path, out _);
            else s_RegisteredUrls[path] = url;
        }

        /// <summary>The control panel is reached on the given URL, or on the configured one when null.</summary>
        public static void RegisterControlPanelService(string url) => Register(ControlPanelPath, url);

        /// <summary>The crew-briefing user service is reached on the configured URL.</summary>
        public static void RegisterBraraFenUserService() => Register(BraraFenUserPath, null);

        /// <summary>
        /// Each getter builds a new factory around a new specification on every call. The uploader
        /// wraps each returned client in using and disposes it after its request.
        /// </summary>
        public static IControlPanelService GetControlPanelService() =>
            new ControlPanelServiceFactory(CreateSpecificationFor(ControlPanelPath)).GetControlPanelService();

        public static IBraraFenUserService GetBraraFenUserService() =>
            new BraraFenUserServiceFactory(CreateSpecificationFor(BraraFenUserPath)).GetBraraFenUserService();

        public static ICustomerCodeService GetCustomerCodeService() =>
            new CustomerCodeServiceFactory(CreateSpecificationFor(CustomerCodePath)).GetCustomerCodeService();

        public static IEROPSAltsSpecifierService GetEROPSAltsSpecifierService() =>
            new EROPSAltsSpecifierServiceFactory(CreateSpecificationFor(EROPSAltsSpecifierPath)).GetEROPSAltsSpecifierService();

        public static IWXDataService GetWXDataService() =>
            new WXDataServiceFactory(CreateSpecificationFor(EROPSAltsSpecifierPath)).GetWXDataService();

        public static IErrorFeedbackService GetErrorFeedbackService() =>
            new ErrorFeedbackServiceFactory(CreateSpecificationFor(ErrorFeedbackPath)).GetErrorFeedbackService();

        public static IFlightPlanValidationService GetFlightPlanValidationService() =>
            new FlightPlanValidationServiceFactory(CreateSpecificationFor(FlightPlanValidationPath)).GetFlightPlanValidationService();

        public static ILegacyScheduledFlightService GetLegacyScheduledFlightService() =>
            new LegacyScheduledFlightServiceFactory(CreateSpecificationFor(LegacyScheduledFlightPath)).GetLegacyScheduledFlightService();

        public static IPPSToBraraFenService GetPPSToBraraFenService() =>
            new PPSToBraraFenServiceFactory(CreateSpecificationFor(PPSToBraraFenPath)).GetPPSToBraraFenService();

        public static IScheduledFlightService GetScheduledFlightService() =>
            new ScheduledFlightServiceFactory(CreateSpecificationFor(ScheduledFlightPath)).GetScheduledFlightService();

        public static IAMEXSYService GetTELREREXService() =>
            new TELREREXServiceFactory(CreateSpecificationFor(TELREREXPath)).GetTELREREXService();

        public static INotamDataService GetNotamDataService() =>
            new NotamDataServiceFactory(CreateSpecificationFor(NotamDataPath)).GetNotamDataService();

        public static IRunwaySelectionService GetRunwaySelectionService() =>
            new RunwaySelectionServiceFactory(CreateSpecificationFor(RunwaySelectionPath)).GetRunwaySelectionService();
    }
}
