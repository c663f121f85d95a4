using System;
using System.Linq;

namespace SelnoTix.FlightPlanning.Layout
{
    /// <summary>
    /// Coordinates loading, saving, resetting and deleting screen layouts. The view answers the
    /// events by applying or capturing the layout.
    /// </summary>
    internal interface ILayoutHandler
    {

        /// <summary>
        /// Announces that the layout is ready to be applied to the flight planning view
        /// </summary>
        event Delegates.LayoutReadyToApplyEventDelegate LayoutReadyToApply;

        /// <summary>
        /// Announces that the layout is ready to be captured from the flight planning view
        /// </summary>
        event Delegates.LayoutReadyToCaptureEventDelegate LayoutReadyToCapture;

        /// <summary>
        /// Takes the client-area height before the width, which is the same order as
        /// ILayoutsProvider.UpdateScreenSize.
        /// </summary>
        void SetInitialLayout(double actualHeight, double actualWidth);

        void SetActiveLayout(string layoutName);

        void SaveCapturedLayout(string data, string name);

        bool CanLoadLayout();

        bool CanResetCurrentLayout();

        void ResetCurrentLayout();

        bool CanDeleteCurrentLayout();

        void DeleteCurrentLayout();

        /// <summary>
        /// The name is passed on to the LayoutReadyToCapture subscribers, which capture the view
        /// and save it under that name.
        /// </summary>
        void RaiseEventLayoutReadyToCapture(string name);

        PopupLoadLayoutViewModel CreatePopupLoadLayoutViewModel();

        PopupSaveLayoutViewModel CreatePopupSaveLayoutViewModel();
        void InsertBannerId(Guid uniqueId);
    }
}
