/*
 * Holds the raw METAR, TAF and LTA texts for one airport identifier and derives values from the
 * METAR text with regular expressions: pressure, temperature, a wind string, and a combined
 * display text. Each derived property re-parses the current texts on every get and caches nothing,
 * so a setter changes later results at once. Missing or unmatched data gives fixed defaults: 0
 * hPa, 0 degrees, "000/00" or "No data available.".
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.Pressure;
using System.Text.RegularExpressions;

namespace SelnoTix.Domain.Airport
{
    /// <summary>
    /// Serialization covers the four private fields at the end of the class, which hold all of the
    /// state.
    /// </summary>
    [Serializable]
    public class EAirportWX : IEAirportWX
    {

        #region constructors
        public EAirportWX()
        {
        }

        /// <summary>
        /// Texts that are null, empty or whitespace leave their field null. The identifier is
        /// stored as given, and this constructor is the only place that sets it.
        /// </summary>
        public EAirportWX(string Identifier, string metarText, string tafText, string ltaText)
        {
            m_ICAOCode = Identifier;
            if (!string.IsNullOrWhiteSpace(metarText))
                m_MetarText = metarText;
            if (!string.IsNullOrWhiteSpace(tafText))
                m_TafText = tafText;
            if (!string.IsNullOrWhiteSpace(ltaText))
                m_LtaText = ltaText;
        }

        #endregion

        #region properties

        /// <summary>
        /// Read-only, and null after the parameterless constructor.
        /// </summary>
        public string Identifier
        {
            get { return m_ICAOCode; }
        }

        public string MetarText
        {
            get { return m_MetarText; }
            set { m_MetarText = value; }
        }

        public string TafText
        {
            get { return m_TafText; }
            set { m_TafText = value; }
        }

        public string LtaText
        {
            get { return m_LtaText; }
            set { m_LtaText = value; }
        }

        /// <summary>
        /// Gets wheater information about the airport.
        /// </summary>
        public string WXText
        {
            // Sections are appended in a fixed order, METAR then TAF then LTA, with a CRLF between
            // them, and the identifier line is put in front. For example, an identifier of EDDF
            // with only a METAR of "X" gives "EDDF\r\nMETAR:\r\nX".
            get
            {
                string wx = "";

                if (!string.IsNullOrEmpty(MetarText))
                {
                    wx = string.Format("METAR:\r\n" + MetarText);
                }
                if (!string.IsNullOrEmpty(TafText))
                {
                    if (!string.IsNullOrEmpty(wx))
                        wx += "\r\n";
                    wx += string.Format("TAF:\r\n" + TafText);
                }
                if (!string.IsNullOrEmpty(LtaText))
                {
                    if (!string.IsNullOrEmpty(wx))
                        wx += "\r\n";
                    wx += string.Format("TAF:\r\n" + LtaText);
                }

                // When no section was added, the identifier line is followed by the "No data
                // available." line instead.
                if (string.IsNullOrEmpty(wx))
                {
                    wx = string.Format("{0}\r\nNo data available.", Identifier);
                }
                else
                {
                    wx = string.Format("{0}\r\n{1}", Identifier, wx);
                }

                return wx;
            }
        }


        /// <summary>
        /// Gets the airport pressure from the metar-text.
        /// </summary>
        /// <returns>pressure or 0</returns>
        /// <remarks>Looks for a hPa value (Q####) first, then for an inHg value (A####).</remarks>
        public ASPressure Pressure
        {
            get
            {
                if (!string.IsNullOrEmpty(MetarText))
                {
                    // Takes the first Q followed by three or four digits. For example, "Q1013"
                    // gives 1013 hPa and "Q998" gives 998 hPa. Because the Q form is checked
                    // first, a METAR that holds both forms yields hPa.
                    Match match = Regex.Match(MetarText, @"Q\d{3,4}"); //found gt hPA directly
                    int hpa;

                    if (match.Success && int.TryParse(match.Value.Substring(1).Trim(), out hpa))
                    {
                        return ASPressure.Create(new HectoPascal(), hpa);
                    }

                    match = Regex.Match(MetarText, @"A\d{4}");
                    int inhg;
                    if (match.Success && int.TryParse(match.Value.Substring(1).Trim(), out inhg))
                    {
                        // The four digits are hundredths of inHg. For example, "A2992" gives 2992
                        // / 100 = 29.92 inHg.
                        double pressure = inhg / 100.0;
                        return ASPressure.Create(new InchMercury(), pressure);
                    }

                }

                // Zero hPa is returned both when there is no METAR and when neither pattern
                // matches.
                return ASPressure.Create(new HectoPascal(), 0);
            }
        }


        /// <summary>
        /// Gets the airport temperature from the Metar-Text.
        /// </summary>
        /// <returns>Temperature or 0</returns>
        /// <remarks>Format M##/M##</remarks>
        public double TemperatureC
        {
            get
            {
                int temperatur = 0;
                if (!string.IsNullOrEmpty(MetarText))
                {
                    // The lookarounds require the pair to stand alone, not touching letters,
                    // digits or slashes. This matches tokens such as "M05/M10" or "12/08".
                    Match match = Regex.Match(MetarText, @"(?<![\w/])M?\d{1,2}\/M?\d{1,2}(?![\w/])");
                    if (match.Success)
                    {
                        string temperatureText = match.Value.Trim().ToUpperInvariant();
                        // Only the part before the slash is used, so the second value of the pair
                        // is ignored. For example, "M05/M10" becomes "M05", and the leading M then
                        // gives -5.
                        temperatureText = temperatureText.Substring(0, temperatureText.IndexOf("/", StringComparison.Ordinal));
                        int signMultiplier = 1;
                        if (temperatureText.StartsWith("M"))
                        {
                            signMultiplier = -1;
                            temperatureText = temperatureText.Substring(1);
                        }
                        int magnitude;
                        if (int.TryParse(temperatureText, out magnitude))
                        {
                            temperatur = magnitude * signMultiplier;
                        }
                    }

                }
                // Only whole degrees come out, because the value is parsed as an int before being
                // returned as a double.
                return temperatur;
            }
        }

        /// <summary>
        /// Gets wind string.
        /// </summary>
        /// <remarks>Returns default value 000/00 if no wind data found.</remarks>
        public string WindString
        {
            get
            {
                string windData = "000/00";


                if (!string.IsNullOrEmpty(MetarText))
                {
                    // Matches five digits, an optional G with a gust value, and a KT or MPS unit.
                    Match match = Regex.Match(MetarText, @"\d{5}(G\d{1,2})?(KT|MPS)");

                    if (match.Success && match.Length > 4)
                    {
                        // Only the five digits are kept, and a slash goes after the third. For
                        // example, "27015G25KT" gives "270/15". Gust and unit are dropped, so MPS
                        // figures pass through unconverted.
                        windData = match.Value.Trim().Substring(0, 5);
                        windData = windData.Insert(3, "/");

                    }
                }

                return windData;
            }
        }
        #endregion

        #region fields


        /// <summary>
        /// Set only by the constructor (all four) and by the text setters (the last three).
        /// </summary>
        private string m_ICAOCode;
        private string m_MetarText;
        private string m_TafText;
        private string m_LtaText;
        #endregion
    }
}
