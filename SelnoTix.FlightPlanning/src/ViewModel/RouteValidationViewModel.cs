/*
 * Sends an ATC flight plan text to the flight plan validation service and keeps the reply for
 * display. The command is enabled only while the text is non-empty. The text setter re-evaluates
 * that condition each time it changes. Running the command reads the account name from the route
 * data controller's user and calls the service synchronously. It then wraps the IFPS and input
 * error lists into a new result. A failed call is only logged, so the previous result stays on
 * screen.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Validates the ATC flight plan of a route with the network manager (IFPS) through the
    /// flight plan validation service, and holds the answer for the validation window.
    /// </summary>
    public class RouteValidationViewModel : ASViewModelBase
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RouteValidationViewModel));

        private readonly CRouteDataController m_RouteDataController;
        private string m_AtcFlightplan;
        private NMValidationResult m_NMValidationResult;

        public RouteValidationViewModel(CRouteDataController routeDataController)
        {
            m_RouteDataController = routeDataController;
            // The enable condition is re-checked only when RaiseCanExecuteChanged is called, which
            // is why the flight plan setter calls it.
            ValidateRouteCommand = new RelayCommand(ValidateRoute, () => !string.IsNullOrEmpty(AtcFlightplan));
        }

        /// <summary>The ATC flight plan (FPL message text) to validate.</summary>
        public string AtcFlightplan
        {
            get { return m_AtcFlightplan; }
            set
            {
                m_AtcFlightplan = value;
                RaisePropertyChanged(() => AtcFlightplan);
                // Without this call, a button bound to the command could stay disabled after text
                // is typed, or stay enabled after the text is cleared.
                ValidateRouteCommand.RaiseCanExecuteChanged();
            }
        }

        public NMValidationResult NMValidationResult
        {
            get { return m_NMValidationResult; }
            set
            {
                m_NMValidationResult = value;
                RaisePropertyChanged(() => NMValidationResult);
            }
        }

        public RelayCommand ValidateRouteCommand { get; }

        private void ValidateRoute()
        {
            // Execute can be called directly even when CanExecute is false, so the empty-text
            // check is repeated here.
            if (string.IsNullOrEmpty(AtcFlightplan))
            {
                return;
            }
            try
            {
                // A null user or current account throws here, and the catch below handles it like
                // a service failure.
                var account = m_RouteDataController.User.CurrentAccount.Name;
                var reply = WebServiceFactoryFacade.GetFlightPlanValidationService().ValidateViaFPLString(account, AtcFlightplan);
                // A null reply, or a reply without one of the arrays, gives null lists rather than
                // empty ones. A new object is assigned every time, so the view is always notified,
                // even when the errors are the same.
                NMValidationResult = new NMValidationResult
                {
                    ValidationErrors = reply?.IfpsErrors?.ToList(),
                    InputErrors = reply?.InputValidationErrors?.ToList()
                };
            }
            catch (Exception ex)
            {
                // The exception is only logged: the old result stays, and the caller sees no
                // error.
                s_Log.Warning("NM validation of the ATC flight plan failed", ex);
            }
        }
    }
}
