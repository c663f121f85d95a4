/*
 * Registers guide-enabled view models under a GuideItemTypes entry, either as an instance or
 * through a Func factory with an optional forceRefresh; both overloads accept an optional
 * viewActivator action.
 */
namespace SelnoTix.FlightPlanning.ViewModel
{
    using FlightPlanningViewBaseClasses.Enums;
    using FlightPlanningViewBaseClasses.Interface;
    using System;

    public interface IGuideItemViewModel
    {
        void RegisterViewModel(IGuideEnabledViewModel viewModel, GuideItemTypes type, Action viewActivator = null);

        void RegisterViewModel(Func<IGuideEnabledViewModel> viewModel, GuideItemTypes type, bool forceRefresh = false, Action viewActivator = null);

        void UnregisterViewModel(IGuideEnabledViewModel viewModel);
    }
}
