using SelnoTix.Utility.ASUnits;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData
{
    /// <summary>
    /// Generic interface that separates compartment specification from the rest of the aircraft
    /// viewer model
    /// </summary>
    public interface IAircraftCompartmentSpecification
    {
        /// <summary>
        /// Compartment ID (transient)
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Compartment identifier
        /// </summary>
        string Identifier { get; set; }
        
        /// <summary>
        /// Compartment station (distance from datum, positive is aft, negative is fwd)
        /// </summary>
        Measurement<IUnit> Station { get; set; }
    }
}
