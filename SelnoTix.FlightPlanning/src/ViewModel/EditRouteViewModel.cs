using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Edits the ATC route and flight level of a copy of a route. The typed ATC route is applied
    /// to the copy only when confirmed; a change of its first or last point asks for the SID or
    /// STAR to be chosen again (they were chosen for the old ends).
    /// </summary>
    public class EditRouteViewModel : ASViewModelBase, IRequestFocus
    {
        private string m_UnconfirmedATCRouteString;
        private int m_Flightlevel;
        private string m_AtcFlightplan;

        public EditRouteViewModel(SpecificRouteTypeModel parent, FocusedField focusedField)
        {
            Parent = parent;
            FocusedField = focusedField;
        }

        public event EventHandler<FocusRequestedEventArgs> FocusRequested;

        public event EventHandler<ResetProcedureRequestedEventArgs> ResetProcedureRequested;

        public SpecificRouteTypeModel Parent { get; private set; }

        public FocusedField FocusedField { get; }

        /// <summary>The copy being edited.</summary>
        public EFlightRoute EditRoute { get; private set; }

        /// <summary>The route the copy was made of; null for a new route.</summary>
        public EFlightRoute OriginalRoute { get; private set; }

        public List<ISidStarWrapper> AvailableSids { get; set; }

        public List<ISidStarWrapper> AvailableStars { get; set; }

        public string AtcFlightplan
        {
            get { return m_AtcFlightplan; }
            set { m_AtcFlightplan = value; RaisePropertyChanged(() => AtcFlightplan); }
        }

        /// <summary>The ATC route as typed, not yet applied to the route.</summary>
        public string UnconfirmedATCRouteString
        {
            get { return m_UnconfirmedATCRouteString; }
            set { m_UnconfirmedATCRouteString = value; RaisePropertyChanged(() => UnconfirmedATCRouteString); }
        }

        public int Flightlevel
        {
            get { return m_Flightlevel; }
            set { m_Flightlevel = value; RaisePropertyChanged(() => Flightlevel); }
        }

        public void StartRouteEdit(EFlightRoute editRoute, EFlightRoute originalRoute)
        {
            EditRoute = editRoute;
            OriginalRoute = originalRoute;
            UnconfirmedATCRouteString = editRoute?.ATCRoute;
            Flightlevel = editRoute?.FlightLevel ?? 0;
            FocusRequested?.Invoke(this, new FocusRequestedEventArgs(FocusedField == FocusedField.FlightLevel ? nameof(Flightlevel) : nameof(UnconfirmedATCRouteString)));
        }

        public bool CanExecute_Save()
        {
            return EditRoute != null && !string.IsNullOrWhiteSpace(UnconfirmedATCRouteString) && Flightlevel > 0;
        }

        /// <summary>An existing company (not custom) route whose ATC route was changed: saving makes a new custom route of it.</summary>
        public bool IsNotCustomAndATCRouteChanged()
        {
            return OriginalRoute != null && !(OriginalRoute is ECustomFlightRoute) && Normalize(OriginalRoute.ATCRoute) != Normalize(UnconfirmedATCRouteString);
        }

        /// <summary>Applies the typed ATC route and the flight level to the route.</summary>
        public void SaveRoute()
        {
            ValidateRoute();
            if (EditRoute != null)
            {
                EditRoute.FlightLevel = Flightlevel;
            }
        }

        /// <summary>Applies the typed ATC route to the route when it differs, and asks for the procedures of a changed end to be chosen again.</summary>
        public void ValidateRoute()
        {
            if (EditRoute == null || string.IsNullOrWhiteSpace(UnconfirmedATCRouteString) || Normalize(EditRoute.ATCRoute) == Normalize(UnconfirmedATCRouteString))
            {
                return;
            }
            var reset = GetProcedureReset(EditRoute.ATCRoute, UnconfirmedATCRouteString);
            var controller = Parent.RouteDataController;
            controller.FlightRouteController.UpdateATCRouteItems(EditRoute, Normalize(UnconfirmedATCRouteString),
                Parent.GetSidStarCalculationSpecification(controller.DepartureRunway?.Identifier, controller.DestinationRunway?.Identifier), false);
            if (reset.HasValue)
            {
                ResetProcedureRequested?.Invoke(this, reset.Value);
            }
        }

        /// <summary>Drops what was typed: the route keeps its ATC route.</summary>
        public void CancelRouteEdit()
        {
            UnconfirmedATCRouteString = EditRoute?.ATCRoute;
            Flightlevel = EditRoute?.FlightLevel ?? 0;
        }

        /// <summary>
        /// Which procedures no longer fit when an ATC route changes: the SID when its first point
        /// changed, the STAR when its last one did, both when both did; none when the ends stay.
        /// </summary>
        public static ResetProcedureRequestedEventArgs? GetProcedureReset(string oldAtcRoute, string newAtcRoute)
        {
            var oldPoints = Points(oldAtcRoute);
            var newPoints = Points(newAtcRoute);
            bool firstChanged = oldPoints.FirstOrDefault() != newPoints.FirstOrDefault();
            bool lastChanged = oldPoints.LastOrDefault() != newPoints.LastOrDefault();
            if (firstChanged && lastChanged)
            {
                return ResetProcedureRequestedEventArgs.ResetAll;
            }
            if (firstChanged)
            {
                return ResetProcedureRequestedEventArgs.ResetSID;
            }
            return lastChanged ? ResetProcedureRequestedEventArgs.ResetSTAR : (ResetProcedureRequestedEventArgs?)null;
        }

        private static string[] Points(string atcRoute)
        {
            return Normalize(atcRoute).Split(' ').Where(p => p.Length > 0 && p != EFlightRoute.DCTString).ToArray();
        }

        private static string Normalize(string atcRoute)
        {
            return string.Join(" ", (atcRoute ?? string.Empty).ToUpperInvariant().Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public override void Cleanup()
        {
            Parent = null;
            base.Cleanup();
        }
    }
}
