using System;

using SelnoTix.Legacy.Navigation;

namespace WebAutorouteGenerator
{
    /// <summary>
    /// Summary description for clsAPTData.
    /// </summary>
    public class clsAptData
    {
        /// <summary>
        /// Position is built from Lat and Lon only in Initialize. Setting Lat or Lon later does not
        /// update Position, and setting Position does not update them.
        /// </summary>
        private clsPosition pPosition;
        /// <summary>
        /// Position of the airport as a clsPosition
        /// </summary>
        public clsPosition Position { get { return pPosition; } set { pPosition = value; } }

        private string pId;
        /// <summary>
        /// Airport ID or ICAO code
        /// </summary>
        public string ID
        {
            get { return pId; }
            set
            {
                pId = value;
            }
        }

        private float pLat;
        /// <summary>
        /// Airport position latitude
        /// </summary>
        public float Lat
        {
            get { return pLat; }
            set
            {
                pLat = value;
            }
        }

        private float pLon;
        /// <summary>
        /// Airport position longitude
        /// </summary>
        public float Lon
        {
            get { return pLon; }
            set
            {
                pLon = value;
            }
        }

        /// <summary>
        /// A negative value means west and a positive value means east, as UI_Var shows.
        /// </summary>
        private short pVar;
        /// <summary>
        /// Airport magnetic variation
        /// </summary>
        public short Var
        {
            get { return pVar; }
            set
            {
                pVar = value;
            }
        }

        private short pRwyL;
        /// <summary>
        /// Length of longest runway in feet.
        /// </summary>
        public short RwyL
        {
            get { return pRwyL; }
            set
            {
                pRwyL = value;
            }
        }

        private string pName;
        /// <summary>
        /// Airport full name
        /// </summary>
        public string Name
        {
            get { return pName; }
            set
            {
                pName = value;
            }
        }

        /// <summary>
        /// Dame holds the country code.
        /// </summary>
        private string pDame;
        /// <summary>
        /// Country code for airport.
        /// </summary>
        public string Dame
        {
            get { return pDame; }
            set { pDame = value; }
        }

        private string pIata;
        /// <summary>
        /// IATA 3-letter aiport code, used as airport identifier for domestic flights.
        /// </summary>
        public string Iata
        {
            get { return pIata; }
            set
            {
                pIata = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string rather than null when it is never set.
        /// </summary>
        private string pFIR = "";
        /// <summary>
        /// The closest FIR name.
        /// </summary>
        public string Fir
        {
            get { return pFIR; }
            set { pFIR = value; }
        }

        private bool pIFR;
        /// <summary>
        /// True if Airport accepts IFR. False otherwise
        /// </summary>
        public bool IFR
        {
            get { return pIFR; }
            set
            {
                pIFR = value;
            }
        }

        private bool pAirportOfEntry;
        /// <summary>
        /// True if Airport is Airport of entry. False otherwise
        /// </summary>
        public bool AirportOfEntry
        {
            get { return pAirportOfEntry; }
            set
            {
                pAirportOfEntry = value;
            }
        }

        /// <summary>
        /// Returns position formatted to degminsec style.
        /// Only for use in display of an airport in the GUI.
        /// </summary>
        public string UI_Position
        {
            // Throws a NullReferenceException if Position has been set to null.
            get { return pPosition.ToString((clsPosition.PositionFormats.DegMinSec)); }
        }

        /// <summary>
        /// Returns the variation value as "W xxx" or "E xxx".
        /// Only for display purposes in the GUI.
        /// </summary>
        /// <value>Variation as a string</value>
        public string UI_Var
        {
            get
            {
                if (pVar < 0)
                {
                    // Example: -3 gives "W 3", and 0 gives "E 0".
                    return "W " + Math.Abs(pVar).ToString();
                }
                else
                {
                    return "E " + pVar.ToString();
                }
            }
        }

        /// <summary>
        /// Special constructor for airports read from RTE files.
        /// </summary>
        /// <param name="Id">Id</param>
        /// <param name="Lat">Lat</param>
        /// <param name="Lon">Lon</param>
        /// <param name="Var">Var</param>
        /// <param name="Name">Name</param>
        /// <param name="Elev">Elev</param>
        /// <param name="RwyL">RwyL</param>
        /// <param name="Iata">Iata</param>
        /// <param name="FIR">FIR</param>
        /// <param name="IFR">IFR</param>
        /// <param name="AirportOfEntry">AirportOfEntry</param>
        public clsAptData(string Id, float Lat, float Lon, short Var, string Name, short Elev, short RwyL, string Iata, string FIR, bool IFR, bool AirportOfEntry)
        {
            Initialize(Id, Lat, Lon, Var, Name, Elev, RwyL, Iata, FIR, IFR, AirportOfEntry);
        }

        /// <summary>
        /// Elevation is stored only on Position. There is no separate property for it.
        /// </summary>
        private void Initialize(string Id, float Lat, float Lon, short Var, string Name,
                                  short Elev, short RwyL, string Iata, string FIR, bool IFR, bool AirportOfEntry)
        {
            try
            {
                this.ID = Id;
                this.Lat = Lat;
                this.Lon = Lon;
                this.Position = new clsPosition(this.Lat, this.Lon);
                this.Position.Elevation = Elev;
                this.Var = Var;
                this.Name = Name;
                this.RwyL = RwyL;
                this.Iata = Iata;
                this.Fir = FIR;
                this.IFR = IFR;
                this.AirportOfEntry = AirportOfEntry;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAPTData", ex);
            }
        }

        /// <summary>
        /// This is a shallow copy, so the clone shares the same clsPosition instance. Changing
        /// Elevation on one changes it on both.
        /// </summary>
        public clsAptData Clone()
        {
            return (clsAptData)MemberwiseClone();
        }
    }
}
