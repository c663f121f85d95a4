using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.MainLogDataHelper;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.RSChartsServiceReference;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;
using SelnoTix.Legacy;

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
            ViewDefaultRSChartPackageCommand = ChartCommand(DefaultRsChartsViewModel.DefaultChartSet);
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

        /// <summary>The charts of the calculated route, asked from the RS chart service, each saved as PDF and opened.</summary>
        private void ViewCharts(eChartType[] charts)
        {
            var spec = m_FlightDataController.FlightSpec;
            foreach (var item in GetCharts(m_FlightDataController, charts) ?? new List<OutputItem>())
            {
                var file = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1}.pdf", spec.CreateDefaultFilename(), item.ChartType));
                File.WriteAllBytes(file, item.PDF);
                Process.Start(file);
            }
        }

        /// <summary>
        /// The charts of the flight's calculated route from the RS chart service: the route goes as
        /// the recalc route XML of the calculation's recalc and route files, as the crew briefing
        /// upload sends it. Null while the flight has no calculated route.
        /// </summary>
        internal static List<OutputItem> GetCharts(CFlightDataController flightDataController, eChartType[] charts)
        {
            var content = flightDataController?.FlightLog?.MainLogContent;
            if (string.IsNullOrEmpty(content?.RecalcFileContent) || string.IsNullOrEmpty(content.RouteFileContent))
            {
                return null;
            }
            var route = new RecalcRoute();
            route.LoadRecalcData(content.RecalcFileContent);
            route.LoadRouteData(content.RouteFileContent);
            var factory = new RSChartsServiceFactory(WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(RSChartsPath)));
            using (var service = factory.GetRSChartsService())
            {
                return service.GetSelectedChartItemList(flightDataController.FlightSpec.User, charts, Serialization.SerializeObjectToXML(route, typeof(RecalcRoute)));
            }
        }
    }
}
