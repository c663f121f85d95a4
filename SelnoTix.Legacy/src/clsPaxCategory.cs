using AircraftFoundation;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// The number of passengers of one person type on board.
    /// </summary>
    public class clsPaxCategory
    {
        public PersonType Type;
        public int Number;

        public clsPaxCategory(PersonType Type)
        {
            this.Type = Type;
        }
    }
}
