/*
 * Holds one airport record: Id, Name, Iata and FIR codes, a clsPosition carrying the elevation,
 * var, RwyL and two flags. The full constructor goes through Initialize, which builds the position
 * from latitude and longitude. The shorter constructors set only Id and optionally Position, so
 * Position stays null when they are used without one.
 */
using System;
using SelnoTix.Legacy.Navigation;


namespace SelnoTix.Legacy.NavItems
{
    public class clsAPT
    {
        private long pMapid;
        public clsPosition Position { get; set; }
        public int var { get; set; }
        public int RwyL { get; set; }
        public string Id { get; set; }
        public string Name { get; set; } = "";
        public string Iata { get; set; } = "";
        public bool IFR { get; set; }
        public bool AirportOfEntry { get; set; }
        public string FIR { get; set; } = "";
        /// <summary>
        /// Computed from FIR on every read and never stored: "XYZW" gives "XY", while a null, empty
        /// or one-character FIR gives an empty string.
        /// </summary>
        public string Icao
        {
            get
            {
                if (string.IsNullOrEmpty(FIR))
                    return string.Empty;
                if (FIR.Length < 2)
                    return string.Empty;

                return FIR.Substring(0, 2);
            }
        }

        public clsAPT()
        {
        }

        public clsAPT(string Id)
        {
            this.Id = Id;
        }

        public clsAPT(clsPosition Position, string Id)
        {
            this.Id = Id;
            this.Position = Position;
        }

        public clsAPT(string Id, double Lat, double Lon, int Var, string Name, short Elev, int RwyL, string Iata, string FIR, bool IFR, bool AirportOfEntry)
        {
            Initialize(Id, Lat, Lon, Var, Name, Elev, RwyL, Iata, FIR, IFR, AirportOfEntry);
        }

        /// <summary>
        /// Elevation is set on the newly built position, so it is lost if Position is later
        /// replaced. Any failure is rethrown, wrapped in an Exception whose message is the class
        /// tag.
        /// </summary>
        private void Initialize(string Id, double Lat, double Lon, int Var, string Name, short Elev, int RwyL, string Iata, string FIR, bool IFR, bool AirportOfEntry)
        {
            try
            {
                this.Id = Id;
                this.Position = new clsPosition(Lat, Lon);
                this.Position.Elevation = Elev;
                this.var = Var;
                this.Name = Name;
                this.RwyL = RwyL;
                this.Iata = Iata;
                this.FIR = FIR;
                this.IFR = IFR;
                this.AirportOfEntry = AirportOfEntry;
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAPT", ex);
            }
        }
    }
}
