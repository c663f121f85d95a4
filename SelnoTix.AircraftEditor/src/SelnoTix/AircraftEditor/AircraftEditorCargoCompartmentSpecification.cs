/*
 * Cargo compartment specification that adds a maximum weight. The weight is validated through the
 * base class's ValidateWeight with a six-character limit under the name MaxWeight.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorCargoCompartmentSpecification : AircraftEditorCompartmentSpecification
    {
        private ASMass _maxWeight;
        public int MaxWeightNumberOfChars => 6;

        public AircraftEditorCargoCompartmentSpecification(int id, IMassUnit aircraftWeightUnit) : base(id, aircraftWeightUnit)
        {
            // Assigned through the property so the initial zero is validated and notified like any
            // later value.
            MaxWeight = ASMass.Zero;
        }

        public ASMass MaxWeight
        {
            get => _maxWeight;
            set
            {
                ValidateMaxWeight(value);
                _maxWeight = value;
                RaisePropertyChanged(nameof(MaxWeight));
            }
        }
        void ValidateMaxWeight(ASMass inputValue)
        {
            var propertyName = nameof(MaxWeight);
            var errorMessage = "Max weight";
            ValidateWeight(inputValue, propertyName, errorMessage, MaxWeightNumberOfChars);
        }
    }
}
