using System;
using System.Linq;
using GalaSoft.MvvmLight;
using SelnoTix.Foundation.BeldeZa;

namespace SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis
{
    /// <summary>
    /// The provider's web runway analysis dialog: its page (on the configured web service host) is
    /// opened for the flight, its aircraft, airports and masses.
    /// </summary>
    public class RunwayAnalysisWebViewModel : ViewModelBase
    {
        public const string RunwayAnalysisWebPath = "RunwayAnalysisWeb.aspx";

        private Uri m_RunwayAnalysisUri;

        public Uri RunwayAnalysisUri
        {
            get { return m_RunwayAnalysisUri; }
            set { Set(() => RunwayAnalysisUri, ref m_RunwayAnalysisUri, value); }
        }

        /// <summary>The page for these parameters, each as a query argument of its name.</summary>
        public void OpenRunwayAnalysis(OpenRunWayAnalysisParameters parameters)
        {
            string query = string.Join("&", typeof(OpenRunWayAnalysisParameters).GetProperties()
                .Select(p => p.Name + "=" + Uri.EscapeDataString((string)p.GetValue(parameters) ?? string.Empty)));
            RunwayAnalysisUri = new Uri(WebServiceFactoryFacade.ServiceUrl(RunwayAnalysisWebPath) + "?" + query);
        }

        /// <summary>What the web analysis is opened with; masses in the aircraft type's weight unit.</summary>
        public class OpenRunWayAnalysisParameters
        {
            public string Gufi { get; set; }
            public string Account { get; set; }
            public string Username { get; set; }
            public string AirCraftId { get; set; }
            public string AirCraftRegNumber { get; set; }
            public string Std { get; set; }
            public string Dep { get; set; }
            public string Dest { get; set; }
            public string Alt1 { get; set; }
            public string Alt2 { get; set; }
            public string AltTakeOff { get; set; }
            public string WeightUnit { get; set; }
            public string MaximumLandingWeight { get; set; }
            public string MaximumTakeoffWeight { get; set; }
            public string EstimatedLandingWeight { get; set; }
            public string EstimatedLandingWeightAlt1 { get; set; }
            public string EstimatedLandingWeightAlt2 { get; set; }
            public string ZeroFuelMass { get; set; }
            public string ActualTakeoffWeight { get; set; }
        }
    }
}
