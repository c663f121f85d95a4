/*
 * Backs a modal warning dialog. SetDialog loads a ShowDialogEventArgs and refreshes every binding,
 * and the display properties read from it, with fallbacks when none is loaded. Each button command
 * goes through Answer, which hides the dialog, clears it and then calls its call back with the
 * chosen result. Visibility is set separately through ShowDialog. The controller reference is only
 * stored and released.
 */
using System;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The general warning dialog of the flight view: title, message and additional information of
    /// a ShowDialogEventArgs, with OK or Yes/No buttons that hand the answer to its call back and
    /// close the dialog.
    /// </summary>
    public class GeneralWarningDialogViewModel : ASViewModelBase, IDisposable
    {
        private CFlightDataController m_FlightDataController;
        private ShowDialogEventArgs m_Dialog;
        private bool m_ShowDialog;

        public GeneralWarningDialogViewModel(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController;
            OKCommand = new RelayCommand(() => Answer(UserInteractionResults.OKSelected));
            YesCommand = new RelayCommand(() => Answer(UserInteractionResults.YesSelected));
            NoCommand = new RelayCommand(() => Answer(UserInteractionResults.NoSelected));
        }

        public RelayCommand OKCommand { get; }
        public RelayCommand YesCommand { get; }
        public RelayCommand NoCommand { get; }

        public bool ShowDialog
        {
            get { return m_ShowDialog; }
            set { Set(() => ShowDialog, ref m_ShowDialog, value); }
        }

        public string Title => m_Dialog?.Title;
        public string Message => m_Dialog?.Message;
        public string AdditionalInfo => m_Dialog?.AdditionalInfo;
        /// <summary>
        /// With no dialog loaded, the fallbacks are: additional info read-only, vertical scroll bar
        /// Auto, default severity, and OK-only buttons.
        /// </summary>
        public bool AdditionalInfoIsReadOnly => m_Dialog?.AdditionalInfoIsReadOnly ?? true;
        public ScrollBarVisibility AdditionalInfoVerScrollBarVisibility => m_Dialog?.AdditionalInfoVerScrollBarVisibility ?? ScrollBarVisibility.Auto;
        public SeverityLevel Severity => m_Dialog?.Severity ?? default(SeverityLevel);
        public bool IsYesNo => m_Dialog?.Buttons == GeneralWarningDialogButtons.YesNo;
        /// <summary>
        /// A zero or negative width falls back to 400. For example, Width 0 gives 400 and Width 650
        /// stays 650.
        /// </summary>
        public int Width => m_Dialog == null || m_Dialog.Width <= 0 ? 400 : m_Dialog.Width;

        public void SetDialog(ShowDialogEventArgs dialog)
        {
            m_Dialog = dialog;
            // An empty property name tells bindings that every property changed, so one call
            // refreshes all display values. This does not set ShowDialog.
            RaisePropertyChanged(string.Empty);
        }

        private void Answer(UserInteractionResults result)
        {
            ShowDialog = false;
            // The call back is taken and the dialog cleared before invoking it. A call back that
            // loads a new dialog through SetDialog therefore keeps that dialog. The old dialog is
            // already hidden when the call back runs.
            var callBack = m_Dialog?.CallBack;
            m_Dialog = null;
            // With no dialog loaded, a button only hides the dialog.
            callBack?.Invoke(result);
        }

        public void Dispose()
        {
            m_Dialog = null;
            m_FlightDataController = null;
        }
    }
}
