using System;
using ASInterfaces.UserInterfaces;
using MvvmFoundation;

namespace AircraftConfiguration.DataAccess
{
    /// <summary>
    /// Instance of Aircraft
    /// </summary>
    internal class AircraftInfoData : AbstractObservableObject, IAircraftInfoData
    {
        /// <summary>
        /// Filled through object initializers in DataProvider. The setters raise no change
        /// notification, so bound views won't see later assignments.
        /// </summary>
        public AircraftInfoData()
        {
        }
        /// <summary>
        /// Aircraft Name
        /// </summary>
        public string AircraftName { get; set; }

        /// <summary>
        /// Aircraft Directory
        /// </summary>
        public string AircraftDirectory { get; set; }

        /// <summary>
        /// Aircraft version
        /// </summary>
        public string Ver { get; set; }

        /// <summary>
        /// Aircraft Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Aircraft Tail
        /// </summary>
        public string Tail { get; set; }


        /// <summary>
        /// The user whose application instance supplied this aircraft.
        /// </summary>
        public IUser User { get; set; }
    }
}
