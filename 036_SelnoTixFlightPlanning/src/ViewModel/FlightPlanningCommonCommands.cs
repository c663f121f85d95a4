using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.MainLogDataHelper;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.RSChartsServiceReference;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The commands the flight view and the dispatch view share: recalculate the flight, the route
    /// analysis (route cost) and the charts of the calculated route from the RS chart service.
    /// </summary>
    public class FlightPlanningCommonCommands
    {
        public const string RSChartsPath = "RSCharts.asmx";

        private CFlightDataController m_FlightDataController;

        public FlightPlanningCommonCommands(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController;
            RecalculateFlightCommand = new RelayCommand(() => m_FlightDataController.PerformCalculation(), () => m_FlightDataController != null);
            OpenRouteAnalysisCommand = new RelayCommand(OpenRouteAnalysis, () => m_FlightDataController?.FlightSpec?.FlightRoute != null);
            ViewDefaultRSChartPackageCommand = ChartCommand(eChartType.WindChart_DefaultFL, eChartType.CrossSection, eChartType.SwxChart);
            ViewDefaultWindTemperatureChartCommand = ChartCommand(eChartType.WindChart_DefaultFL);
            ViewSignificantWXChartCommand = ChartCommand(eChartType.SwxChart);
            ViewCrossSectionChartCommand = ChartCommand(eChartType.CrossSection);
        }

        public RelayCommand RecalculateFlightCommand { get; private set; }
        public RelayCommand OpenRouteAnalysisCommand { get; private set; }
        public RelayCommand ViewDefaultRSChartPackageCommand { get; private set; }
        public RelayCommand ViewDefaultWindTemperatureChartCommand { get; private set; }
        public RelayCommand ViewSignificantWXChartCommand { get; private set; }
        public RelayCommand ViewCrossSectionChartCommand { get; private set; }

        /// <summary>The commands no longer reach the controller once the view closes.</summary>
        public void Clean()
        {
            m_FlightDataController = null;
        }

        private RelayCommand ChartCommand(params eChartType[] charts)
        {
            return new RelayCommand(() => ViewCharts(charts), () => m_FlightDataController?.FlightLog != null);
        }

        /// <summary>Route, distance, time, fuel and cost of the calculated route, written to a text file and opened.</summary>
        private void OpenRouteAnalysis()
        {
            var spec = m_FlightDataController.FlightSpec;
            var file = Path.Combine(Path.GetTempPath(), spec.CreateDefaultFilename() + "_RouteAnalysis.txt");
            File.WriteAllText(file, MainLogDataSectionBuilder.GenerateRouteAnalysisSection(m_FlightDataController.FlightLog, spec)[1]);
            Process.Start(file);
        }

        /// <summary>The charts of the calculated route, asked from the RS chart service, each saved and opened.</summary>
        private void ViewCharts(eChartType[] charts)
        {
            var spec = m_FlightDataController.FlightSpec;
            var routeXml = new XElement("Route",
                new XAttribute("ADEP", spec.DepartureAirport?.Identifier ?? string.Empty),
                new XAttribute("ADES", spec.DestinationAirport?.Identifier ?? string.Empty),
                new XAttribute("FL", spec.Flightlevel),
                m_FlightDataController.FlightLog.CalculatedATCRoute ?? spec.FlightRoute?.ATCRoute).ToString();
            var factory = new RSChartsServiceFactory(WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(RSChartsPath)));
            using (var service = factory.GetRSChartsService())
            {
                var items = service.GetSelectedChartItemList(spec.User, charts, routeXml);
                for (int i = 0; i < items.Count; i++)
                {
                    var file = Path.Combine(Path.GetTempPath(), string.Format("{0}_Chart{1}.xml", spec.CreateDefaultFilename(), i + 1));
                    using (var stream = File.Create(file))
                    {
                        new XmlSerializer(typeof(OutputItem)).Serialize(stream, items[i]);
                    }
                    Process.Start(file);
                }
            }
        }
    }
}
