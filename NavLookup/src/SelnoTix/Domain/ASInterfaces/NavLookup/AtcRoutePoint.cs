/*
 * Holds one route point as a mutable property bag implementing IATCRoutePoint. The converter's
 * contract-to-domain methods fill it, and its domain-to-contract method reads it back. The two
 * distance properties keep the full assigned value and round only when read.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.NavLookup;

namespace SelnoTix.Domain.ASInterfaces.NavLookup
{
    public class AtcRoutePoint : IATCRoutePoint
    {
        /// <summary>
        /// The backing fields keep exactly what was assigned; rounding happens only in the getters,
        /// so a stored distance is never altered by a write.
        /// </summary>
        private double _Distance_previous;
        private double _Distance_accumulated;

        public double Lat { get; set; }

        public double Lon { get; set; }

        public string Identifier { get; set; }

        public NavPointType Type { get; set; }
        public NavPointSource Source { get; set; }
        public VHFNavaidType VHFNavAidType { get; set; }

        public string ATCSource { get; set; }

        public string FIR { get; set; }

        public string Name { get; set; }

        public string MagneticVariation { get; set; }

        public string CruiseTable { get; set; }

        public string FL { get; set; }

        public string Speed { get; set; }

        public string Connection { get; set; }

        public double Distance_previous
        {
            get
            {
                // Math.Round with no mode argument uses MidpointRounding.ToEven; for example, a
                // stored 12.345678 reads back as 12.3457.
                return Math.Round(_Distance_previous, 4); // round to 4 decimals
            }
            set
            {
                _Distance_previous = value;
            }
        } 

        public double Distance_accumulated
        {
            get
            {
                return Math.Round(_Distance_accumulated, 4); // round to 4 decimals
            }
            set
            {
                _Distance_accumulated = value;
            }
        } 
    }
}
