/*
 * Abstract base for a specification that holds a station measurement and an identifier, from which
 * each subclass builds its structural item through GetSetupObject; it exposes its PropertyChanged
 * delegate and a transaction controller.
 */
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using SelnoTix.Utility.ASUnits;
using System.ComponentModel;

namespace SelnoTix.Domain.Aircraft
{
    public abstract class EStructuralItemSpecification : INotifyPropertyTransactionEnabledObject
    {
        public int Id { get; set; }
        private Measurement<IUnit> station;
        private string identifier;

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract EStructuralItem GetSetupObject();

        public EStructuralItemSpecification(Measurement<IUnit> station)
        {
            // Sets a no-op controller so the property has a value until a caller assigns another.
            TransactionController = new NoOpTransactionController();
            this.station = station;
        }

        public string Identifier { get => identifier; set => identifier = value; }
        public Measurement<IUnit> Station { get => station; set => station = value; }

        public PropertyChangedEventHandler GetPropertyEventHandler()
        {
            // Returns the event's raw delegate, which is null while nothing is subscribed.
            return PropertyChanged;
        }

        /// <summary>
        /// The controller is excluded from YAXLib serialization.
        /// </summary>
        [YAXLib.YAXDontSerializeAttribute]
        public ITransactionController TransactionController { get; set; }
    }
}
