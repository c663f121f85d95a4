/*
 * Collects route items and accumulated error text. Null routes and empty messages are ignored.
 */
using System.Collections.Generic;

namespace FastRouting
{
    class RouteAssistanceResult
    {
        public List<frmCFMURouteAssistance.NMRouteViewItem> Routes { get; set; } = new List<frmCFMURouteAssistance.NMRouteViewItem>();
        public string ErrorMessage { get; set; }
        public void AddRoute(frmCFMURouteAssistance.NMRouteViewItem nmRouteViewItem)
        {
            if (nmRouteViewItem == null) return;
            Routes.Add(nmRouteViewItem);
        }
        public void AddError(string errorMessage)
        {
            if (string.IsNullOrEmpty(errorMessage)) return;
            if (string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessage = errorMessage;
            }
            else
            {
                // Messages are joined with CRLF: AddError with a, then with b, gives a, CRLF, b.
                ErrorMessage =ErrorMessage + "\r\n" + errorMessage;
            }
        }
    }
}
