/*
 * Turns an aircraft's data into what the viewer's tabs bind to: one view model per profile of each
 * kind, all built once in the constructor. It also offers a command that hands the aircraft to
 * whoever handles EditAircraftEvent. The lists are not rebuilt if the data changes later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.DescentProfiles;
using SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles;
using SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    /// <summary>
    /// View model of the tabbed aircraft viewer: the aircraft's data and one grid view model per
    /// climb, cruise, descent, holding and ETOPS profile; EditAircraftCommand asks the host to
    /// open the aircraft in the editor.
    /// </summary>
    public class AircraftViewerViewModel : ASViewModelBase
    {
        public AircraftViewerViewModel(AircraftViewerAircraftData aircraftData)
        {
            // aircraftData itself must not be null. Its Type, profile lists and certifications may
            // be null.
            AircraftData = aircraftData;
            // This is null when the aircraft has no type; the holding and ETOPS view models
            // receive it as is.
            var weightUnit = aircraftData.Type?.WeightUnit;
            // A missing profile list becomes an empty list rather than null, so the view can bind
            // to every tab without null checks.
            ClimbProfiles = (aircraftData.ClimbProfiles ?? Enumerable.Empty<AircraftViewerClimbProfileData>()).Select(p => new AircraftClimbProfileViewModel(p)).ToList();
            CruiseProfiles = (aircraftData.CruiseProfiles ?? Enumerable.Empty<AircraftViewerCruiseProfileData>()).Select(p => new AircraftCruiseProfileViewModel(p)).ToList();
            DescentProfiles = (aircraftData.DescentProfiles ?? Enumerable.Empty<AircraftViewerDescentProfileData>()).Select(p => new AircraftDescentProfileViewModel(p)).ToList();
            HoldingProfiles = (aircraftData.HoldingProfiles ?? Enumerable.Empty<AircraftViewerHoldingProfileData>()).Select(p => new AircraftHoldingProfileViewModel(p, weightUnit)).ToList();
            ETOPSProfiles = (aircraftData.ETOPSProfiles ?? Enumerable.Empty<AircraftViewerETOPSProfileData>()).Select(p => new AircraftETOPSProfileViewModel(p, weightUnit)).ToList();
            // With no subscriber the command does nothing. The event carries the same data object
            // this view model holds.
            EditAircraftCommand = new RelayCommand(() => EditAircraftEvent?.Invoke(this, new EditAircraftEventArgs(AircraftData)));
        }

        public event EventHandler<EditAircraftEventArgs> EditAircraftEvent;

        public AircraftViewerAircraftData AircraftData { get; }
        public List<AircraftClimbProfileViewModel> ClimbProfiles { get; }
        public List<AircraftCruiseProfileViewModel> CruiseProfiles { get; }
        public List<AircraftDescentProfileViewModel> DescentProfiles { get; }
        public List<AircraftHoldingProfileViewModel> HoldingProfiles { get; }
        public List<AircraftETOPSProfileViewModel> ETOPSProfiles { get; }
        public RelayCommand EditAircraftCommand { get; }

        /// <summary>True when the aircraft holds at least one ETOPS certification (the SIPOD tab needs one).</summary>
        public bool AreEtopsCertificationsDefined
        {
            // A null certification collection counts as none, and only entries of the ETOPS
            // certification type are counted.
            get { return AircraftData.AircraftCertifications?.OfType<AircraftViewerETOPSCertification>().Any() == true; }
        }
    }

    /// <summary>
    /// Carries the aircraft that a handler should open for editing.
    /// </summary>
    public class EditAircraftEventArgs : EventArgs
    {
        public EditAircraftEventArgs(AircraftViewerAircraftData aircraftData)
        {
            AircraftData = aircraftData;
        }

        public AircraftViewerAircraftData AircraftData { get; }
    }
}
