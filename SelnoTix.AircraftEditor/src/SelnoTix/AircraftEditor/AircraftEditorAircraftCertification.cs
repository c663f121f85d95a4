/*
 * Abstract base for aircraft certifications, holding a name plus emergency flight distance and
 * time as unit values. It also offers integer views of these in nautical miles and minutes for
 * editing.
 */
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using SelnoTix.Utility.ASUnits;
using GalaSoft.MvvmLight;

namespace SelnoTix.AircraftEditor
{
    public abstract class AircraftEditorAircraftCertification : ViewModelBase
    {
        public string CertificationName { get; set; }
        public ASLength EmergencyFlightDistance { get; set; }
        public int EmergencyFlightDistanceValue
        {
            // Rounds half away from zero, so 2.5 NM shows as 3. Reading needs
            // EmergencyFlightDistance set.
            get => (int)System.Math.Round(EmergencyFlightDistance.InNauticalMiles(), 0, System.MidpointRounding.AwayFromZero);
            set
            {
                EmergencyFlightDistance = ASLength.Create(new NauticalMile(), value);
                RaisePropertyChanged(nameof(EmergencyFlightDistanceValue));
            }
        }
        public ASTime EmergencyFlightTime { get; set; }
        public int EmergencyFlightTimeValue
        {
            // Same rounding in minutes: 44.5 shows as 45.
            get => (int)System.Math.Round(EmergencyFlightTime.InMinutes(), 0, System.MidpointRounding.AwayFromZero);
            set
            {
                EmergencyFlightTime = ASTime.Create(value, new Minute());
                RaisePropertyChanged(nameof(EmergencyFlightTimeValue));
            }
        }
    }
}
