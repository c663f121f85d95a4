/*
 * Reads and writes persisted settings through the MSettingsManager singleton, each addressed by an
 * application name, a section and a key, with a default returned when the key is absent, and
 * forwards file-location queries to the MFileLocationsManager singleton. Boolean settings are kept
 * as text flags ("YES"/"NO" or "TRUE"/"FALSE"); each getter compares the stored text with a single
 * literal, so that literal decides what unexpected text means. Some values change form between
 * code and storage. Passwords pass through ASEncode on write and ASDecode on read, IPTimeout is
 * stored in seconds but exposed in milliseconds, and PPSLiveUpdateLastRun is stored as an OLE
 * Automation date number. The class also supplies executable names and command lines for external
 * PPS tools. Unless the settings type is PrePPS8, a command line is the path of an ini file
 * written just before, and the method throws if that file does not exist.
 */
#region "Imports"

using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ASErrorHandling;
using ASInterfaces;
using ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#endregion

namespace SelnoTix.Legacy
{
  /// <summary>
  /// The class has no fields, so every property access queries the singletons again, and a value
  /// written by one caller is seen by the next read.
  /// </summary>
  public class PPS2CBSettings
  {
    /// <summary>
    /// Returns an empty string when no folder has been saved.
    /// </summary>
    public static string PDFPrintFolder
    {
      get
      {
        return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2PDF", "PPSToPdfDirectory", ""));
      }
      set
      {
        MSettingsManager.Instance().SaveSetting("PPS", "PPS2PDF", "PPSToPdfDirectory", value);
      }
    }

    /// <summary>
    /// The default is passed as the text "30" because settings are stored as strings.
    /// Conversions.ToInteger throws on non-numeric text, and the int-to-short cast is unchecked by
    /// default, so a stored "40000" reads back as -25536.
    /// </summary>
    public static short DeletePrintoutsAfterDays {
      get {
        return (short)Conversions.ToInteger(MSettingsManager.Instance().GetSetting("PPS", "PPS2PDF", "DeleteAfterDays", 30.ToString()));
      }

      set
      {
        MSettingsManager.Instance().SaveSetting("PPS", "PPS2PDF", "DeleteAfterDays", value.ToString());
      }
    }

    /// <summary>
    /// Any exception from the settings manager is caught, so the getter returns an empty string
    /// instead of throwing.
    /// </summary>
    public static string DOC2CBDir
    {
      get
      {
        string DOC2CBDir = "";
        try {
          DOC2CBDir = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "DOC2CB", "DIR", ""));
        } catch (Exception ex) {
        }
                return DOC2CBDir;
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "DOC2CB", "DIR", value);
            }
        }

        /// <summary>
        /// Boolean.TryParse ignores case and surrounding whitespace, so "true" and " False " parse.
        /// Other text such as "YES" or "" fails to parse and gives true, the same as the default.
        /// The setter writes bool.ToString(), which is "True" or "False", and TryParse reads that
        /// back.
        /// </summary>
        public static bool ShouldUseIntersectsAvoidFIRMethod
        {
            get
            {
                if (Boolean.TryParse(Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "UseIntersectsAvoidFIR", "TRUE")), out var result))
                {
                    return result;
                }

                return true;
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "UseIntersectsAvoidFIR", value.ToString());
            }
        }

        /// <summary>
        /// Read-only and not persisted through MSettingsManager; the value comes from the
        /// file-location manager on each read.
        /// </summary>
        public static string DefaultDOC2CBDir
        {
            get
            {
                var fileLocationManager = MFileLocationsManager.Instance();
                return fileLocationManager.DefaultDOC2CBDir();
            }
        }

        /// <summary>
        /// ConditionalCompareObjectEqual with TextCompare false compares case-sensitively. Only the
        /// exact text "NO" (the default) gives false. "no", "YES" or any other text gives true, and
        /// an exception leaves the initial false.
        /// </summary>
        public static bool DOC2CBPromtForFilename
        {
            get
            {
                bool DOC2CBPromtForFilename = false;
                try {
                    DOC2CBPromtForFilename =
                        Conversions.ToBoolean(Interaction.IIf(
                            Conversions.ToBoolean(
                                Operators.ConditionalCompareObjectEqual(
                                    MSettingsManager.Instance().GetSetting("PPS", "DOC2CB", "PROMPT_FOR_FILENAME",
                                        "NO"), "NO", false)), false, true));
                } catch (Exception ex) {
                }
                return DOC2CBPromtForFilename;
            }
            set
            {
                // Writes "YES" or "NO", which are the only values the getter's comparison is
                // written for.
                MSettingsManager.Instance().SaveSetting("PPS", "DOC2CB", "PROMPT_FOR_FILENAME",
                    Conversions.ToString(Interaction.IIf(value, "YES", "NO")));
            }
        }

        /// <summary>
        /// Defaults to "YES". Only the exact text "NO" turns this off, and if the settings call
        /// throws the initial true is returned.
        /// </summary>
        public static bool DOC2CBShowOnlyFutureFlights
        {
            get
            {
                bool DOC2CBShowOnlyFutureFlights = true;
                try {
                    DOC2CBShowOnlyFutureFlights = Conversions.ToBoolean(Interaction.IIf(
                        Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(
                            MSettingsManager.Instance()
                                .GetSetting("PPS", "DOC2CB", "SHOW_ONLY_FUTURE_FLIGHTS", "YES"), "NO", false)), false,
                        true));
                } catch (Exception ex) {
                }
                return DOC2CBShowOnlyFutureFlights;
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "DOC2CB", "SHOW_ONLY_FUTURE_FLIGHTS",
                    Conversions.ToString(Interaction.IIf(value, "YES", "NO")));
            }
        }

        /// <summary>
        /// Follows the same pattern as DOC2CBShowOnlyFutureFlights: true unless the stored text is
        /// exactly "NO", and true if reading throws.
        /// </summary>
        public static bool DOC2CBDeleteFiles
        {
            get
            {
                bool DOC2CBDeleteFiles = true;
                try {
                    DOC2CBDeleteFiles = Conversions.ToBoolean(Interaction.IIf(
                        Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(
                            MSettingsManager.Instance().GetSetting("PPS", "DOC2CB", "DELETEFILES", "YES"), "NO", false)),
                        false, true));
                } catch (Exception ex) {
                }
                return DOC2CBDeleteFiles;
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "DOC2CB", "DELETEFILES",
                    Conversions.ToString(Interaction.IIf(value, "YES", "NO")));
            }
        }

        /// <summary>
        /// Reversed test: only the exact text "YES" gives true. A missing key (default "NO"), "yes"
        /// or any other text gives false, and an exception keeps false.
        /// </summary>
        public static bool APG_RAAutoCreate
        {
            get
            {
                bool APG_RAAutoCreate = false;
                try {
                    APG_RAAutoCreate = Conversions.ToBoolean(Interaction.IIf(
                        Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(
                            MSettingsManager.Instance().GetSetting("PPS", "APG", "AUTOCREATE", "NO"), "YES", false)),
                        true, false));
                } catch (Exception ex) {
                }
                return APG_RAAutoCreate;
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "APG", "AUTOCREATE",
                    Conversions.ToString(Interaction.IIf(value, "YES", "NO")));
            }
        }

        /// <summary>
        /// True for any stored text except the exact "FALSE", so "false" or "NO" also enable it.
        /// There is no try/catch here, so exceptions from the settings manager reach the caller.
        /// </summary>
        public static bool SMTPSendErrors
        {
            get
            {
                return Conversions.ToBoolean(Interaction.IIf(Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "SMTPSendErrors", "FALSE"), "FALSE", false)), false, true));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "SMTPSendErrors", Conversions.ToString(Interaction.IIf(value, "TRUE", "FALSE")));
            }
        }

        public static string SMTPServer
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "SMTPServer", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "SMTPServer", value);
            }
        }

        public static string SMTPUsername
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "SMTPUsername", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "SMTPUsername", value);
            }
        }

        /// <summary>
        /// The stored form is the output of ASEncode. Writing this key by any other route would
        /// leave text that ASDecode is then applied to on read.
        /// </summary>
        public static string SMTPPassword
        {
            get
            {
                return Encryption.ASDecode(Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "SMTPPassword", "")));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "SMTPPassword", Encryption.ASEncode(value));
            }
        }

        public static string SMTPErrorEmailAddress
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "SMTPErrorEmailAddress", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "SMTPErrorEmailAddress", value);
            }
        }

        public static bool UseUserSQLInstance
        {
            get
            {
                // Defaults to "TRUE". Only the exact "FALSE" gives false.
                return Conversions.ToBoolean(Interaction.IIf(Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "UseUserSQLInstance", "TRUE"), "FALSE", false)), false, true));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "UseUserSQLInstance", Conversions.ToString(Interaction.IIf(value, "TRUE", "FALSE")));
            }
        }

        public static bool UseExternalSQLServer
        {
            get
            {
                // Only the exact text "TRUE" gives true. A missing key, "True" or "YES" all give
                // false.
                return Conversions.ToBoolean(Interaction.IIf(Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "UseExternalSQL", "FALSE"), "TRUE", false)), true, false));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "UseExternalSQL", Conversions.ToString(Interaction.IIf(value, "TRUE", "FALSE")));
            }
        }

        /// <summary>
        /// Stored and returned unchanged; it does not pass through ASEncode/ASDecode as
        /// SMTPPassword does.
        /// </summary>
        public static string LocalPassword
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "LOCALPASSWORD", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "LOCALPASSWORD", value);
            }
        }

        /// <summary>
        /// Stored and returned unchanged, like LocalPassword.
        /// </summary>
        public static string LocalSettingsPassword
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "LOCALSETTINGSPASSWORD", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "LOCALSETTINGSPASSWORD", value);
            }
        }

        public static bool CheckIfFlightsWereDownloadedBeforeUpload
        {
            get
            {
                // Only the exact "TRUE" enables the check. A missing key defaults to "FALSE".
                return Conversions.ToBoolean(Interaction.IIf(Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "CheckIfFlightsWereDownloadedBeforeUpload", "FALSE"), "TRUE", false)), true, false));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "CheckIfFlightsWereDownloadedBeforeUpload", Conversions.ToString(Interaction.IIf(value, "TRUE", "FALSE")));
            }
        }

        /// <summary>
        /// The getter reads only the IBL key. It returns false only for the exact text "NOTIBL",
        /// which is also the default, so a missing key means not blocked and any other text means
        /// blocked.
        /// </summary>
        public static bool IsBlocked
        {
            get
            {
                if (Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "IBL", "NOTIBL"), "NOTIBL", false)))
                {
                    return false;
                }

                return true;
            }
            set
            {
                // Each branch writes two keys, IBL and BlockUser, so they stay paired: "IBL"/"YES"
                // when blocking and "NOTIBL"/"NO" when unblocking. The getter reads only IBL.
                if (value)
                {
                    MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "IBL", "IBL");
                    MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "BlockUser", "YES");
                }
                else
                {
                    MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "IBL", "NOTIBL");
                    MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "BlockUser", "NO");
                }
            }
        }

        /// <summary>
        /// Returned as raw text; the getter does not interpret or check the mask.
        /// </summary>
        public static string MissionDefaultMask
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "MissionDefaultMask", "000000aaaaaaaaaa"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "MissionDefaultMask", value);
            }
        }

        public static string MissionDefaultText
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "MissionDefaultText", "yyMMdd "));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "MissionDefaultText", value);
            }
        }

        /// <summary>
        /// Held as one comma-separated string; this property does no splitting.
        /// </summary>
        public static string MissionDefaultOptions
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "MissionDefaultOptions", "Ready,Changed,Processing"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "MissionDefaultOptions", value);
            }
        }

        /// <summary>
        /// Storage is in seconds and the property is in milliseconds. The default "60" reads as 60
        /// * 1000 = 60000. Setting 45000 stores "45", which reads back as 45000.
        /// </summary>
        public static int IPTimeout
        {
            get
            {
                return Conversions.ToInteger(MSettingsManager.Instance().GetSetting("PPS", "PPS32", "IPTimeout", "60")) * 1000;
            }

            set
            {
                // Dividing as double keeps fractions, so 1500 is stored as "1.5". On read,
                // Conversions.ToInteger rounds that to a whole number of seconds before
                // multiplying by 1000, so sub-second values do not round-trip exactly.
                MSettingsManager.Instance().SaveSetting("PPS", "PPS32", "IPTimeout", (((double)value) / 1000).ToString());
            }
        }

        /// <summary>
        /// Generates the workstation identity lazily and persists it.
        /// </summary>
        public static string WorkstationGuid
        {
            get
            {
                // When the stored value equals the empty string, which is also the default for a
                // missing key, the setter saves a new GUID. The following line then re-reads
                // storage, so the first read creates the identifier and later reads return the
                // same one.
                if (Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS", "PPS32", "WSGuid", ""), "", false))) WorkstationGuid = Guid.NewGuid().ToString();
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS32", "WSGuid", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPS32", "WSGuid", value);
            }
        }

        public static string WorkstationDescription
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPSTray", "WorkstationDescription", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPSTray", "WorkstationDescription", value);
            }
        }

        public static string ContactName
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPSTray", "ContactName", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPSTray", "ContactName", value);
            }
        }

        public static string ContactPhone
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPSTray", "ContactPhone", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "PPSTray", "ContactPhone", value);
            }
        }

        /// <summary>
        /// Returns the stored base path, or a built-in default URL when none is saved.
        /// </summary>
        public static string HTTPPath
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "HTTPPATH", "http://www.briefingportal.example"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "HTTPPATH", value);
            }
        }

        /// <summary>
        /// The proxy flags here are exposed as raw strings ("YES"/"NO" by default), not bools, so
        /// callers must compare the text themselves.
        /// </summary>
        public static string UseProxy
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "USEPROXY", "NO"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "USEPROXY", value);
            }
        }

        /// <summary>
        /// Kept as a string and not parsed; the default is "80".
        /// </summary>
        public static string ProxyPort
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "PROXYPORT", "80"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "PROXYPORT", value);
            }
        }

        public static string ProxyAddress
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "PROXYADDRESS", "10.10.10.10"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "PROXYADDRESS", value);
            }
        }

        public static string ProxyAuth
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "AUTHPROXY", "NO"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "AUTHPROXY", value);
            }
        }

        public static string ProxyUser
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "PROXYUSER", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "PROXYUSER", value);
            }
        }

        /// <summary>
        /// Encoded and decoded like SMTPPassword, so the stored text is only meaningful through
        /// this property.
        /// </summary>
        public static string ProxyPassword
        {
            get
            {
                return Encryption.ASDecode(Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "PROXYPASSWORD", "")));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "PROXYPASSWORD", Encryption.ASEncode(value));
            }
        }

        /// <summary>
        /// Defaults to "YES". Like UseProxy, it is returned as text.
        /// </summary>
        public static string UseSystemProxy
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "NETWORK", "USESYSTEMPROXY", "YES"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS", "NETWORK", "USESYSTEMPROXY", value);
            }
        }


        /// <summary>
        /// Stored under the application name "PPS2CB", not "PPS" as the properties above are. Only
        /// the exact "YES" gives true, and a missing key defaults to "YES".
        /// </summary>
        public static bool UploadLog
        {
            get
            {
                return Conversions.ToBoolean(Interaction.IIf(Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS2CB", "Options", "UploadLog", "YES"), "YES", false)), true, false));
            }
            set
            {
                // Enabling writes only when the getter currently reports false, so a stored "YES",
                // or a key still missing that defaults to "YES", is left as it is. Disabling
                // always writes "NO".
                if (value)
                {
                    if (!UploadLog)
                    {
                        MSettingsManager.Instance().SaveSetting("PPS2CB", "Options", "UploadLog", "YES");
                    }
                }
                else
                {
                    MSettingsManager.Instance().SaveSetting("PPS2CB", "Options", "UploadLog", "NO");
                }
            }
        }

        public static bool ForceSilent
        {
            get
            {
                // Only the exact "YES" gives true; the default is "NO".
                return Conversions.ToBoolean(Interaction.IIf(Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS2CB", "Options", "ForceSilent", "NO"), "YES", false)), true, false));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS2CB", "Options", "ForceSilent", Conversions.ToString(Interaction.IIf(value, "YES", "NO")));
            }
        }

        public static bool SpecialTextEncoding
        {
            get
            {
                // True for any stored text except the exact "NO", which is also the default.
                return Conversions.ToBoolean(Interaction.IIf(Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(MSettingsManager.Instance().GetSetting("PPS2CB", "Encoding", "Special", "NO"), "NO", false)), false, true));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS2CB", "Encoding", "Special", Conversions.ToString(Interaction.IIf(value, "YES", "NO")));
            }
        }

        /// <summary>
        /// Returned verbatim; an empty string when unset.
        /// </summary>
        public static string LiveUpdateCommandSwitch
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS2CB", "LiveUpdate", "CommandSwitch", ""));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS2CB", "LiveUpdate", "CommandSwitch", value);
            }
        }

        /// <summary>
        /// Returned as raw text; the default is "yyMMdd_" and nothing here validates it.
        /// </summary>
        public static string MissionPrefixFormat
        {
            get
            {
                return Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS2CB", "MissionPrefix", "Format", "yyMMdd_"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS2CB", "MissionPrefix", "Format", value);
            }
        }

        /// <summary>
        /// Parsed with Conversions.ToInteger and defaults to 6. Non-numeric stored text makes the
        /// getter throw.
        /// </summary>
        public static int missionPrefixAddHours
        {
            get
            {
                return Conversions.ToInteger(MSettingsManager.Instance().GetSetting("PPS2CB", "MissionPrefix", "AddHours", "6"));
            }
            set
            {
                MSettingsManager.Instance().SaveSetting("PPS2CB", "MissionPrefix", "AddHours", value.ToString());
            }
        }

        /// <summary>
        /// The directory properties from here on read nothing from MSettingsManager; each one
        /// forwards to MFileLocationsManager.
        /// </summary>
        public static string PPSTempDir
        {
            get
            {
                return MFileLocationsManager.Instance().PPSTempDir();
            }
        }

        public static string PPSShareDirBase
        {
            get
            {
                return MFileLocationsManager.Instance().PPSShareDirBase;
            }
        }

        /// <summary>
        /// A null Account is passed through unchanged, so the file-location manager decides what
        /// directory applies when no account is given.
        /// </summary>
        public static string get_AssetsDir(IAccount Account = null)
        {
            return MFileLocationsManager.Instance().get_AssetsDir(Account);
        }

        /// <summary>
        /// Both parameters are optional, so a call with no arguments passes a null account and a
        /// null value to the manager.
        /// </summary>
        public static void set_AssetsDir(IAccount Account = null, string value = null)
        {
            MFileLocationsManager.Instance().set_AssetsDir(Account, value);
        }

        public static string get_CompanyDataDir(IAccount Account = null)
        {
            return MFileLocationsManager.Instance().get_CompanyDataDir(Account);
        }

        public static void set_CompanyDataDir(IAccount Account = null, string value = null)
        {
            MFileLocationsManager.Instance().set_CompanyDataDir(Account, value);
        }

        public static string MetDir
        {
            get
            {
                return MFileLocationsManager.Instance().MetDir();
            }
        }

        public static string WXDir
        {
            get
            {
                return MFileLocationsManager.Instance().WXDir();
            }
        }

        public static string FastRoutingExeFilePath
        {
            get
            {
                return MFileLocationsManager.Instance().FastRoutingExeFilePath();
            }
        }


        /// <summary>
        /// Forwards to CompanyGISDir, which has no "get_" prefix on the manager, unlike
        /// get_AssetsDir and get_CompanyDataDir.
        /// </summary>
        public static string get_CompanyGISDir(IAccount Account = null)
        {
            return MFileLocationsManager.Instance().CompanyGISDir(Account);
        }

        public static string ProgramDataGISDir
        {
            get
            {
                return MFileLocationsManager.Instance().ProgramDataGISDir();
            }
        }

        public static string ProgramDataDir
        {
            get
            {
                return MFileLocationsManager.Instance().ProgramDataDir();
            }
        }


        public static string get_CompanyConfigurationDir(IAccount Account = null)
        {
            return MFileLocationsManager.Instance().CompanyConfigurationDir(Account);
        }

        public static string PPSTrayLogDir
        {
            get
            {
                return MFileLocationsManager.Instance().PPSTrayLogDir();
            }
        }

        /// <summary>
        /// The stored DOS PPS path may name a folder or the executable itself. Only when it is an
        /// existing directory is an executable name appended.
        /// </summary>
        public static string PPSExecutable
        {
            get
            {
                string PPSExecutable = "";
                try {
                    // If this call throws, the catch leaves PPSExecutable as the empty string. If
                    // a later step throws, the value assigned here is returned.
                    PPSExecutable = MFileLocationsManager.Instance().GetDOSPPSPath();
                    if (Directory.Exists(PPSExecutable)) {
                        // Any value other than the exact "NO" selects pps.exe; for example "YES"
                        // or an empty string both do.
                        if (PPSSettings.PPSVersion32Bit == "NO") {
                            PPSExecutable = Path.Combine(PPSExecutable, "pps6.exe");
                        } else {
                            PPSExecutable = Path.Combine(PPSExecutable, "pps.exe");
                        }
                    }
                } catch (Exception ex) {
                }
                return PPSExecutable;
            }
            set
            {
                // A folder is completed to a file path the same way as in the getter. For example,
                // an existing folder D:\Tools with PPSVersion32Bit "NO" becomes D:\Tools\pps6.exe.
                if (Directory.Exists(value)) {
                    if (PPSSettings.PPSVersion32Bit == "NO") {
                        value = Path.Combine(value, "pps6.exe");
                    } else {
                        value = Path.Combine(value, "pps.exe");
                    }
                }

                // Nothing is saved unless the final path is an existing file. A missing executable
                // or a folder without one leaves the stored path unchanged, and no error is
                // raised.
                if (File.Exists(value)) {
                    MFileLocationsManager.Instance().SaveDOSPPSPath(value);
                    // The directory text file gets the upper-cased path, for example
                    // D:\TOOLS\PPS6.EXE, while SaveDOSPPSPath receives the original casing.
                    WritePPSDir_TXT(value.ToUpper());
                }
            }
        }

        public static IUser GetCurrentUser()
        {
            return MSettingsManager.Instance().GetCurrentUser();
        }

        public static IUser GetUserByUserName(string Username)
        {
            return MSettingsManager.Instance().GetUserByUsername(Username);
        }

        public static IAccount GetCurrentAccount()
        {
            return MSettingsManager.Instance().GetCurrentAccount();
        }

        public static void SetCurrentAccount(IAccount Account)
        {
            MSettingsManager.Instance().SetCurrentAccount(Account);
        }

        /// <summary>
        /// Takes the first three characters of the current account's user name, so "ABCops" gives
        /// "ABC". A name shorter than three characters makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ThreeLetterIcaoCode
        {
            get
            {
                return get_Username(GetCurrentAccount()).Substring(0, 3);
            }
        }


        public static IAccount GetAccountByPPSName(string PPSName)
        {
            return MSettingsManager.Instance().GetAccountByPPSName(PPSName);
        }

        public static IAccount GetAccountByICAOId(string AccountICAOId)
        {
            return MSettingsManager.Instance().GetAccountByICAOId(AccountICAOId);
        }

        public static string get_Username(IAccount account)
        {
            // Conversions.ToString converts the settings manager's object result into a string.
            return Conversions.ToString(MSettingsManager.Instance().get_Username(account));
        }

        public static void set_Username(IAccount account, string value)
        {
            MSettingsManager.Instance().set_Username(account, value);
        }

        public static string get_Password(IAccount account)
        {
            // Decoding happens here, so the settings manager holds only the encoded form written
            // by set_Password.
            return Encryption.ASDecode(Conversions.ToString(MSettingsManager.Instance().get_Password(account)));
        }

        public static void set_Password(IAccount account, string value)
        {
            // Encodes before storing, which matches the decoding in get_Password.
            MSettingsManager.Instance().set_Password(account, Encryption.ASEncode(value));
        }

        /// <summary>
        /// Resolves the directory for the current account. Any exception, including one from
        /// looking up the account, is caught and gives an empty string.
        /// </summary>
        public static string PPSDir
        {
            get
            {
                try {
                    return get_PPSDir(GetCurrentAccount());
                } catch (Exception ex) {
                    return "";
                }
            }
        }

        private void UpdatePPSVerify()
        {
        }

        /// <summary>
        /// Takes an explicit account, unlike PPSDir, and lets exceptions from the file-location
        /// manager propagate.
        /// </summary>
        public static string get_PPSDir(IAccount account)
        {
            return MFileLocationsManager.Instance().get_PPSDir(account);
        }

        public static void set_PPSDir(IAccount account, string value)
        {
            MFileLocationsManager.Instance().set_PPSDir(account, value);
        }

        public static string get_PPSName(IAccount account)
        {
            return Conversions.ToString(MSettingsManager.Instance().get_PPSName(account));
        }

        public static void set_PPSName(IAccount account, string value)
        {
            MSettingsManager.Instance().set_PPSName(account, value);
        }

        /// <summary>
        /// Stored as the text of an OLE Automation date, a day count whose fractional part is the
        /// time of day, so noon adds .5.
        /// </summary>
        public static DateTime PPSLiveUpdateLastRun
        {
            get
            {
                var r = default(DateTime);
                string text = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", "PPS2CB", "PPSLiveUpdateLastRun", ""));
                // Empty or non-numeric text skips the conversion, so a missing key returns
                // default(DateTime), the same as DateTime.MinValue.
                if (Information.IsNumeric(text))
                {
                    r = DateTime.FromOADate(Conversions.ToDouble(text));
                }

                return r;
            }
            set
            {
                // ToOADate followed by ToString produces the numeric text that the getter checks
                // with IsNumeric and converts back with FromOADate.
                MSettingsManager.Instance().SaveSetting("PPS", "PPS2CB", "PPSLiveUpdateLastRun", value.ToOADate().ToString());
            }
        }

        /// <summary>
        /// Returns an upper-case file name only, with no folder. The exact "NO" selects PPS6.EXE;
        /// anything else selects PPS.EXE.
        /// </summary>
        public static string GetPPSExeFileName
        {
            get
            {
                string PPSExeFileName = "PPS.EXE";
                if (PPSSettings.PPSVersion32Bit == "NO")
                {
                    PPSExeFileName = "PPS6.EXE";
                }
                return PPSExeFileName;
            }
        }

        public static string GetPPSPriceCalcFileName
        {
            get
            {
                return "PPSPRICE.EXE";
            }
        }

        /// <summary>
        /// The result depends on two switches. With a PrePPS8 settings type, it is "PPSPRICE"
        /// unless PPSVersion32Bit is "NO", in which case it stays empty. With any other type, it is
        /// the path returned by saving a freshly built ini file, with ";SILENT" appended.
        /// </summary>
        public static string get_GetPPSPriceCalcCommandLine(IUser user)
        {
            string GetPPSPriceCalcCommandLine = "";
            if (PPSSettings.PPSVersion32Bit != "NO")
            {
                GetPPSPriceCalcCommandLine = "PPSPRICE";
            }

            if (MSettingsManager.Instance().GetSettingsLegacyType() != SettingsLegacyTypes.PrePPS8)
            {
                // A null user is replaced by the current user only in this branch, because only
                // the ini file needs a user.
                if (user == null)
                {
                    user = GetCurrentUser();
                }

                var calcIni = new PPSPriceCalcIniFile(user);
                GetPPSPriceCalcCommandLine = calcIni.Save(false, false);
                // Save returns the path it wrote, and the existence check turns a failed write
                // into a FileNotFoundException that carries that path.
                if (!File.Exists(GetPPSPriceCalcCommandLine))
                {
                    throw new FileNotFoundException(string.Format("Error creating ini-file. The file {0} does not exist.", GetPPSPriceCalcCommandLine), GetPPSPriceCalcCommandLine);
                }

                GetPPSPriceCalcCommandLine += ";SILENT";
            }

            return GetPPSPriceCalcCommandLine;
        }

        /// <summary>
        /// The exact "NO" selects PPSACFT.exe; any other value selects PPS.EXE.
        /// </summary>
        public static string GetPPSAcftEditorFileName
        {
            get
            {
                string PPSAcftEditorFileName = "PPS.EXE";
                if (PPSSettings.PPSVersion32Bit == "NO")
                    PPSAcftEditorFileName = "PPSACFT.exe";
                return PPSAcftEditorFileName;
            }
        }

        public static string GetPPSAcftStandAloneEditorFileName
        {
            get
            {
                return "PPSACFT.EXE";
            }
        }
        public static string GetPdfUtilitiesrFileName
        {
            get
            {
                return "PDFUTILITIES.EXE";
            }
        }

        /// <summary>
        /// Builds the aircraft editor command line the same way as get_GetPPSPriceCalcCommandLine,
        /// except that the user is resolved before any branch runs.
        /// </summary>
        public static string get_GetPPSAcftEditorCommandLine(IUser user)
        {
            string GetPPSAcftEditorCommandLine = "";
            // This must happen first because the 32-bit branch below reads user.CurrentAccount.
            // Passing null would otherwise fail there.
            if (user == null)
            {
                user = GetCurrentUser();
            }

            if (PPSSettings.PPSVersion32Bit != "NO")
            {
                // Produces the tool name, the assets folder followed by a backslash, and SILENT.
                // An assets dir of X gives "PPSSLAVEACFT X\ SILENT".
                GetPPSAcftEditorCommandLine = string.Format("PPSSLAVEACFT {0}\\ SILENT", get_AssetsDir(user.CurrentAccount));
            }

            // With a non-PrePPS8 settings type, the ini file path replaces the 32-bit command line
            // written above.
            if (MSettingsManager.Instance().GetSettingsLegacyType() != SettingsLegacyTypes.PrePPS8)
            {
                var acftIni = new PPSAcftIniFile(user);
                GetPPSAcftEditorCommandLine = acftIni.Save(false, true);
                if (!File.Exists(GetPPSAcftEditorCommandLine))
                {
                    throw new FileNotFoundException(string.Format("Error creating ini-file. The file {0} does not exist.", GetPPSAcftEditorCommandLine), GetPPSAcftEditorCommandLine);
                }

                GetPPSAcftEditorCommandLine += ";SILENT";
            }

            return GetPPSAcftEditorCommandLine;
        }


        /// <summary>
        /// With a PrePPS8 settings type, this returns an empty string. Otherwise it returns the
        /// saved ini path for the given aircraft, with no ";SILENT" suffix, unlike the other editor
        /// command lines.
        /// </summary>
        public static string get_GetPPSAcftStandAloneEditorCommandLine(IUser user, string acft)
        {
            string GetPPSAcftStandAloneEditorCommandLine = "";
            if (user == null)
            {
                user = GetCurrentUser();
            }

            if (MSettingsManager.Instance().GetSettingsLegacyType() != SettingsLegacyTypes.PrePPS8)
            {
                var acftIni = new PPSAcftStandAloneIniFile(user, acft);
                // Save is called with different flag values than the other ini files; the returned
                // path is checked for existence just below.
                GetPPSAcftStandAloneEditorCommandLine = acftIni.Save(true, false);
                if (!File.Exists(GetPPSAcftStandAloneEditorCommandLine))
                {
                    throw new FileNotFoundException(string.Format("Error creating ini-file. The file {0} does not exist.", GetPPSAcftStandAloneEditorCommandLine), GetPPSAcftStandAloneEditorCommandLine);
                }
            }

            return GetPPSAcftStandAloneEditorCommandLine;
        }

        /// <summary>
        /// The exact "NO" selects PPSMENU.EXE; any other value selects PPSMISC.EXE.
        /// </summary>
        public static string GetPPSMiscFileName
        {
            get
            {
                string PPSMiscFileName = "PPSMISC.EXE";
                if (PPSSettings.PPSVersion32Bit == "NO")
                    PPSMiscFileName = "PPSMENU.EXE";
                return PPSMiscFileName;
            }
        }

        /// <summary>
        /// Unlike the price and aircraft methods, a null user is passed unchanged to PPSMiscIniFile
        /// and is not replaced by the current user.
        /// </summary>
        public static string get_GetPPSMiscCommandLine(IUser user)
        {
            // For PrePPS8 settings, the result is the fixed word "ppsmisc", or "misc" when
            // PPSVersion32Bit is exactly "NO".
            string GetPPSMiscCommandLine = "ppsmisc";
            if (PPSSettings.PPSVersion32Bit == "NO")
            {
                GetPPSMiscCommandLine = "misc";
            }

            if (MSettingsManager.Instance().GetSettingsLegacyType() != SettingsLegacyTypes.PrePPS8)
            {
                var miscIni = new PPSMiscIniFile(user);
                GetPPSMiscCommandLine = miscIni.Save(false, true);
                if (!File.Exists(GetPPSMiscCommandLine))
                {
                    throw new FileNotFoundException(string.Format("Error creating ini-file. The file {0} does not exist.", GetPPSMiscCommandLine), GetPPSMiscCommandLine);
                }

                GetPPSMiscCommandLine += ";SILENT";
            }

            return GetPPSMiscCommandLine;
        }

        /// <summary>
        /// The ini file is always built for the current user. The non-PrePPS8 result is the ini
        /// path alone, with no ";SILENT" suffix.
        /// </summary>
        public static string GetPPSSetupPriceCalcCommandLine
        {
            get
            {
                string GetPPSSetupPriceCalcCommandLine = "ppsprset";

                if (MSettingsManager.Instance().GetSettingsLegacyType() != SettingsLegacyTypes.PrePPS8)
                {
                    var prsetIni = new PPSPrSetIniFile(GetCurrentUser());
                    GetPPSSetupPriceCalcCommandLine = prsetIni.Save(false, true);
                    if (!File.Exists(GetPPSSetupPriceCalcCommandLine))
                    {
                        throw new FileNotFoundException(string.Format("Error creating ini-file. The file {0} does not exist.", GetPPSSetupPriceCalcCommandLine), GetPPSSetupPriceCalcCommandLine);
                    }
                }

                return GetPPSSetupPriceCalcCommandLine;
            }
        }

        public static string GetPPSFlightLogEditorFileName
        {
            get
            {
                return "PCLEdit.EXE";
            }
        }

        public static string GetPPSDataExeFileName
        {
            get
            {
                return "PPSData.EXE";
            }
        }

        public static string GetPPSANCExeFileName
        {
            get
            {
                return "PPSANC.EXE";
            }
        }

        /// <summary>
        /// Returns a fixed literal; nothing is read from storage.
        /// </summary>
        public static string XceedLicenceKey
        {
            get
            {
                return "XCEED-LICENSE-KEY-PLACEHOLDER";
            }
        }

        /// <summary>
        /// Combines the file-location manager's DOS program path with the executable name chosen by
        /// PPSVersion32Bit. The result goes through the PPSExecutable setter, which saves it only
        /// if that file exists.
        /// </summary>
        public static void SetPPSExecutable()
        {
            try {
                string ppsExe = GetPPSExeFileName;
                SetPPSExecutable(Path.Combine(MFileLocationsManager.Instance().PPSDOSProgramPath(), ppsExe));
            } catch (Exception e) {

            }
        }

        public static void SetPPSExecutable(string PPSFile)
        {
            try {
                // Setter exceptions, for example from SaveDOSPPSPath, are caught here, so callers
                // cannot tell whether the path was stored.
                PPSExecutable = PPSFile;
            } catch (Exception ex) {
            }
        }
        /// <summary>
        /// Runs after SaveDOSPPSPath in the PPSExecutable setter. A failure here is ignored, so the
        /// saved executable path stays even when the directory text file is not written.
        /// </summary>
        private static void WritePPSDir_TXT(string PPSDir)
        {
            try {
                MFileLocationsManager.Instance().WritePPSDir_Txt(PPSDir);
            } catch (Exception ex) {
            }
        }
    }
}
