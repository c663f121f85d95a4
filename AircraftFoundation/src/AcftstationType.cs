/*
 * Lists what an aircraft loading station can hold, including nothing.
 */
namespace AircraftFoundation
{
    public enum AcftstationType
    {
        Empty, Crew, Passenger, Luggage, Fuel
    }

}
