/*
 * Holds departure and arrival procedures as airport, runway and identifier, with their points in
 * flown order and a length. It also holds the lines that open or close procedures and the
 * conditional-route availability notices. These are mostly plain containers filled by their
 * callers. The only computed value is the procedure length that CalculateDistance sets from the
 * points.
 */
using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;

namespace SelnoTix.Legacy.NavItems
{
    /// <summary>A point of a departure procedure.</summary>
    public class clsSidPoint
    {
        public string ID { get; set; }
        public clsPosition Position { get; set; }
        public string FIR { get; set; }
        public int NAVNumber { get; set; }

        public clsSidPoint(string ID, clsPosition Position, string FIR)
        {
            this.ID = ID;
            this.Position = Position;
            this.FIR = FIR;
        }
    }

    /// <summary>A point of an arrival procedure.</summary>
    public class clsStarPoint
    {
        public string ID { get; set; }
        public clsPosition Position { get; set; }
        public string FIR { get; set; }
        public int NAVNumber { get; set; }

        public clsStarPoint(string ID, clsPosition Position, string FIR)
        {
            this.ID = ID;
            this.Position = Position;
            this.FIR = FIR;
        }
    }

    /// <summary>A SID of an airport runway, its points in flown order and its length (NM).</summary>
    public class clsSidData
    {
        public int SIDId { get; set; }
        public string AptId { get; set; }
        public string ID { get; set; }
        public string Rwy { get; set; }
        public double Dist { get; set; }
        public List<clsSidPoint> DepPoints { get; set; } = new List<clsSidPoint>();

        public clsSidData(string AptId, string ID, string Rwy, double Dist)
        {
            this.AptId = AptId;
            this.ID = ID;
            this.Rwy = Rwy;
            // This Dist stays as given until CalculateDistance replaces it.
            this.Dist = Dist;
        }

        /// <summary>
        /// Chains to the shorter constructor. A procedure built without an id keeps SIDId at 0.
        /// </summary>
        public clsSidData(int SIDId, string AptId, string ID, string Rwy, double Dist)
            : this(AptId, ID, Rwy, Dist)
        {
            this.SIDId = SIDId;
        }

        /// <summary>
        /// The last point flown, where the departure ends. Returns null when there are no points.
        /// </summary>
        public clsSidPoint LastPoint()
        {
            return DepPoints.Count == 0 ? null : DepPoints[DepPoints.Count - 1];
        }

        /// <summary>Sets Dist to the great-circle length through the points.</summary>
        public void CalculateDistance()
        {
            // Starts from zero, so no given value carries over. With none or one point the length
            // is 0. Otherwise the great-circle legs are summed, e.g. legs of 5 and 8 give 13.
            // Every point needs a Position.
            Dist = 0;
            for (int i = 1; i < DepPoints.Count; i++)
                Dist += DepPoints[i - 1].Position.GCDistanceTo(DepPoints[i].Position);
        }

        public override string ToString()
        {
            return ID;
        }
    }

    /// <summary>A STAR (or approach) of an airport runway, its points in flown order and its length (NM).</summary>
    public class clsStarData
    {
        public int STARId { get; set; }
        public string AptId { get; set; }
        public string ID { get; set; }
        public string Rwy { get; set; }
        public double Dist { get; set; }
        /// <summary>
        /// Marks an approach rather than a STAR; the data and the length are handled the same way
        /// for both.
        /// </summary>
        public bool IsApproach { get; set; }
        public List<clsStarPoint> ArrPoints { get; set; } = new List<clsStarPoint>();

        public clsStarData(string AptId, string ID, string Rwy, double Dist)
        {
            this.AptId = AptId;
            this.ID = ID;
            this.Rwy = Rwy;
            this.Dist = Dist;
        }

        public clsStarData(int STARId, string AptId, string ID, string Rwy, double Dist)
            : this(AptId, ID, Rwy, Dist)
        {
            this.STARId = STARId;
        }

        /// <summary>
        /// The first point flown, where the arrival begins. Returns null when there are no points.
        /// </summary>
        public clsStarPoint FirstPoint()
        {
            return ArrPoints.Count == 0 ? null : ArrPoints[0];
        }

        /// <summary>Sets Dist to the great-circle length through the points.</summary>
        public void CalculateDistance()
        {
            // Works the same way as the departure version, summing the legs between consecutive
            // arrival points starting from zero.
            Dist = 0;
            for (int i = 1; i < ArrPoints.Count; i++)
                Dist += ArrPoints[i - 1].Position.GCDistanceTo(ArrPoints[i].Position);
        }

        public override string ToString()
        {
            return ID;
        }
    }

    /// <summary>
    /// A line of the SID/STAR availability file: a procedure (or "ALL") at an airport closed or
    /// opened for an enroute point, aircraft type, runway, weekdays and dates.
    /// </summary>
    public class clsSIDSTARClosure
    {
        public string AptId { get; set; }
        public string SIDSTARId { get; set; }
        public string PtId { get; set; }
        public string Toa { get; set; }
        public bool Open { get; set; }
        public string FromToAPT { get; set; }
        public string Rwy { get; set; }
        public string DOW { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// Only these five values are set here. Rwy, DOW, the validity dates, FromToAPT and Remarks
        /// stay null until the caller sets them.
        /// </summary>
        public clsSIDSTARClosure(string AptId, string SIDSTARId, string PtId, string Toa, bool Open)
        {
            this.AptId = AptId;
            this.SIDSTARId = SIDSTARId;
            this.PtId = PtId;
            this.Toa = Toa;
            // True for a line that opens the procedure, false for one that closes it.
            this.Open = Open;
        }
    }

    public enum CRAMAvailabilityType
    {
        /// <summary>
        /// No values are given, so LACDR is 0 and LCATSRTE is 1.
        /// </summary>
        LACDR,
        LCATSRTE
    }

    /// <summary>A conditional-route availability notice (CRAM) line.</summary>
    public class clsCRAMData
    {
        public string AirRouteDesignator { get; set; }
        public string AirRouteType { get; set; }
        public string FromPt { get; set; }
        public string ToPt { get; set; }
        /// <summary>
        /// The levels are kept as the text that was read and are not parsed.
        /// </summary>
        public string FlightLevelFrom { get; set; }
        public string FlightLevelTo { get; set; }
        /// <summary>
        /// Left unset, these keep DateTime.MinValue.
        /// </summary>
        public System.DateTime ValidFrom { get; set; }
        public System.DateTime ValidTo { get; set; }
    }
}
