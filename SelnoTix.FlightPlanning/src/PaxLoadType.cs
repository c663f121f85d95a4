/*
 * Passenger-count load kind, where only PaxValue is supported and ToString puts the count into the
 * label's {0} slot.
 */
using System;

namespace SelnoTix.FlightPlanning
{
    public class PaxLoadType : LoadType
    {
        public override int PaxValue { get; set; }

        /// <summary>
        /// Reading or writing LoadValue throws NotSupportedException, so callers must know the
        /// concrete type first.
        /// </summary>
        public override double LoadValue
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override string LoadTypeText
        {
            get { return LoadTypes.Pax.ToString() + ": {0}"; }
        }

        public override string ToString()
        {
            // For example, a PaxValue of 120 gives the label with 120 in place of {0}.
            return String.Format(LoadTypeText, PaxValue.ToString());
        }
    }
}
