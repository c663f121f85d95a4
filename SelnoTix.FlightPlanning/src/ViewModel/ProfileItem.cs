/*
 * Holds one row of a flight profile: a node with its distance, flight level and time.
 */
namespace SelnoTix.FlightPlanning.ViewModel
{
    using System;

    public class ProfileItem
    {
        public string Node { get; set; }

        public int Distance { get; set; }

        public int Flightlevel { get; set; }

        public DateTime Time { get; set; }
    }
}
