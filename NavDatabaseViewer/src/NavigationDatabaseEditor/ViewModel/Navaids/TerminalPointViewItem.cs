/*
 * Adapts a terminal-point entity to the shared navaid row shape, with the same empty, zero or null
 * fallbacks when no entity is wrapped. It adds the owning airport, the raw point type and a
 * settable Navaid reference. Unlike the other view items, it always reports itself as a terminal
 * point.
 */
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavigationDatabaseEditor.ViewModel.Navaids
{
    public class TerminalPointViewItem : NavaidViewItemBaseClass
    {
        /// <summary>
        /// Null is accepted, and every property then returns its fallback.
        /// </summary>
        public TerminalPointViewItem(ETerminalPoint terminalPoint)
        {
            TerminalPoint = terminalPoint;
        }

        #region Properties

        /// <summary>
        /// Set once by the constructor and never replaced.
        /// </summary>
        public ETerminalPoint TerminalPoint { get; }

        public override string Identifier
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.Identifier;
                }

                return string.Empty;
            }
        }

        public override string UIR
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.UIR;
                }

                return string.Empty;
            }
        }

        public override string FIR
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.FIR;
                }

                return string.Empty;
            }
        }

        public override ISphericalCoordinate Position
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.Position;
                }

                return null;
            }
        }

        public override string ICAO
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.ICAO;
                }

                return string.Empty;
            }
        }

        public override int Id
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.Id;
                }

                return 0;
            }
        }

        public override int PointId
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.PointId;
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns null when there is no entity, so callers reading the airport's members need a
        /// null check.
        /// </summary>
        public EAirport Airport
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.Airport;
                }

                return null;
            }

        }

        /// <summary>
        /// Zero is returned for a missing entity, and that cannot be told apart from a real zero
        /// variation.
        /// </summary>
        public override double MagneticVariation
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.MagneticVariation;
                }

                return 0;
            }

        }

        public override string Frequency
        {
            get
            {
                if (TerminalPoint != null)
                {
                    // Passed through as the entity stores it, without the numeric formatting the
                    // NDB and VHF items apply.
                    return TerminalPoint.Frequency;
                }

                return string.Empty;
            }

        }

        public override string Name
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The raw type code from the entity. No decoder is applied to it here.
        /// </summary>
        public string PointType
        {
            get
            {
                if (TerminalPoint != null)
                {
                    return TerminalPoint.PointType;
                }

                return string.Empty;
            }
        }


        /// <summary>
        /// Fixed at true. The setter discards any value, so assignments through the base type have
        /// no effect.
        /// </summary>
        public override bool IsTerminalPoint
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Null when the row wraps no entity.
        /// </summary>
        public override IPoint Point => TerminalPoint;

        /// <summary>
        /// An auto-property with no link to TerminalPoint. It stays null until a caller assigns it.
        /// </summary>
        public IPoint Navaid { get; set; }

        #endregion
    }
}
