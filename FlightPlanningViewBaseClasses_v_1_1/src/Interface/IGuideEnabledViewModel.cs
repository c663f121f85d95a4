/*
 * Contract for view models in the step guide: they are told the selected step, may refuse Next or
 * Previous moves, and report their ValidationState.
 */
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;

namespace SelnoTix.FlightPlanningViewBaseClasses.Interface
{
    public enum GuideItemChange
    {
        Next,
        Previous
    };

    public interface IGuideEnabledViewModel
    {
        void SelectedGuideItemChanged(GuideItemTypes selectedGuideType);

        bool CanAcceptGuideChange(GuideItemChange guideChange);

        ValidationState GetValidationState();
    }
}
