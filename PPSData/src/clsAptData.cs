/*
 * Holds one airport's identity, position, magnetic variation and runway data, filled by the
 * constructor. Lat and Lon are stored both as properties and inside a clsPosition built from them,
 * along with the elevation. UI_Position and UI_Var format values for display.
 */
using SelnoTix.Legacy.Navigation;
using System;

namespace PPSData
{
    public class clsAptData
    {
        private clsPosition pPosition;
        private int pVar;

        public clsPosition Position { get => pPosition; set => pPosition = value; }

        public string ID { get; set; }

        public float Lat { get; set; }

        public float Lon { get; set; }

        public int Var { get => pVar; set => pVar = value; }

        public int RwyL { get; set; }

        public string Name { get; set; }

        public string Dame { get; set; }

        public string Iata { get; set; }

        public bool IFR { get; set; }

        public bool AirportOfEntry { get; set; }

        /// <summary>
        /// Position must be non-null. The constructor sets it, but the setter can replace it with
        /// null.
        /// </summary>
        public string UI_Position { get { return pPosition.ToString(clsPosition.PositionFormats.Degrees); } }
        /// <summary>
        /// A negative value reads west: -3 gives "W 3", while 0 and positive values give "E 0" or
        /// "E 4".
        /// </summary>
        public string UI_Var { get { if (pVar < 0) { return "W " + Math.Abs(pVar).ToString(); } else { return "E " + pVar.ToString(); } } }

        public string Fir { get; set; } = "";

        public clsAptData(string Id, float Lat, float Lon, int Var, string Name, int Elev, int RwyL, string Iata, string FIR, bool IFR, bool AirportOfEntry)
        {
            Initialize(Id, Lat, Lon, Var, Name, Elev, RwyL, Iata, FIR, IFR, AirportOfEntry);
        }

        /// <summary>
        /// Elev is kept only in Position.Elevation. Changing Lat or Lon afterwards does not update
        /// Position. Dame is not set here.
        /// </summary>
        private void Initialize(string Id, float Lat, float Lon, int Var, string Name, int Elev, int RwyL, string Iata, string FIR, bool IFR, bool AirportOfEntry)
        {
            try
            {
                ID = Id;
                this.Lat = Lat;
                this.Lon = Lon;
                Position = new clsPosition(this.Lat, this.Lon);
                Position.Elevation = Elev;
                this.Var = Var;
                this.Name = Name;
                this.RwyL = RwyL;
                this.Iata = Iata;
                Fir = FIR;
                this.IFR = IFR;
                this.AirportOfEntry = AirportOfEntry;
            }
            catch (Exception x)
            {
                throw new Exception("PPSData - clsAPTData", x);
            }
        }

        /// <summary>
        /// A shallow copy, so the clone and the original share the same clsPosition object.
        /// </summary>
        public clsAptData Clone()
        {
            return (clsAptData)this.MemberwiseClone();
        }
    }
}
