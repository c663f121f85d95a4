/*
 * Asks the user for a draft flight file as soon as the module is built, loads it with
 * MLoadFlightplanCommand, and shows it in a FlightView bound to a FlightViewModel whose ribbon
 * items become the module's ribbon. The file dialog, loading and view setup all happen in one pass
 * from the constructor. A cancelled dialog, or a load that yields no EFlightSpecification, leaves
 * Content unset. Load errors show a warning box and are logged. The wait cursor is cleared whether
 * loading succeeds or fails.
 */
using System;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using Infrastructure.BaseClasses;
using Infrastructure.Interfaces;
using SelnoTix.Domain.DraftFlight;
using SelnoTix.Domain.DraftFlight.Entity;
using Microsoft.Win32;
using System.Windows.Input;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASPerformanceReport;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIUtilities.ASMessageBox;
using Infrastructure.EnviromenteCheck;
using Infrastructure.Utility;

namespace SelnoTix.FlightPlanning
{
    public class DraftFlightModule : BaseUserDependentModule
    {
        private ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(DraftFlightModule));

        public DraftFlightModule(IModuleSpecification specification, IUser user) : base(specification, user)
        {
            // AssociatedUser must be set before OpenDraftFlightModule runs, because the load
            // command is built with it.
            AssociatedUser = user;
            // Because the dialog opens here, creating this module blocks until the user picks a
            // file or cancels.
            OpenDraftFlightModule();
        }

        public void OpenDraftFlightModule()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".fplx";
            dlg.Filter = @"PPS Draft Flights|*.fplx";
            dlg.Title = Strings.DraftFlightModule_OpenDialogTitle;
            var result = dlg.ShowDialog();
            // ShowDialog returns a bool?, and only an explicit true continues. False or null, as
            // on cancel, skips loading entirely.
            if (result.HasValue && result == true)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                try
                {
                    EDraftFlightMetaData metaData;
                    // The "as" cast gives null when the command returns something other than an
                    // EFlightSpecification. In that case no view is built and no message is shown.
                    var flight = new MLoadFlightplanCommand(AssociatedUser, dlg.FileName).Execute(out metaData) as EFlightSpecification;
                    if (flight != null)
                    {
                        flight.ApplicationVersion = ModuleSpecification.PPS8ProgramVersion;

                        Content = new FlightView();

                        //Configure view model
                        var viewModel = new FlightViewModel(this, flight, false);
                        // The metadata read from the file is handed to the view model after
                        // construction, so it is in place before the view model becomes the
                        // DataContext.
                        viewModel.SetDraftFlightMetaData(metaData);

                        Content.DataContext = viewModel;
                        RibbonContent = viewModel.RibbonItems;
                        RibbonContextTitle = "Flight Planning";
                    }
                }
                catch (Exception ex)
                {
                    // The cursor is reset before the modal message box so the box does not show a
                    // wait cursor. The finally block resets it again on every path.
                    Mouse.OverrideCursor = null;
                    WpfMessageBox.Show(ErrorStrings.WARN_OPEN_DRAFTFLIGHT_FAILURE, "Error", System.Windows.MessageBoxButton.OK,
                           MessageBoxImage.Warning);
                    s_Log.Warning(ErrorStrings.WARN_OPEN_DRAFTFLIGHT_FAILURE, ex);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }
    }
}
