/*
 * Holds one point of an airway with MinFl/MaxFl, Curs, direction, closure flags and a position.
 * Both public constructors funnel into the 15-argument Initialize, which sets the core fields,
 * builds Position from the float coordinates and derives IdFir and Closed. The 17-argument path
 * then adds RADString and CDR. ToString gives a compact label, and Clone gives a shallow copy.
 */
using System;
using System.Data;
using SelnoTix.Legacy.Navigation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy.NavItems
{
    public class clsAirWaySegment
    {
        public string ID { get; set; }
        public int Number { get; set; }
        public string PtId { get; set; }
        public string Comp { get; set; }
        public int MinFl { get; set; }
        public int MaxFl { get; set; }
        public string Mea { get; set; }
        public float Curs { get; set; }
        public string OneWay { get; set; }
        public string Icao { get; set; }
        public float Lat { get; set; }
        public float Lon { get; set; }
        public short Var { get; set; }
        public string Direction { get; set; }
        public clsPosition Position { get; set; }
        public string Closed { get; set; }
        public string FIR { get; set; }
        public string RADString { get; set; }
        public bool CDR { get; set; }
        public string CruiseTable { get; set; }
        public int NAVId { get; set; }
        public int RecordId { get; set; }
        public string Airways { get; set; }
        public string IdFir { get; set; }
        /// <summary>
        /// Reading this throws while Position is null, which is the state after the parameterless
        /// constructor until Position is set.
        /// </summary>
        public string Ui_Position
        {
            get
            {
                return Position.ToString(clsPosition.PositionFormats.DegDecMin);
            }
        }
        public int CDRClosed { get; set; } = -9;
        public bool DrawSegment { get; set; } = true;

        public clsAirWaySegment()
        {
        }

        public clsAirWaySegment(String Id, string PtId, string Comp, int MinFl, int MaxFl, string Mea, double Curs, String OneWay, string Icao, double Lat, double Lon, string Direction, string FIR, bool Closed, bool Weekend)
            : this()
        {
            Initialize(Id, PtId, Comp, MinFl, MaxFl, Mea, Curs, OneWay, Icao, Lat, Lon, Direction, FIR, Closed, Weekend);
        }

        public clsAirWaySegment(String Id, string PtId, string Comp, int MinFl, int MaxFl, string Mea, double Curs, String OneWay, string Icao, double Lat, double Lon, string Direction, string FIR, bool Closed, bool Weekend, string RADString, bool CDR)
        {
            // MinFl and MaxFl are narrowed to short here and widened again in Initialize, so
            // values outside the short range wrap: 40000 comes back as -25536.
            Initialize(Id, PtId, Comp, (short)MinFl, (short)MaxFl, Mea, Curs, OneWay, Icao, Lat, Lon, Direction, FIR, Closed, Weekend, RADString, CDR);
        }

        private void Initialize(String Id, string PtId, string Comp, short MinFl, short MaxFl, string Mea, double Curs, String OneWay, string Icao, double Lat, double Lon, string Direction, string FIR, bool Closed, bool Weekend, string RADString, bool CDR)
        {
            try
            {
                Initialize(Id, PtId, Comp, (int)MinFl, (int)MaxFl, Mea, Curs, OneWay, Icao, Lat, Lon, Direction, FIR, Closed, Weekend);
                this.RADString = RADString;
                this.CDR = CDR;

            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWaySegment", ex);
            }
        }

        private void Initialize(String Id, string PtId, string Comp, int MinFl, int MaxFl, string Mea, double Curs, String OneWay, string Icao, double Lat, double Lon, string Direction, string FIR, bool Closed, bool Weekend)
        {
            try
            {
                this.ID = Id;
                this.PtId = PtId;
                this.Comp = Comp;
                this.MinFl = MinFl;
                this.MaxFl = MaxFl;
                this.Mea = Mea;
                this.Curs = (float)Curs;
                this.OneWay = OneWay;
                this.Icao = Icao;
                // Lat and Lon are stored as float, and Position is built from those float values.
                // It therefore carries the same rounding as the fields that clsAirWay.AddSegment
                // compares.
                this.Lat = (float)Lat;
                this.Lon = (float)Lon;
                this.Position = new clsPosition(this.Lat, this.Lon);
                this.Direction = Direction;
                this.FIR = FIR;
                // Joins the two values, so Id "A1" with FIR "XX" gives "A1, XX".
                this.IdFir = Id + ", " + FIR;
                // Closed takes precedence over Weekend. Closed true gives "C" whatever Weekend is;
                // Closed false with Weekend true gives "W"; otherwise the result is the empty
                // string.
                this.Closed = Conversions.ToString(Interaction.IIf(Closed, "C", ""));
                if (string.IsNullOrEmpty(this.Closed))
                    this.Closed = Conversions.ToString(Interaction.IIf(Weekend, "W", ""));
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWaySegment", ex);
            }
        }

        /// <summary>
        /// These byte helpers use BitConverter in the machine's byte order. The readers need at
        /// least 4 or 2 bytes from index 0; a shorter array makes them throw the wrapped exception.
        /// </summary>
        private byte[] IntToByteArray(int Int)
        {
            try
            {
                return BitConverter.GetBytes(Int);
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWaySegment", ex);
            }
        }

        private int ByteArrayToInteger(byte[] Arr)
        {
            try
            {
                return BitConverter.ToInt32(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWaySegment", ex);
            }
        }
        private byte[] IntToByteArray(short Sht)
        {
            try
            {
                return BitConverter.GetBytes(Sht);
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWaySegment", ex);
            }
        }

        private short ByteArrayToshort(byte[] Arr)
        {
            try
            {
                return BitConverter.ToInt16(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWaySegment", ex);
            }
        }


        public override string ToString()
        {
            string Cl = "";
            string Fl = "";
            string Ow = "";

            try
            {
                // Only the "W" closure appears in the label; "C" adds nothing. Example: ID "A1",
                // PtId "P1", levels 100 and 300, Closed "W" and OneWay "F" give "A1-P1 (100-300,
                // W, F)".
                Fl = MinFl + "-" + MaxFl;
                if (Closed == "W") Cl = ", W";
                if (OneWay != null)
                {
                    if (!string.IsNullOrEmpty(OneWay))
                        Ow = ", " + OneWay;
                }

                return ID + "-" + PtId + " (" + Fl + Cl + Ow + ")";
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAirWaySegment", ex);
            }
        }

        public clsAirWaySegment Clone()
        {
            // MemberwiseClone makes a shallow copy, so the copy shares the same clsPosition
            // instance. Changing Position's properties through one object shows up in the other.
            return (clsAirWaySegment)MemberwiseClone();
        }
    }
}
