using System.Collections.Generic;
using System.Linq;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// What the network manager (IFPS) validation said about a flight plan: its errors and the
    /// errors in the input it was given. Valid when there are none.
    /// </summary>
    public class NMValidationResult
    {
        public List<IFPSError> ValidationErrors { get; set; }

        public List<InputValidationError> InputErrors { get; set; }

        public bool IsValid => (ValidationErrors == null || !ValidationErrors.Any()) && (InputErrors == null || !InputErrors.Any());

        /// <summary>One line per error: "CODE: description".</summary>
        public override string ToString()
        {
            var lines = (ValidationErrors ?? new List<IFPSError>()).Select(e => $"{e.Code}: {e.Description}")
                .Concat((InputErrors ?? new List<InputValidationError>()).Select(e => $"{e.Code}: {e.Description}"));
            return string.Join(System.Environment.NewLine, lines);
        }
    }
}
