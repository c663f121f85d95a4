/*
 * Coordinates one route-editing window: an edit-route view model and a SID/STAR/approach selection
 * view model are driven together, with a route data controller applying the results to the flight
 * specification. Saving either refreshes the procedure lists (new route) or pushes the chosen SID,
 * STAR and approach into the route, then asks the edit view model to save the route. Procedure
 * changes can ripple outward: departure and destination runways are updated, and alternate routes
 * may get a missed-approach SID derived from the approach of the route before them. The
 * ResetProcedureRequested subscription made in the constructor must be released through Cleanup.
 */
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.Controller.DataController;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.NavLookup;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASRoute.FlightRouteController.FlightRouteHelper;
using SelnoTix.Domain.ASRoute.Route_entities;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanning.ViewModel.SIDSTAR;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;
using CErrorController;
using ConfigurationUtilities;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SelnoTix.FlightPlanning.ViewModel {
	public class EditRouteAndSIDSTARWindowViewModel : ASViewModelBase {
		/// <summary>
		/// When true, procedure choices go through the incremental Update*AfterProcedureSelection
		/// methods and trigger route validation and recalculation; when false, they are written
		/// straight onto the route as user-sourced.
		/// </summary>
		bool _editingChosenRoute;
		/// <summary>
		/// Backing field for the message shown after a route change resets the SID and/or STAR
		/// selection.
		/// </summary>
		string information;
		/// <summary>
		/// Logger used only by the catch block in EndProcedureSelection.
		/// </summary>
		private static readonly ASLog Log = ASLogManager.Instance.GetLogger(typeof(SpecificRouteTypeModel));

		public EditRouteAndSIDSTARWindowViewModel(SelectProcedureViewModel selectProcedureViewModel, EditRouteViewModel editRouteViewModel, bool editingChosenRoute, CRouteDataController routeDataController, CFlightDataController flightDataController, IPPS8NavLookupService navLookUpService, int selectedTabIndex) {
			SelectProcedureViewModel = selectProcedureViewModel;
			EditRouteViewModel = editRouteViewModel;
			RouteDataController = routeDataController;
			FlightDataController = flightDataController;
			NavLookUpService = navLookUpService;
			SelectedProcedureTabIndex = selectedTabIndex;
			_editingChosenRoute = editingChosenRoute;

			SaveRouteSIDAndSTARCommand = new RelayCommand(SaveEditRoute, SaveEditRoute_CanExecute);
			CancelEditCommand = new RelayCommand(CancelEditRouteSidStar, CancelEditRoute_CanExecute);

			// Removing before adding keeps this instance subscribed once, because the removal
			// matches a delegate with the same target and method.
			this.EditRouteViewModel.ResetProcedureRequested -= new EventHandler<ResetProcedureRequestedEventArgs>(this.EditRouteViewModel_ResetProcedureRequested);
			this.EditRouteViewModel.ResetProcedureRequested += new EventHandler<ResetProcedureRequestedEventArgs>(this.EditRouteViewModel_ResetProcedureRequested);
		}

		public string Information {
			get => information;
			set => Set(() => Information, ref information, value);
		}

		/// <summary>
		/// Set to true as soon as a save is attempted, before the route is actually saved, so it
		/// stays true even if saving fails afterwards.
		/// </summary>
		public bool HasChanges { get; private set; } = false;
		public SelectProcedureViewModel SelectProcedureViewModel { get; }
		public EditRouteViewModel EditRouteViewModel { get; }
		private CRouteDataController RouteDataController { get; }
		private CFlightDataController FlightDataController { get; }
		private IPPS8NavLookupService NavLookUpService { get; }

		int _selectedProcedureTabIndex;
		/// <summary>
		/// Raises PropertyChanged on every assignment, even when the value is unchanged.
		/// </summary>
		public int SelectedProcedureTabIndex {
			get { return _selectedProcedureTabIndex; }
			set {
				_selectedProcedureTabIndex = value;
				RaisePropertyChanged("SelectedProcedureTabIndex");
			}
		}

		RelayCommand _saveRouteSIDAndSTARCommand;
		public RelayCommand SaveRouteSIDAndSTARCommand {
			get {
				return _saveRouteSIDAndSTARCommand;
			}
			set {
				_saveRouteSIDAndSTARCommand = value;
				RaisePropertyChanged("SaveRouteSIDAndSTARCommand");
			}
		}

		RelayCommand _cancelEditCommand;
		public RelayCommand CancelEditCommand {
			get {
				return _cancelEditCommand;
			}
			set {
				_cancelEditCommand = value;
				RaisePropertyChanged("CancelEditCommand");
			}
		}

		private bool SaveEditRoute_CanExecute() {
			return EditRouteViewModel.CanExecute_Save();
		}

		/// <summary>
		/// True only when an original route exists and the edit view model reports a non-custom
		/// route whose ATC route has changed.
		/// </summary>
		public bool CurrentRouteWillBeCloned() => EditRouteViewModel.OriginalRoute != null && EditRouteViewModel.IsNotCustomAndATCRouteChanged();

		/// <summary>
		/// The route save at the end runs on both branches, after the procedure selection has been
		/// refreshed or applied.
		/// </summary>
		private void SaveEditRoute() {
			this.HasChanges = true;

			// Without an original route there is nothing to apply procedures to, so only the SID,
			// STAR and approach lists are refreshed.
			if (EditRouteViewModel.OriginalRoute == null) {
				//Make sure the current selection is correct
				SelectProcedureViewModel.RefreshSIDs();
				SelectProcedureViewModel.RefreshSTARs();
				SelectProcedureViewModel.RefreshApproaches();
			}
			else {
				//Update the SID / STAR / Approach selection
				EndProcedureSelection(SelectProcedureViewModel.Route, SelectProcedureViewModel.ChosenSid, SelectProcedureViewModel.ChosenStar, SelectProcedureViewModel.ChosenApproach);
			}

			//Save changes to Route
			EditRouteViewModel.SaveRoute();
		}

		/// <summary>
		/// Any exception, including one from a missing chosen item, is logged and turned into a
		/// user-facing error message. The finally block notifies the SID/STAR bindings whether or
		/// not the update succeeded.
		/// </summary>
		public void EndProcedureSelection(EFlightRoute route, SIDDisplayItem chosenSid, STARDisplayItem chosenStar, ApproachDisplayItem chosenApproach) {
			try {
				// SID and STAR are updated before the approach because the STAR update clears
				// route.Approach, and the approach update then applies the chosen approach again.
				if (_editingChosenRoute) {
					UpdateSidAfterProcedureSelection(route, chosenSid);
					UpdateStarAfterProcedureSelection(route, chosenStar);
					UpdateApproachAfterProcedureSelection(route, chosenApproach);
				}
				else {
					// Overwrites all three procedures without checking whether they changed.
					route.SetSIDWithSource(chosenSid.DepartureProcedure, new SidStarSource(ProcedureSourceType.User));
					route.SetSTARWithSource(chosenStar.STAR, new SidStarSource(ProcedureSourceType.User));
					route.Approach = chosenApproach.Approach;
				}

				EditRouteViewModel.ValidateRoute();

				// Controller-level validation and the request for a recalculation happen only when
				// the chosen route itself is being edited.
				if (_editingChosenRoute) {
					RouteDataController.ValidateRoute(route);
					RouteDataController.FlightDataController.ConsiderCalculation();
				}
			}
			catch (Exception ex) {
				Log.Debug("Exception selecting procedure", ex);
				CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error,
					string.Format("An error occurred during procedure selection. Please make sure that the correct procedures are selected for the entire flight."));
			}
			finally {
				RaiseAllSidStarPropertyChanged();
			}
		}

		/// <summary>
		/// Example: with a null item, sidSource stays Unknown and a null procedure is passed on. A
		/// "no SID" item on a route without a SID, or the same SID as before, returns early with no
		/// notification.
		/// </summary>
		private void UpdateSidAfterProcedureSelection(EFlightRoute route, SIDDisplayItem sidItem) {
			ProcedureSourceType sidSource = ProcedureSourceType.Unknown;

			if (sidItem != null) {
				// The route held by the selection view model loses its SID whenever the chosen
				// identifier differs, even though the update below acts on the route parameter.
				if (SelectProcedureViewModel.Route.SID != null) {
					if (sidItem.ProcedureIdentifier != SelectProcedureViewModel.Route.SID.Identifier) {
						SelectProcedureViewModel.Route.RemoveSid();
					}
				}

				if ((sidItem is NoSIDDisplayItem)) {
					if (route.SID == null) return;

					sidSource = ProcedureSourceType.None;
				}
				else {
					ISidStarWrapper departureProcedure = sidItem.DepartureProcedure;

					if (route.SID != null && route.SID.Equals(departureProcedure)) {//No changes
						return;
					}

					// The departure runway follows the runway of the chosen SID before the ATC
					// route items are rebuilt.
					UpdateFlightDepartureRunway(departureProcedure);

					sidSource = ProcedureSourceType.User;
				}
			}

			// A "no SID" item clears the departure procedure with source None; otherwise the
			// chosen procedure is applied with source User.
			RouteDataController.FlightRouteController.UpdateATCRouteItemsWithDepartureProcedure(route, (sidItem == null || (sidItem is NoSIDDisplayItem)) ? null : sidItem.DepartureProcedure, new SidStarSource(sidSource));
			RaiseAllSidStarPropertyChanged();
		}

		/// <summary>
		/// Mirrors the SID update for the arrival side; the local named sidSource holds the STAR
		/// source.
		/// </summary>
		private void UpdateStarAfterProcedureSelection(EFlightRoute route, STARDisplayItem starItem) {
			ProcedureSourceType sidSource = ProcedureSourceType.Unknown;
			if (starItem != null) {
				if (SelectProcedureViewModel.Route.STAR != null) {
					if (starItem.ProcedureIdentifier != SelectProcedureViewModel.Route.STAR.Identifier) {
						SelectProcedureViewModel.Route.RemoveStar();
					}
				}
				if ((starItem is NoSTARDisplayItem)) {
					if (route.STAR == null) return;

					sidSource = ProcedureSourceType.None;
				}
				else {
					ISidStarWrapper arrivalProcedure = starItem.STAR;

					if (route.STAR != null && route.STAR.Equals(arrivalProcedure)) {//No changes
						return;
					}
					UpdateFlightDestinationRunway(arrivalProcedure);

					sidSource = ProcedureSourceType.User;
				}
			}

			// Clearing the approach happens only when the STAR actually changes, because the early
			// returns above skip it.
			route.Approach = null;
			RouteDataController.FlightRouteController.UpdateATCRouteItemsWithArrivalProcedure(route, (starItem == null || (starItem is NoSTARDisplayItem)) ? null : starItem.STAR, new SidStarSource(sidSource));
			RaiseAllSidStarPropertyChanged();
		}

		/// <summary>
		/// The runway is changed only when a flight specification exists and the current departure
		/// runway is missing or its identifier differs from the runway of the procedure. The route
		/// type passed along comes from the controller type, so an unrecognised controller throws.
		/// </summary>
		private void UpdateFlightDepartureRunway(ISidStarWrapper departureProcedure) {
			if (departureProcedure == null) return;

			if (RouteDataController.FlightSpecification != null &&
				((RouteDataController.DepartureRunway == null) || (RouteDataController.DepartureRunway.Identifier != departureProcedure.RunwayIdentifier))) {
				EFlightSpecification fs = RouteDataController.FlightSpecification as EFlightSpecification;
				ERunway runway = fs.GetRunway(departureProcedure.Airport.Identifier, departureProcedure.RunwayIdentifier);
				fs.SetDepartureRunway(GetSpecificRoutetype(), runway);
			}
		}
		/// <summary>
		/// Destination counterpart of UpdateFlightDepartureRunway, keyed on the arrival procedure's
		/// runway.
		/// </summary>
		private void UpdateFlightDestinationRunway(ISidStarWrapper arrivalProcedure) {
			if (arrivalProcedure == null) return;

			if (RouteDataController.FlightSpecification != null &&
				((RouteDataController.DestinationRunway == null) || (RouteDataController.DestinationRunway.Identifier != arrivalProcedure.RunwayIdentifier))) {
				EFlightSpecification fs = RouteDataController.FlightSpecification as EFlightSpecification;
				ERunway runway = fs.GetRunway(arrivalProcedure.Airport.Identifier, arrivalProcedure.RunwayIdentifier);
				fs.SetDestinationRunway(GetSpecificRoutetype(), runway);
			}
		}

		private void UpdateApproachAfterProcedureSelection(EFlightRoute route, ApproachDisplayItem approachItem) {
			if (route == null) return;

			if (approachItem != null) {
				// A "no approach" item clears an existing approach; if there is none, it returns
				// without notifying.
				if ((approachItem is NoApproachDisplayItem)) {
					if (route.Approach == null) return;
					route.Approach = null;
				}
				else {
					route.Approach = approachItem == null ? null : approachItem.Approach;
					// A trailing DCT is stripped once an approach ends the route.
					if (route.Approach != null && route.ATCRoute.Trim().EndsWith(EFlightRoute.DCTString)) {
						FlightRouteHelperLocator.Helper.RemoveDCTFromEndOfRoute(route);
					}

					// Without a STAR, runways are taken from the flight route and the alternates'
					// missed approach is refreshed here. With the feature enabled, it is refreshed
					// again below.
					if (route.STAR == null) {
						UpdateRunwaysFromFlightRoute(route);
						UpdateAlternateRouteMissedApproach(RouteDataController, route);
					}

					// The inner overload checks this same feature flag again before changing
					// anything.
					if (ConfigurationHelper.GetConfiguration(FlightDataController.User).Features.ShouldUseMissedApproachForAlternateRoutesBool) {
						UpdateAlternateRouteMissedApproach(RouteDataController, route);
					}
				}
			}

			RaiseAllSidStarPropertyChanged();
		}

		/// <summary>
		/// Returns without changes when the controller, flight specification or route is missing,
		/// or when runway updates are blocked. Otherwise it stamps the route with the controller's
		/// route type before the specification reads runways from it, then refreshes the departure
		/// procedures of the alternate routes through the parent view model.
		/// </summary>
		public void UpdateRunwaysFromFlightRoute(EFlightRoute flightRoute) {
			if (RouteDataController == null) return;
			EFlightSpecification flightSpec = RouteDataController.FlightSpecification;
			if (flightSpec == null || flightRoute == null) return;
			if (flightSpec.ShouldRunwayUpdatesBeBlocked) return;

			flightRoute.SpecificRuteType = this.GetSpecificRoutetype();
			flightSpec.UpdateRunwaysFromFlightRoute(flightRoute);
			this.EditRouteViewModel.Parent.UpdateAlternateRoutesDepartureProcedure();
		}

		/// <summary>
		/// Selects a new SID for alternateRoute based on MissedApproach from destination route.
		/// </summary>
		public void UpdateAlternateRouteMissedApproach(CRouteDataController routeDataController, EFlightRoute selectedRoute) {
			if (routeDataController == null ||
				routeDataController.FlightSpecification == null ||
				selectedRoute == null) return;

			EFlightSpecification flightSpec = routeDataController.FlightSpecification;

			if (flightSpec == null) return;
			// Defaults to the main flight route as the source of the approach; the branches below
			// may switch it to the ALT1 route.
			EFlightRoute usedRouteForMissedApproach = flightSpec.FlightRoute;

			//Update alternates
			if (routeDataController is CDestinationRouteDataController) {
				UpdateAlternateRouteMissedApproach(routeDataController, usedRouteForMissedApproach, flightSpec.ALT1Route);

				//only use the ALT1 route in certain circumstances
				if (flightSpec.UseNONJARCalculation && flightSpec.ALT1 != null) {
					usedRouteForMissedApproach = flightSpec.ALT1Route;
				}
				UpdateAlternateRouteMissedApproach(routeDataController, usedRouteForMissedApproach, flightSpec.ALT2Route);
			}

			// For alternate controllers the selected route itself is the target.
			if (routeDataController is CAlternate1RouteDataController || routeDataController is CAlternate2RouteDataController) {
				bool shouldUseMissedApproachForNonJARALT1 = ConfigurationHelper.GetConfiguration(FlightDataController.User).Features.ShouldUseMissedApproachForAlternateRoutesBool;
				//update alternate1
				if (routeDataController is CAlternate1RouteDataController
					&& flightSpec.UseNONJARCalculation && shouldUseMissedApproachForNonJARALT1) {
					// With the ALT1 controller, non-JAR calculation and the feature enabled, ALT2
					// is first refreshed from the ALT1 route's approach. The selected route is
					// then refreshed from the main route below.
					UpdateAlternateRouteMissedApproach(routeDataController, flightSpec.ALT1Route, flightSpec.ALT2Route);
				}

				//update alternate2 when ALT1 or ALT2 is selected ALT2 route is selected
				if (routeDataController is CAlternate2RouteDataController && flightSpec.UseNONJARCalculation && flightSpec.ALT1 != null) {
					usedRouteForMissedApproach = flightSpec.ALT1Route;
				}
				// Nothing is applied when the source route has no approach.
				if (usedRouteForMissedApproach == null || usedRouteForMissedApproach.Approach == null) return;
				UpdateAlternateRouteMissedApproach(routeDataController, usedRouteForMissedApproach, selectedRoute);
			}
		}

		/// <summary>
		/// Replaces the alternate route's SID with the missed-approach procedure that the flight
		/// specification finds for the destination approach identifier, then rebuilds the ATC route
		/// items and resolves the ATC route again.
		/// </summary>
		private void UpdateAlternateRouteMissedApproach(CRouteDataController routeDataController, EFlightRoute destinationRoute, EFlightRoute alternateRoute) {
			if (routeDataController == null || routeDataController.FlightSpecification == null)
				return;

			if (destinationRoute == null || destinationRoute.Approach == null || alternateRoute == null) {
				return;
			}

			// The feature flag is read for the user of this view model's own controller, not the
			// routeDataController argument.
			var configurationHelper = ConfigurationHelper.GetConfiguration(RouteDataController.User);
			if (!configurationHelper.Features.ShouldUseMissedApproachForAlternateRoutesBool) {
				return;
			}
			if (!ShouldUpdateAlternateRouteMissedApproach(destinationRoute, alternateRoute)) {
				return;
			}

			string destinationApproachIdentifier = destinationRoute.Approach.Identifier;
			// The route type is derived from the route's airports, because the alternate route may
			// not belong to this view model's controller.
			alternateRoute.SpecificRuteType = this.GetSpecificRoutetype(alternateRoute);
			var missedApproachSidStar = routeDataController.FlightSpecification.GetSpecificMissedApproach(alternateRoute, destinationApproachIdentifier);
			if (missedApproachSidStar == null)
				return;
			//remove old SID first
			alternateRoute.RemoveSid();
			//Only one MA will exist, so we can select it
			alternateRoute.SetSID(missedApproachSidStar, alternateRoute.SidSource);
			//Remove old, add new
			RouteDataController.FlightRouteController.UpdateATCRouteItemsWithDepartureProcedure(alternateRoute, alternateRoute.SID, alternateRoute.SidSource);

			// The result is not checked; on failure the previous resolution is left as it was and
			// the exception is only logged.
			ResolveAtcRoute(alternateRoute);
			RaiseAllSidStarPropertyChanged();
		}

		/// <summary>
		/// Determines if destinationroute.MissedApproach procedure should be used for alternateroute
		/// </summary>
		private bool ShouldUpdateAlternateRouteMissedApproach(EFlightRoute destinationRoute, EFlightRoute alternateRoute) {
			if (alternateRoute == null)
				return false;
			//destination has already changed to a MissedApproach procedure
			if (destinationRoute != null && destinationRoute.Approach != null &&
				alternateRoute.SID is MissedApproachWrapper &&
				alternateRoute.SID.Identifier != destinationRoute.Approach.Identifier) {
				return true;
			}
			//user has selected SID for alternate
			if (alternateRoute.SID != null
				&& alternateRoute.SidSource.ProcedureType == ProcedureSourceType.User) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sets the flightrules for the flight based on the route (IFRThenVFR, VFRThenIFR).
		/// </summary>
		public void UpdateFlightRulesForFlight(EFlightRoute route) {
			if (route == null || !(RouteDataController is CDestinationRouteDataController))
				return;

			if (route.IsEndOfRouteVFR) {
				RouteDataController.FlightSpecification.FlightRules = new IFRThenVFRFlightRule();
			}

			if (route.IsStartOfRouteVFR) {
				RouteDataController.FlightSpecification.FlightRules = new VFRThenIFRFlightRule();
			}
		}

		/// <summary>
		/// Sets the flightrules for the route. (sets SID or STAR to null/empty).
		/// </summary>
		public void UpdateFlightRulesForRoute(EFlightRoute route) {
			if (route == null) return;

			route.FlightRules = RouteDataController.GetFlightRules();
			if (route.FlightRules is EVisualFlightRules) {
				route.RemoveSid();
				route.RemoveStar();
			}
			if (route.FlightRules is VFRThenIFRFlightRule) {
				route.RemoveSid();
			}
			if (route.FlightRules is IFRThenVFRFlightRule) {
				route.RemoveStar();
			}
		}

		/// <summary>
		/// Safe to call when no selection view model was supplied, through the null-conditional.
		/// </summary>
		private void RaiseAllSidStarPropertyChanged() => SelectProcedureViewModel?.RaiseAllSidStarPropertyChanged();

		private void CancelEditRouteSidStar() {
			EditRouteViewModel.CancelRouteEdit();
		}

		/// <summary>
		/// Cancel is enabled only while the edit view model has a parent.
		/// </summary>
		private bool CancelEditRoute_CanExecute() => EditRouteViewModel.Parent != null;

		/// <summary>
		/// Used to react to real-time changes in the valid procedures/approaches that are chosen when a route is changed (ATC route, origin/destination airport change, selection of a New route).
		/// When the ATC route of the route is changed (or any other changes occur as described above, the chosen SID/STAR/Approach item might be invalid for this newly selected procedure.
		/// The valid SIDs/STARs/Approaches change in real-time in the view, and we need to change the chosen selection for those real-time changes, so the view does not show an invalid procedure.
		/// </summary>
		private void EditRouteViewModel_ResetProcedureRequested(object sender, ResetProcedureRequestedEventArgs e) {
			if (e == ResetProcedureRequestedEventArgs.ResetAll) {
				SelectProcedureViewModel.ResetSIDSelection();
				SelectProcedureViewModel.ResetSTARSelection();
				Information = @"Changes to the ATC route has caused SID and STAR/Approach selection to be reset.";
			}
			else if (e == ResetProcedureRequestedEventArgs.ResetSID) {
				SelectProcedureViewModel.ResetSIDSelection();
				Information = @"Changes to the ATC route has caused SID selection to be reset.";
			}
			else if (e == ResetProcedureRequestedEventArgs.ResetSTAR) {
				SelectProcedureViewModel.ResetSTARSelection();
				Information = @"Changes to the ATC route has caused STAR/Approach selection to be reset.";
			}
		}

		#region Cleanup
		/// <summary>
		/// The commands are nulled without raising PropertyChanged. Detaching the handler stops the
		/// edit view model's event from keeping this instance alive.
		/// </summary>
		public override void Cleanup() {
			_saveRouteSIDAndSTARCommand = null;
			_cancelEditCommand = null;
			EditRouteViewModel.ResetProcedureRequested -= new EventHandler<ResetProcedureRequestedEventArgs>(this.EditRouteViewModel_ResetProcedureRequested);
			base.Cleanup();
		}
		#endregion

		#region Tools
		/// <summary>
		/// Gets the specific routetype of the current route datacontroller in this class.
		/// </summary>
		private SpecificRouteType GetSpecificRoutetype() {
			if (RouteDataController is CDestinationRouteDataController) {
				return SpecificRouteType.Standard;
			}
			if (RouteDataController is CAlternate1RouteDataController) {
				return SpecificRouteType.NONJARALT1;
			}
			if (RouteDataController is CAlternate2RouteDataController) {
				return SpecificRouteType.NONJARALT2;
			}
			if (RouteDataController is CTakeOffAlternateRouteDataController) {
				return SpecificRouteType.DepartureAlternate;
			}
			if (RouteDataController is CRIFDestinationRouteDataController) {
				return SpecificRouteType.RIFDestination;
			}
			if (RouteDataController is CPDPRouteDataController) {
				return SpecificRouteType.PDPFrom;
			}
			throw new Exception("Route Data Controller Type is not known");
		}

		/// <summary>
		/// Resolves the atc route.
		/// </summary>
		/// <param name="route">The route.</param>
		private bool ResolveAtcRoute(EFlightRoute route) {
			ATCRouteResolverManager routeResolver = new ATCRouteResolverManager(this.NavLookUpService);
			string atcRoute = string.Empty;
			try {
				atcRoute = route.ATCRouteWithoutSIDSTAR;
				var atcRouteSettings = new SelnoTix.Business.Logic.Aviation.Route.RouteEntities.SidStarInfo {
					SidStrategy = SelnoTix.Business.Logic.Aviation.Route.RouteEntities.SidStarStrategyType.NotSet,
					StarStrategy = SelnoTix.Business.Logic.Aviation.Route.RouteEntities.SidStarStrategyType.NotSet
				};
				var resolvedAtcRouteResult = routeResolver.ResolveAtcRoute(
					route.DepartureAirport.Airport.Identifier,
					route.DestinationAirport.Airport.Identifier,
					atcRoute,
					route.FlightLevel,
					atcRouteSettings);

				IEnumerable<EAirspace> firlist = routeResolver.GetFirListFromResolvedRoute(this.RouteDataController.DepartureTime, resolvedAtcRouteResult);
				route.SetResolvedAtcRoute(resolvedAtcRouteResult.ResolvedRoute, firlist);
				return route.ResolvedAtcRoute != null;
			}
			catch (Exception ex) {
				ASLogManager.Instance.GetLogger(typeof(RouteViewModel)).Debug("ATC route " + atcRoute + " could not be resolved.", ex);
			}
			return false;
		}

		/// <summary>
		/// Gets the specific routetype of the specified route argument.
		/// When the specified EFlightRoute is not the flightspecification flightroute, we have to determine what its type is
		/// </summary>
		public SpecificRouteType GetSpecificRoutetype(EFlightRoute route) {
			if (route == null || route.DepartureAirport?.Airport == null || route.DestinationAirport?.Airport == null) {
				throw new Exception("Missing route or departure or destination airport");
			}
			var departureAirport = route.DepartureAirport.Airport;
			var destinationAirport = route.DestinationAirport.Airport;

			EFlightSpecification fs = this.FlightDataController.FlightSpec;
			if (fs == null) {
				throw new Exception("Missing FlightSpecification");
			}

			// A PDP route on a PDP planning flight is classified before any airport comparison.
			if (route is EPDPRoute && fs.IsPDPPlanningFlight) {
				return SpecificRouteType.PDPFrom;
			}

			if (fs.DepartureAirport?.Identifier == departureAirport.Identifier) {
				if (fs.DestinationAirport?.Identifier == destinationAirport.Identifier) {
					// The main departure-to-destination pair is RIFDestination on a reclearance
					// flight and Standard otherwise.
					if (fs.IsReclearenceFlight) {
						return SpecificRouteType.RIFDestination;
					}
					return SpecificRouteType.Standard;
				}
			}
			if (fs.DestinationAirport?.Identifier == departureAirport.Identifier) {
				if (fs.ALT1?.Identifier == destinationAirport.Identifier) {
					return SpecificRouteType.NONJARALT1;
				}
			}
			if (fs.DestinationAirport?.Identifier == departureAirport.Identifier) {
				if (fs.ALT2?.Identifier == destinationAirport.Identifier) {
					return SpecificRouteType.NONJARALT2;
				}
			}
			// ALT2 is recognised when it is reached from the destination, from ALT1 or from the
			// RCF airport.
			if (fs.ALT1?.Identifier == departureAirport.Identifier) {
				if (fs.ALT2?.Identifier == destinationAirport.Identifier) {
					return SpecificRouteType.NONJARALT2;
				}
			}
			if (fs.RCFAirport?.Identifier == departureAirport.Identifier) {
				if (fs.ALT2?.Identifier == destinationAirport.Identifier) {
					return SpecificRouteType.NONJARALT2;
				}
			}
			if (fs.DepartureAirport?.Identifier == departureAirport.Identifier) {
				if (fs.DALT?.Identifier == destinationAirport.Identifier) {
					return SpecificRouteType.DepartureAlternate;
				}
			}
			// Routes between any other airports throw, so callers need a route whose airports
			// match the flight specification.
			throw new Exception("Specific route type could not be determined");
		}
		#endregion
	}
}
