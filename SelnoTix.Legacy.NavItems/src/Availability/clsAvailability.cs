using System;

namespace Availability
{
    /// <summary>State of a conditional route in a time slot; the value is the digit the day strings use.</summary>
    public enum AvailType
    {
        Undefined = 0,
        Open = 1,
        Available = 2,
        NoAvailability = 3,
        Unavailable = 4,
        OutTemporarilyClosed = 5
    }

    /// <summary>
    /// One day of availability: a string of state digits spread evenly from PeriodStart to
    /// PeriodEnd (96 digits are quarter hours). ToString gives the digit string.
    /// </summary>
    public class clsAvailability
    {
        private char[] pSlots;

        public DateTime PeriodStart { get; set; }
        public DateTime PeriodEnd { get; set; }

        public clsAvailability(DateTime PeriodStart, DateTime PeriodEnd, string Availability)
        {
            this.PeriodStart = PeriodStart;
            this.PeriodEnd = PeriodEnd;
            pSlots = (Availability ?? "").ToCharArray();
        }

        /// <summary>Sets every slot that lies within From..To to the digit of Type.</summary>
        public void SetAvailability(DateTime From, DateTime To, AvailType Type)
        {
            if (pSlots.Length == 0)
                return;
            double slotSeconds = (PeriodEnd - PeriodStart).TotalSeconds / pSlots.Length;
            for (int i = 0; i < pSlots.Length; i++)
            {
                DateTime slotStart = PeriodStart.AddSeconds(i * slotSeconds);
                DateTime slotEnd = PeriodStart.AddSeconds((i + 1) * slotSeconds);
                if (slotEnd > From && slotStart < To)
                    pSlots[i] = (char)('0' + (int)Type);
            }
        }

        public override string ToString()
        {
            return new string(pSlots);
        }
    }
}
