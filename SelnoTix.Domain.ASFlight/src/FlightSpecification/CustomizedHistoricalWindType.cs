/*
 * Describes a historical wind type, type id 4 and not forecasted, that carries a probability and a
 * list of dates whose months mark the included period, which two properties render as a range from
 * the first to the last entry.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public class CustomizedHistoricalWindType : WindType
    {
        public override int TypeId => 4;

        public override string Name => "Customized Historical Winds";

        public override bool IsForecastedType => false;

        public int Probability { get; set; }
        private List<System.DateTime> m_includedMonths = new List<System.DateTime>();
        /// <summary>
        /// Renders month numbers without padding: the first entry alone, or first and last joined
        /// by a dash, so March, April, May give "3-5"; middle entries are skipped and an empty list
        /// gives an empty string.
        /// </summary>
        public string IncludedMonthsFLTFormatted
        {
            get
            {
                var count = m_includedMonths.Count;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < m_includedMonths.Count; i++)
                {
                    System.DateTime itm = m_includedMonths[i];
                    if (i == 0)
                    {
                        sb.Append(itm.Month);
                    }
                    if (i > 0 && count == i + 1)
                    {
                        sb.Append("-");
                        sb.Append(itm.Month);
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Uses the same first-to-last range with invariant three-letter month names, so March to
        /// May gives "Mar-May", one entry gives "Mar" and none gives an empty string.
        /// </summary>
        public string IncludedMonthsRange
        {
            get
            {
                var sb = new StringBuilder();
                if (m_includedMonths.Count > 1)
                {
                    var date1 = m_includedMonths[0];
                    var date2 = m_includedMonths[m_includedMonths.Count - 1];
                    sb.Append(date1.ToString("MMM", CultureInfo.InvariantCulture));
                    sb.Append("-");
                    sb.Append(date2.ToString("MMM", CultureInfo.InvariantCulture));
                }
                if (m_includedMonths.Count == 1)
                {
                    var date = m_includedMonths[0];
                    sb.Append(date.ToString("MMM", CultureInfo.InvariantCulture));

                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Both range properties follow the order of entries in this list, not calendar order.
        /// </summary>
        public List<System.DateTime> IncludedMonths { get => m_includedMonths; set => m_includedMonths = value; }
    }
}
