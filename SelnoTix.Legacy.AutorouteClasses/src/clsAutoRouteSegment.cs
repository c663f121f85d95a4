/*
 * Holds one leg of an autoroute graph: its from and to points, distance, distance to destination,
 * flight-level data, airway and an optional SqlGeography shape. Constructors without an explicit
 * id derive it from the two point identifiers. Constructors without a distance leave Dist at 0.
 * Dispose only drops the two point references.
 */
using System;
using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;
using Microsoft.SqlServer.Types;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public class clsAutoRouteSegment : IDisposable
    {
        #region Public properties	
        public string Id
        {
            get;
            set;
        }

        public IPoint ToPoint
        {
            get;
            set;
        }

        public IPoint FromPoint
        {
            get;
            set;
        }

        public double Dist
        {
            get;
            set;
        }

        public double DistanceToDest
        {
            get;
            set;
        }

        public AutorouteCalcMethod CalcMethod
        {
            get;
            set;
        }

        public int Flightlevel
        {
            get;
            set;
        }

        public int ATCFlightlevel
        {
            get;
            set;
        }

        public ASType Type
        {
            get;
            set;
        }

        public string Airway
        {
            get;
            set;
        }

        public int MinFL
        {
            get;
            set;
        }

        /// <summary>
        /// MinFL defaults to 0 and MaxFL to 999, so a new segment spans 0 to 999 until either is
        /// set.
        /// </summary>
        public int MaxFL { get; set; } = 999;

        public List<string> CruiseTables
        {
            get;
            set;
        }

        public bool HasAwyConnection
        {
            get;
            set;
        }

        public bool IsArrivalRoute
        {
            get;
            set;
        }

        public SqlGeography Shape
        {
            get;
            set;
        }
        #endregion		
        #region Initialization
        /// <summary>
        /// Leaves every property at its default, including a null Id, null points and null
        /// CruiseTables.
        /// </summary>
        public clsAutoRouteSegment()
        {
        }

        public clsAutoRouteSegment(string Id, IPoint FromPoint, IPoint ToPoint, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type) : this()
        {
            // Dist starts at 0 here, so it stays 0 until something assigns it.
            Initialize(Id, FromPoint, ToPoint, 0, CalcMethod, Flightlevel, ATCFlightlevel, Type);
        }

        public clsAutoRouteSegment(string Id, IPoint FromPoint, IPoint ToPoint, double Dist, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type) : this()
        {
            Initialize(Id, FromPoint, ToPoint, Dist, CalcMethod, Flightlevel, ATCFlightlevel, Type);
        }

        /// <summary>
        /// The id comes from GetKey; for example, points ABC and XYZ give "ABC-XYZ". Both points
        /// must be non-null, or reading Identifier throws.
        /// </summary>
        public clsAutoRouteSegment(IPoint FromPoint, IPoint ToPoint, double Dist, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type) : this()
        {
            Initialize(GetKey(FromPoint, ToPoint), FromPoint, ToPoint, Dist, CalcMethod, Flightlevel, ATCFlightlevel, Type);
        }

        public clsAutoRouteSegment(IPoint FromPoint, IPoint ToPoint, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type) : this()
        {
            Initialize(GetKey(FromPoint, ToPoint), FromPoint, ToPoint, 0, CalcMethod, Flightlevel, ATCFlightlevel, Type);
        }

        /// <summary>
        /// Shared by all four constructors so that every field is assigned in one place; the
        /// constructors differ only in whether Id and Dist are supplied.
        /// </summary>
        private void Initialize(string Id, IPoint FromPoint, IPoint ToPoint, double Dist, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type)
        {
            this.Id = Id;
            this.FromPoint = FromPoint;
            this.ToPoint = ToPoint;
            this.Dist = Dist;
            this.CalcMethod = CalcMethod;
            this.Flightlevel = Flightlevel;
            this.ATCFlightlevel = ATCFlightlevel;
            this.Type = Type;
        }
        #endregion
        #region Overridden methods
        /// <summary>
        /// Keys depend on direction: A to B gives "A-B" and B to A gives "B-A". A null identifier
        /// concatenates as empty, giving for example "-XYZ".
        /// </summary>
        public string GetKey(IPoint FromPoint, IPoint ToPoint)
        {
            return FromPoint.Identifier + "-" + ToPoint.Identifier;
        }

        /// <summary>
        /// Produces a diagnostic string showing each end's identifier, ICAO-formatted position, FIR
        /// and PointId. Both points and their positions must be non-null.
        /// </summary>
        public override string ToString()
        {
            return FromPoint.Identifier + " (" + FromPoint.Position.ToIcaoString() + " - " + FromPoint.FIR + " - " + FromPoint.PointId + ") - " + ToPoint.Identifier + " (" + ToPoint.Position.ToIcaoString() + " - " + ToPoint.FIR + " - " + ToPoint.PointId + ")";
        }
        #endregion

        /// <summary>
        /// Clears only the point references; Shape, CruiseTables and the numeric fields are left
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            FromPoint = null;
            ToPoint = null;
        }
    }
}
