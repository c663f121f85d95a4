/*
 * Plain data types for navigation points. clsNAVItem holds the fields shared by every point.
 * clsVOR, clsNDB, clsTACAN, clsRVSM and clsUDWP add no members, so a point's kind is read only
 * from its runtime class. clsUDWPData is a separate record of the user waypoint file and does not
 * derive from clsNAVItem. It uses float for Var and Freq, where clsNAVItem uses int and double.
 */
using SelnoTix.Legacy.Navigation;

namespace SelnoTix.Legacy.NavItems
{
    /// <summary>A navigation point (fix or navaid) with the fields the navaid files carry.</summary>
    public class clsNAVItem
    {
        public string ID { get; set; }
        public clsPosition Position { get; set; }
        /// <summary>
        /// Text fields start empty rather than null, and the two entry/exit flags start as "0". So
        /// these string properties are never null unless a caller sets them to null.
        /// </summary>
        public string Icao { get; set; } = "";
        public string Name { get; set; } = "";
        public string Awy { get; set; } = "";
        public double Freq { get; set; }
        public int Var { get; set; }
        public string FIR { get; set; } = "";
        public string RVSMEnEx { get; set; } = "0";
        public string MNPSEnEx { get; set; } = "0";
        public int Number { get; set; }

        /// <summary>
        /// Leaves Position null; only the two-argument constructor sets it, after this one has set
        /// ID.
        /// </summary>
        public clsNAVItem(string Id)
        {
            this.ID = Id;
        }

        public clsNAVItem(clsPosition Position, string Id)
            : this(Id)
        {
            this.Position = Position;
        }

        public override string ToString()
        {
            // Any list or combo box that displays items through ToString shows only the ID.
            return ID;
        }
    }

    public class clsVOR : clsNAVItem
    {
        public clsVOR(clsPosition Position, string Id) : base(Position, Id) { }
    }

    public class clsNDB : clsNAVItem
    {
        public clsNDB(clsPosition Position, string Id) : base(Position, Id) { }
    }

    public class clsTACAN : clsNAVItem
    {
        public clsTACAN(clsPosition Position, string Id) : base(Position, Id) { }
    }

    /// <summary>RVSM entry/exit point.</summary>
    public class clsRVSM : clsNAVItem
    {
        public clsRVSM(clsPosition Position, string Id) : base(Position, Id) { }
    }

    /// <summary>User-defined waypoint.</summary>
    public class clsUDWP : clsNAVItem
    {
        public clsUDWP(clsPosition Position, string Id) : base(Position, Id) { }
    }

    /// <summary>A user-defined waypoint record of the user waypoint file.</summary>
    public class clsUDWPData
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public float Var { get; set; }
        public clsPosition Position { get; set; }
        public string Type { get; set; }
        public string FIR { get; set; }
        public string ICAO { get; set; }
        public string Awy { get; set; }
        public float Freq { get; set; }

        public clsUDWPData()
        {
        }

        /// <summary>
        /// ICAO and Freq are not among the arguments, so they stay null and 0.
        /// </summary>
        public clsUDWPData(string ID, string Name, float Var, double Lat, double Lon, short Elevation, string Type, string FIR, string Awy)
        {
            this.ID = ID;
            this.Name = Name;
            this.Var = Var;
            // Elevation is set through the initializer after clsPosition is built from Lat and
            // Lon.
            this.Position = new clsPosition(Lat, Lon) { Elevation = Elevation };
            this.Type = Type;
            this.FIR = FIR;
            this.Awy = Awy;
        }
    }
}
