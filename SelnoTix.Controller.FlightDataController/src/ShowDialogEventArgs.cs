/*
 * Carries what a dialog request needs: message, title, optional additional text with its read-only
 * flag and vertical scroll bar visibility, severity, buttons, width, free-form data and a callback
 * for the user's result.
 */
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.Linq;

namespace SelnoTix.Controller.FlightDataController
{
    public class ShowDialogEventArgs : EventArgs
    {
        /// <summary>
        /// A handler for the response from the dialog. 
        /// </summary>
        public Action<UserInteractionResults> CallBack;

        public object Data;

        public string Message;

        public string Title;

        public string AdditionalInfo;

        public bool AdditionalInfoIsReadOnly;
        public System.Windows.Controls.ScrollBarVisibility AdditionalInfoVerScrollBarVisibility;

        public SeverityLevel Severity;

        public GeneralWarningDialogButtons Buttons;

        public int Width;

    }
}
