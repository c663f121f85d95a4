
/*
 * Abstract base for load kinds, each giving a passenger count, a load amount and a formatted
 * label.
 */
namespace SelnoTix.FlightPlanning
{
    public abstract class LoadType
    {
        public const string LoadSeparator = ";";

        abstract public int PaxValue { get; set; }
        abstract public double LoadValue { get; set; }
        abstract public string LoadTypeText { get; }

        public abstract override string ToString();
    }
}
