/*
 * Static properties that read and write tray, update and flight-list settings through
 * MSettingsManager.Instance(), each tied to a fixed application, section and key. Getters catch
 * every exception and return a default instead, so a missing or unreadable value never throws from
 * a getter; setters let errors through. Several settings come in pairs: a HasValue property is
 * true when the stored string is non-empty, and the matching value property parses the stored
 * string only then, otherwise returning its own default. Booleans are stored in different forms:
 * YES/NO, upper-case TRUE/FALSE, or the True/False text that Convert.ToString writes.
 */
using ASInterfaces;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy
{
    public class TraySettings
    {
        /// <summary>
        /// Stored under SELNOTIX\PPSTray with the key name exactly as written here. The getter
        /// returns an empty string when the value is missing or cannot be read.
        /// </summary>
        public static string TrayVersion
        {
            get
            {
                string strTempValue = "";
                try
                {
                    strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("SELNOTIX", "PPSTray", "VersingString"));
                }
                catch { }

                return strTempValue;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("SELNOTIX", "PPSTray", "VersingString", value);
            }
        }

        /// <summary>
        /// Shares the PPS\PPS32 section with the GUID that the default adapter stores.
        /// </summary>
        public static string CurrentVersion
        {
            get
            {
                string strTempValue = "";
                try
                {
                    strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS32", "Currentversion"));
                }
                catch { }

                return strTempValue;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS32", "Currentversion", value);
            }
        }

        /// <summary>
        /// Goes through the manager's TrayGuid instead of a key of its own, so the adapter decides
        /// where the GUID lives.
        /// </summary>
        public static string TrayGuid
        {
            get
            {
                return MSettingsManager.Instance().TrayGuid;
            }
            set
            {
                MSettingsManager.Instance().TrayGuid = value;
            }
        }

        /// <summary>
        /// Only the exact string "NO" turns the icon off. A missing value, an empty string or "no"
        /// all give true. The setter writes YES or NO.
        /// </summary>
        public static bool ShowPPSStartIcon
        {
            get
            {
                bool bRet = true;

                try
                {
                    string strTempValue = MSettingsManager.Instance().GetSetting("PPS", "PPS", "SHOW_PPS_START_ICON")?.ToString();

                    if (strTempValue == "NO")
                    {
                        bRet = false;
                    }
                }
                catch { }

                return bRet;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS", "SHOW_PPS_START_ICON", Conversions.ToString(Interaction.IIf(value, "YES", "NO")));
            }
        }

        /// <summary>
        /// Missing values read as "FALSE". The stored text is upper-cased before comparing, so
        /// "true" and "True" both count. The setter writes "TRUE" or "FALSE".
        /// </summary>
        public static bool LogStartAndTimerActions
        {
            get
            {
                bool bRet = false;
                try
                {
                    string strTempValue = MSettingsManager.Instance().GetSetting("SELNOTIX", "PPSTray", "LogStartAndTimerActions", "FALSE")?.ToString().ToUpper();
                    bRet = strTempValue == "TRUE";
                }
                catch { }

                return bRet;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("SELNOTIX", "PPSTray", "LogStartAndTimerActions", value.ToString().ToUpper());
            }
        }

        /// <summary>
        /// Parsed only when the stored text is numeric, so "1024" gives 1024 and "abc" gives 0. A
        /// numeric text too large for a long throws inside the try and also gives 0.
        /// </summary>
        public static long PPS32UpdFileLength
        {
            get
            {
                long strTempValue = 0;

                try
                {
                    string strValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS32", "Update", "pps32upd"));

                    if (Information.IsNumeric(strValue))
                    {
                        strTempValue = Conversions.ToLong(strValue);
                    }
                }
                catch { }

                return strTempValue;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS32", "Update", "pps32upd", value.ToString());
            }
        }

        /// <summary>
        /// Same numeric check as the file length, but parsed as a double; the value defaults to 0.
        /// </summary>
        public static double PPS32UpdFileTime
        {
            get
            {
                double strTempValue = 0;

                try
                {
                    string strValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS32", "Update", "pps32updTime"));

                    if (Information.IsNumeric(strValue))
                    {
                        strTempValue = Conversions.ToDouble(strValue);
                    }
                }
                catch { }

                return strTempValue;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS32", "Update", "pps32updTime", value.ToString());
            }
        }

        /// <summary>
        /// True for any non-empty stored text, including text that EnableFlightList cannot parse.
        /// </summary>
        public static bool EnableFlightListHasValue
        {
            get
            {
                bool bRet = false;

                try
                {
                    string strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "ENABLEFLIGHTLIST"));
                    bRet = strTempValue.Length > 0;
                }
                catch { }

                return bRet;
            }
        }

        /// <summary>
        /// Defaults to true when unset. Convert.ToBoolean accepts "True" or "false" in any case,
        /// while text such as "1" throws FormatException, which is caught and also gives true.
        /// </summary>
        public static bool EnableFlightList
        {
            get
            {
                bool bRet = true;

                try
                {
                    if (EnableFlightListHasValue)
                    {
                        bRet = System.Convert.ToBoolean(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "ENABLEFLIGHTLIST"));
                    }
                }
                catch { }

                return bRet;
            }

            set
            {
                // Writes "True" or "False", which the getter parses back.
                MSettingsManager.Instance().SaveSetting("PPS", "FLIGHTLIST", "ENABLEFLIGHTLIST", System.Convert.ToString(value));
            }
        }

        public static bool FlightListPeriodeSelectedHasValue
        {
            get
            {
                bool bRet = false;

                try
                {
                    string strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "PERIODESELECTED"));
                    bRet = strTempValue.Length > 0;
                }
                catch { }

                return bRet;
            }
        }

        /// <summary>
        /// Returned raw, with an empty string when the value is missing or cannot be read.
        /// </summary>
        public static string FlightListPeriodeSelected
        {
            get
            {
                string strTempValue = "";

                try
                {
                    strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "PERIODESELECTED"));
                }
                catch { }

                return strTempValue;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "FLIGHTLIST", "PERIODESELECTED", value);
            }
        }

        public static bool FlightListDraftFlightsCleanUpActiveHasValue
        {
            get
            {
                bool bRet = false;

                try
                {
                    string strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "DRAFTFLIGHTSCLEANUPACTIVE"));
                    bRet = strTempValue.Length > 0;
                }
                catch { }

                return bRet;
            }
        }

        /// <summary>
        /// Same scheme as EnableFlightList: an unset or unparsable value reads as true.
        /// </summary>
        public static bool FlightListDraftFlightsCleanUpActive
        {
            get
            {
                bool bRet = true;

                try
                {
                    if (FlightListDraftFlightsCleanUpActiveHasValue)
                    {
                        bRet = System.Convert.ToBoolean(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "DRAFTFLIGHTSCLEANUPACTIVE"));
                    }
                }
                catch { }

                return bRet;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "FLIGHTLIST", "DRAFTFLIGHTSCLEANUPACTIVE", System.Convert.ToString(value));
            }
        }

        public static bool FlightListDraftFlightsCleanUpHasValue
        {
            get
            {
                bool bRet = false;

                try
                {
                    string strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "DRAFTFLIGHTSCLEANUP"));
                    bRet = strTempValue.Length > 0;
                }
                catch { }

                return bRet;
            }
        }

        /// <summary>
        /// Parsed with Convert.ToInt32 only when a value exists, so "30" gives 30, while "3.5" or
        /// "abc" throws and gives 0.
        /// </summary>
        public static int FlightListDraftFlightsCleanUp
        {
            get
            {
                int bRet = 0;

                try
                {
                    if (FlightListDraftFlightsCleanUpHasValue)
                    {
                        bRet = System.Convert.ToInt32(MSettingsManager.Instance().GetSetting("PPS", "FLIGHTLIST", "DRAFTFLIGHTSCLEANUP"));
                    }
                }
                catch { }

                return bRet;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "FLIGHTLIST", "DRAFTFLIGHTSCLEANUP", System.Convert.ToString(value));
            }
        }

        public static bool UseNewCodeRegSystemHasValue
        {
            get
            {
                bool bRet = false;

                try
                {
                    string strTempValue = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "SECURITY", "USENEWCODEREGSYSTEM"));
                    bRet = strTempValue.Length > 0;
                }
                catch { }

                return bRet;
            }
        }

        /// <summary>
        /// Unlike the flight-list flags, this one defaults to false, both when unset and when the
        /// stored text cannot be parsed.
        /// </summary>
        public static bool UseNewCodeRegSystem
        {
            get
            {
                bool bRet = false;

                try
                {
                    if (UseNewCodeRegSystemHasValue)
                    {
                        bRet = System.Convert.ToBoolean(MSettingsManager.Instance().GetSetting("PPS", "SECURITY", "USENEWCODEREGSYSTEM"));
                    }
                }
                catch { }

                return bRet;
            }

            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "SECURITY", "USENEWCODEREGSYSTEM", System.Convert.ToString(value));
            }
        }
    }
}
