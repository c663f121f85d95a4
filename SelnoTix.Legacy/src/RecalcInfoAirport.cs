/*
 * Serializable airport record of public fields whose ToString returns only Ident, so lists bound
 * to it display the identifier.
 */
using System;

namespace SelnoTix.Legacy {
    [Serializable()]
    public class RecalcInfoAirport
    {
        public int NM;
        public short FL;
        public string Ident;
        public double LAT;
        public double LON;
        public short VAR;
        public short ELEV;
        public short RWYLength;

        public override string ToString()
        {
            return Ident;
        }
    }
}
