/*
 * Represents a passenger as a person whose type defaults to Adult unless given.
 */
using AircraftFoundation;

namespace SelnoTix.Legacy
{
    public class clsAcftPax : clsPerson
    {
        public clsAcftPax() : this(PersonType.Adult){}

        public clsAcftPax(PersonType Type)
        {
            base.Type = Type;
        }
    }
}
