/*
 * Data-only record for one route point: a serializable class of public fields and no methods,
 * holding ID, Ident, LAT/LON and the leg, fuel, speed, distance and time values for that point.
 */
using System;

namespace SelnoTix.Legacy {
    /// <summary>
    /// XmlSerializer, as used by DeserializeXMLToObject, maps these public fields with or without
    /// this attribute.
    /// </summary>
    [Serializable()]
    public class RoutePoint
    {
        public short ID;
        public string Ident;
        public short FL;
        public short Wind;
        public short Vol;
        public short ISA;
        public int LegTime;
        public double FuelUsed;
        public double LegCourse;
        public short LegDistance;
        public short LegCAT;
        public string LegNAME;
        public double LAT;
        public double LON;
        public short VARIATION;
        public short ACCDIST;
        public short ACCTIME;
        public short MagCOURSE;
        public short TrueAirSpeed;
        public short GroundSpeed;
        public int FuelFlow;
        public double MinReqFuel;
        public long FuelFlowPerEng;
        public short Temperature;
        public double RemainingFuel;
        public short DistRemaining;
        public short TimeRemaining;
        public int MORA;
        public int Frequency;
        public double FrequencyDec;
    }
}
