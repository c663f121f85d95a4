/*
 * Adds a crew weight to a compartment entry, validated on each assignment through the base class's
 * ValidateWeight with a three-character field limit and "Weight" as both error key and display
 * name. The new weight is stored and announced even when validation records an error.
 */
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorCrewCompartmentSpecification : AircraftEditorCompartmentSpecification
    {
        public AircraftEditorCrewCompartmentSpecification(int id, IMassUnit aircraftWeightUnit) : base(id, aircraftWeightUnit)
        {
            Weight = ASMass.Zero;
        }

        private int CrewWeightNumberOfChars => 3;

        private ASMass _weight;

        public ASMass Weight
        {
            get => _weight;
            set
            {
                ValidateWeight(value);

                _weight = value;
                RaisePropertyChanged("Weight");
            }
        }

        private void ValidateWeight(ASMass inputValue)
        {
            string propertyName = "Weight";

            string fieldFriendlyName = propertyName;
            ValidateWeight(inputValue, propertyName, fieldFriendlyName, CrewWeightNumberOfChars);
        }
    }
}
