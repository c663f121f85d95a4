/*
 * Exposes a holding profile for binding. It reads and writes the shared data object directly,
 * raising a notification on each set. The list of rows is returned as the data object's own list.
 * The aircraft's mass unit drives the fuel deviation label and the rounding helper for derived
 * classes.
 */
using System;
using System.Collections.Generic;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles
{
    public class AircraftHoldingProfileViewModel : ViewModelBase
    {
        private AircraftViewerHoldingProfileData holdingProfile { get; }

        public List<AircraftViewerHoldingPerformanceData> PerformanceData => holdingProfile.PerformanceData;

        public AircraftHoldingProfileViewModel(AircraftViewerHoldingProfileData holdingProfile,
            IMassUnit aircraftWeightUnit)
        {
            this.holdingProfile = holdingProfile;
            AircraftWeightUnit = aircraftWeightUnit;
        }

        public string ProfileName
        {
            get { return holdingProfile.Name; }
            set
            {
                holdingProfile.Name = value;
                RaisePropertyChanged(nameof(ProfileName));
            }
        }

        public IMassUnit AircraftWeightUnit { get; }

        /// <summary>
        /// Inserts the unit abbreviation into a resource format string; the string must contain a
        /// {0} placeholder for the unit to appear.
        /// </summary>
        public string FuelDeviationLabel =>
            String.Format(Strings.AircraftViewer_HoldingFuelDeviationLabel, AircraftWeightUnit.Abrevation);

        public ASMass HoldingBasicMass
        {
            get { return holdingProfile.HoldingBasicMass; }
            set
            {
                holdingProfile.HoldingBasicMass = value;
                RaisePropertyChanged(nameof(HoldingBasicMass));
            }
        }

        public ASMass FuelDeviationPer1000
        {
            get { return holdingProfile.FuelDeviationPer1000MassUnits; }
            set
            {
                holdingProfile.FuelDeviationPer1000MassUnits = value;
                RaisePropertyChanged(nameof(FuelDeviationPer1000));
            }
        }

        /// <summary>
        /// Converts to the aircraft unit and rounds halves away from zero, so 2.5 gives 3 and -2.5
        /// gives -3. The cast to int assumes the value fits in an int.
        /// </summary>
        protected int RoundedMassInAircraftUnit(ASMass mass)
        {
            var massInAircraftUnit = mass.In(AircraftWeightUnit);
            return (int)Math.Round(massInAircraftUnit, 0, MidpointRounding.AwayFromZero);
        }
    }
}
