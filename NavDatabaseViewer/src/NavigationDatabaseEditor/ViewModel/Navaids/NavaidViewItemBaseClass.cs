/*
 * Declares the members that the NDB, VHF navaid, waypoint and terminal-point view items each map
 * onto their own database entity, so callers can handle all four through one base type.
 */
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavigationDatabaseEditor.ViewModel.Navaids
{
    public abstract class NavaidViewItemBaseClass
    {
        public abstract ISphericalCoordinate Position { get; }
        public abstract string Identifier { get; }
        public abstract string Name { get; }
        public abstract string FIR { get; }
        public abstract string UIR { get; }
        public abstract string ICAO { get; }
        public abstract int Id { get; }
        public abstract int PointId { get; }
        public abstract double MagneticVariation { get; }
        public abstract string Frequency { get; }
        /// <summary>
        /// The only settable member. The terminal-point item ignores writes and reports true.
        /// </summary>
        public abstract bool IsTerminalPoint { get; set; }
        public abstract IPoint Point { get; }

    }
}
