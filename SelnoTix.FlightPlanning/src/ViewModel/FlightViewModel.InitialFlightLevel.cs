/*
 * Picks the flight level a flight view starts with, using the flight level optimization results
 * held by FlightDataController. Unless FlightLevelCanBeSet rejects the call, it first fills the
 * level selector from the optimization items when they exist. It then tests a fixed chain of rules
 * in order: already filed data, optimal within company route limits, forced optimal, route
 * selected, user change, and default. Only the first rule that holds decides the level. That
 * branch resolves an OptFlightlevel and hands it, with a source tag, to SetSelectedOptFL. When the
 * branch reports success, the controller's HasInitialFlightLevelBeenSet flag is raised.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASErrorHandling;
using CErrorController;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, IObserver, IGuideEnabledViewModel
    {
        #region Private methods

        /// <summary>
        /// Every branch reads FlightDataController.FlightLog.FlightLevelOptimizationData.MainData,
        /// so a missing link in that chain yields a null selection. Branches that test for null
        /// then skip or fall back, and branches that skip leave the previous selection in place.
        /// </summary>
        private void InitialSetupOfFlightlevel()
        {
            ASLogManager.Instance.DebugTrace("CodeSmell: ViewModel Manually creating UI thread?", "END TRACE");

            // Returns before touching the selector list or the initial-level flag, so a rejected
            // call changes no state.
            if (!FlightLevelCanBeSet())
            {
                return;
            }

            // Tracks whether a branch actually selected a level. The filed-data branch never sets
            // it, so reopening filed data does not raise HasInitialFlightLevelBeenSet.
            bool has_set_flightlevel = false;

            // Without optimization items, OptFlightLevels keeps its previous contents and the
            // selector's enabled state is left unchanged.
            if (FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.AllItems != null)
            {
                IOrderedEnumerable<OptFlightlevel> allowed = GetOrderedFlightLevels();

                // Replaces the whole collection instead of editing it, so the bound selector gets
                // one fresh list in the order GetOrderedFlightLevels returns.
                OptFlightLevels = new ObservableCollection<OptFlightlevel>(allowed);
                FLSelectorIsEnabled = true;
            }

            // The predicates are checked in this order and the chain stops at the first true one.
            // Moving a branch changes which rule wins when several apply.
            if (FlightLevelShouldBeSetBy_AlreadyFiledData())
            {
                // Set before the lookup so that the initial flight level matches the BraraFen
                // route data even when no optimised entry is found.
                CBFlightlevel = FlightDataController.Flightlevel; //This is set here because the initial flight level must comply with BraraFen route data

                //Define the already filed flight level
                OptFlightlevel selectedFlightLevelOpt = FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.GetSpecificFlightLevelIfValid(FlightDataController.Flightlevel);




                //Check optimization within range
                if (selectedFlightLevelOpt == null)
                {
                    // Collects the levels present in the optimization result for the warning below
                    // only. For example, items at 330, 350 and 370 are logged as "330, 350, 370".
                    int[] available_flightlevels = FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.AllItems.Select(x => x.Value.FlightLevel).ToArray();
                    ASLog logger = ASLogManager.Instance.GetLogger(GetType());
                    logger.Warning($"Opening flight Gufi: {FlightDataController.FlightSpec.Gufi} from BraraFen filed Flight Level: {SelectedRoute.FlightLevel} was not does not exist in PPS.EXE calculation result");
                    logger.Warning($"Opening flight Gufi: {FlightDataController.FlightSpec.Gufi} from BraraFen PPS.EXE calculation result yielded the following valid flight levels: {string.Join(", ", available_flightlevels)}");
                    // Builds a bare OptFlightlevel from the controller's flight level, so the
                    // filed level is still selected when the optimization result has no entry for
                    // it.
                    selectedFlightLevelOpt = new OptFlightlevel(FlightDataController.Flightlevel);
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.FlightLevelFiled);
                }
                else
                {
                    // A found entry that FlightSpec rejects is not selected, but CBFlightlevel was
                    // already set to the filed level above.
                    if (FlightDataController.FlightSpec.IsValidFlightLevel(selectedFlightLevelOpt.FlightLevel))
                    {
                        CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info,
                        string.Format(Strings.FlightgViewModel_SelectedOptFLSetByAlreadyFiledData, selectedFlightLevelOpt.FlightLevel),
                        FlightDataController?.FlightSpec?.UniqueId);
                        SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.FlightLevelFiled);
                    }


                }


            }

            else if (FlightLevelShouldBeSetBy_OptimalRestrictedByCompanyRouteRestrictions())
            {
                // Looks for the cheapest valid entry whose level lies between the selected route's
                // minimum and maximum flight level.
                OptFlightlevel selectedFlightLevelOpt = FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.GetValidLowestCostEntry(FlightDataController.SelectedRoute.MinimumFlightLevel, FlightDataController.SelectedRoute.MaximumFlightLevel);


                // Both checks are needed: the lookup may find nothing, and a found entry may still
                // fail the flight spec's own validity rule.
                if (selectedFlightLevelOpt != null && FlightDataController.FlightSpec.IsValidFlightLevel(selectedFlightLevelOpt.FlightLevel))
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info,
                    string.Format(Strings.FlightgViewModel_SelectedOptFLSetByOptimalWithinCompanyRouteRestrictions, selectedFlightLevelOpt.FlightLevel, FlightDataController.FlightSpec.FlightRoute.MinimumFlightLevel, FlightDataController.FlightSpec.FlightRoute.MaximumFlightLevel),
                    FlightDataController?.FlightSpec?.UniqueId);
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.FlightLevelUsedByCalc);

                    has_set_flightlevel = true;
                }
                else
                {
                    // Only an info message is sent here. No level is selected and the flag stays
                    // false.
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info,
                    string.Format(Strings.FlightgViewModel_NoOptimalFlightLevelCouldBeFoundWithinCompanyRouteRestrictions, FlightDataController.FlightSpec.FlightRoute.MinimumFlightLevel, FlightDataController.FlightSpec.FlightRoute.MaximumFlightLevel),
                    FlightDataController?.FlightSpec?.UniqueId);
                }
            }

            else if (FlightLevelShouldBeSetBy_ForcedOptimal())
            {
                //Only a valid entry can be obtained
                OptFlightlevel selectedFlightLevelOpt = FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.GetValidLowestCostEntry();
                // Uses the same cheapest-valid lookup as the company-route branch but without
                // level bounds, and tags the result as OptimalWithCheckedRouteRestrictions.
                if (selectedFlightLevelOpt != null && FlightDataController.FlightSpec.IsValidFlightLevel(selectedFlightLevelOpt.FlightLevel))
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info,
                    string.Format(Strings.FlightgViewModel_SelectedOptFLSetByOptimal, selectedFlightLevelOpt.FlightLevel),
                    FlightDataController?.FlightSpec?.UniqueId);
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.OptimalWithCheckedRouteRestrictions);
                    has_set_flightlevel = true;
                }
            }

            else if (FlightLevelShouldBeSetBy_RouteSelected())
            {
                // Looks up the level stored on the selected route rather than the controller's
                // current level.
                OptFlightlevel selectedFlightLevelOpt = FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.GetSpecificFlightLevelIfValid(SelectedRoute.FlightLevel);
                if (selectedFlightLevelOpt != null)
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info,
                        string.Format(Strings.FlightgViewModel_SelectedOptFLSetByRouteSelection, selectedFlightLevelOpt.FlightLevel),
                        FlightDataController?.FlightSpec?.UniqueId);
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.FlightLevelSelectedByRoute);
                    has_set_flightlevel = true;
                }
                else
                {
                    ASLog logger = ASLogManager.Instance.GetLogger(GetType());
                    logger.Warning($"Selected route flight level: {SelectedRoute.FlightLevel} does not exist in PPS.EXE calculation result");

                    // The fallback takes the controller's flight level, not the route's, and still
                    // counts as a successful selection.
                    selectedFlightLevelOpt = new OptFlightlevel(FlightDataController.Flightlevel);
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.FlightLevelSelectedByRoute);
                    has_set_flightlevel = true;
                }
            }

            else if (FlightLevelShouldBeSetBy_UserChange())
            {
                // Looks up the controller's current flight level. A miss falls back to a bare
                // OptFlightlevel of that level, as in the route branch.
                OptFlightlevel selectedFlightLevelOpt = FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.GetSpecificFlightLevelIfValid(FlightDataController.Flightlevel);
                if (selectedFlightLevelOpt != null)
                {
                    //99% chance this is not needed since by definition the flight level was obtained from PPS optimization data
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.FlightLevelSelectedByUser);
                    has_set_flightlevel = true;
                }
                else
                {
                    ASLog logger = ASLogManager.Instance.GetLogger(GetType());
                    logger.Warning($"User defined flight level: {SelectedRoute.FlightLevel} does not exist in PPS.EXE calculation result");

                    selectedFlightLevelOpt = new OptFlightlevel(FlightDataController.Flightlevel);
                    // Even after the fallback, the flag is raised, so a level absent from the
                    // optimization result still completes the initial setup.
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.FlightLevelSelectedByRoute);
                    has_set_flightlevel = true;
                }
            }

            else if (FlightLevelShouldBeSetBy_Default())
            {
                // Same lookup and validity check as the forced-optimal branch. It differs only in
                // the info message sent.
                OptFlightlevel selectedFlightLevelOpt = FlightDataController?.FlightLog?.FlightLevelOptimizationData?.MainData?.GetValidLowestCostEntry();
                if (selectedFlightLevelOpt != null && FlightDataController.FlightSpec.IsValidFlightLevel(selectedFlightLevelOpt.FlightLevel))
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Info,
                    string.Format(Strings.FlightgViewModel_SelectedOptFLSetByDefaulting, selectedFlightLevelOpt.FlightLevel),
                    FlightDataController?.FlightSpec?.UniqueId);
                    SetSelectedOptFL(selectedFlightLevelOpt, EFlightLevelSource.OptimalWithCheckedRouteRestrictions);
                    has_set_flightlevel = true;
                }
            }

            // The flag is only ever raised here, never cleared, so a later call that selects
            // nothing leaves an earlier true value in place.
            if (has_set_flightlevel)
            {
                FlightDataController.HasInitialFlightLevelBeenSet = true;
            }
        }

        #endregion

        /// <summary>
        /// Matches the observer update shape: source subject, raised event and its arguments,
        /// returning a bool.
        /// </summary>
        protected delegate bool updateDelegate(ISubject source, IEvent raisedEvent, EventArgs args);
    }
}
