/*
 * Describes one aircraft record; every property is settable, including the user linked to that
 * aircraft.
 */
using System;
using ASInterfaces.UserInterfaces;

namespace AircraftConfiguration.DataAccess
{
    internal interface IAircraftInfoData
    {
        string AircraftName { get; set; }
        string AircraftDirectory { get; set; }
        string Ver { get; set; }
        string Type { get; set; }
        string Tail { get; set; }
        IUser User { get; set; }
    }
}
