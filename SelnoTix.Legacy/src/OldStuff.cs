/*
 * Legacy helpers shared across the program. PPSDate converts between DateTime and timestamp
 * strings, and rebuilds dates from malformed text by falling back to defaults and clamping each
 * part. Several Exception subclasses report load-limit and validation failures. PPSFileSystem and
 * PPSSettings reach the home path and stored settings through singleton managers; their getters
 * swallow errors and return defaults. Serialization turns objects into XML strings and back with
 * XmlSerializer. Setting PPSVersion32Bit rewrites platform.win in the home path through
 * UpdatePPSPlatformText, so the setting and the file stay in step.
 */
using System;
using System.Xml.Serialization;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using ASInterfaces;
using System.Xml;
using System.IO;

namespace SelnoTix.Legacy
{
    public class PPSDate
    {
        /// <summary>
        /// Selects the layout produced by PPSDateFromDate; DateFromPPSDate accepts either layout
        /// because it strips the separators first.
        /// </summary>
        public enum DateFormat
        {
            NumbersOnly,
            Formattet
        }

        /// <summary>
        /// Convenience overload that stamps the current local time.
        /// </summary>
        public static string PPSDateFromDate(DateFormat DFormat = DateFormat.NumbersOnly)
        {
            return PPSDateFromDate(System.DateTime.Now, DFormat);
        }

        /// <summary> 
        /// Gibt einen PPSDate-String aus einem Datum zurueck, wobei Numbers
        /// only z.B. "20011005150859" heißt (Synonym fuer DB-Format)
        /// und Formattet wie der Dateiname auch aussieht, also "2001-10-05 15:08:59"
        /// </summary>
        /// <param name="DDate"></param>
        /// <param name="DFormat"></param>
        /// <remarks></remarks>
        public static string PPSDateFromDate(DateTime DDate, DateFormat DFormat = DateFormat.NumbersOnly)
        {
            // Any value other than Formattet, including an out-of-range enum cast, falls through
            // to the digits-only layout.
            if (DFormat == DateFormat.Formattet)
            {
                return Strings.Format(DDate, "yyyy-MM-dd HH:mm:ss");
            }
            // Else
            return Strings.Format(DDate, "yyyyMMddHHmmss");
        }

        /// <summary>
        /// Rebuilds a DateTime by reading fixed digit positions once separators are gone: year 1-4,
        /// month 5-6, day 7-8, hour 9-10, minute 11-12, second 13-14 and optional 15-16, so the
        /// text must follow yyyyMMddHHmmss order. A part that cannot be read falls back to a
        /// default and is then clamped.
        /// </summary>
        public static System.DateTime DateFromPPSDate(string PPSDate)
        {
            // remove non-numbers
            PPSDate = Strings.Replace(PPSDate, "-", "", 1, -1, CompareMethod.Binary);
            PPSDate = Strings.Replace(PPSDate, ":", "", 1, -1, CompareMethod.Binary);
            // Removing dash, colon and space turns "2001-10-05 15:08:59" into "20011005150859", so
            // both layouts share the positions read below.
            PPSDate = Strings.Replace(PPSDate, " ", "", 1, -1, CompareMethod.Binary);

            // rebuild the date
            Int16 Year;
            Int16 Month;
            Int16 Day;
            Int16 Hour;
            Int16 Minute;
            Int16 Second;
            Int16 Millisecond = 0;
            try
            {
                // Val reads the leading number of the slice and yields 0 for non-numeric text, so
                // a garbled year arrives as 0 and is replaced below.
                Year = (Int16)System.Math.Round(Conversion.Val(Strings.Mid(PPSDate, 1, 4)));
            }
            catch
            {
                Year = (Int16)System.DateTime.Now.Year;
            }
            // Fake !
            if (Year < 2003) {
                // Any year before 2003, including the 0 from unreadable text, is swapped for the
                // current year; for example "20011005150859" comes back dated in this year, 5
                // October 15:08:59.
                Year = (Int16)System.DateTime.Now.Year;
            }
            // Prevent Overflow
            if (Year > 2099) {
                // Capping at 2099 keeps the year a valid argument for DaysInMonth and the DateTime
                // constructor.
                Year = 2099;
            }

            try
            {
                Month = (Int16)System.Math.Round(Conversion.Val(Strings.Mid(PPSDate, 5, 2)));
            }
            catch
            {
                Month = (Int16)System.DateTime.Now.Month;
            }
            // Prevent Overflow
            if (Month < 1) {
                // Month is clamped to 1..12 before DaysInMonth uses it, because DaysInMonth throws
                // for a month outside that range.
                Month = 1;
            }
            if (Month > 12) {
                Month = 12;
            }

            try
            {
                Day = (Int16)System.Math.Round(Conversion.Val(Strings.Mid(PPSDate, 7, 2)));
            }
            catch
            {
                Day = (Int16)System.DateTime.Now.Day;
            }
            // Prevent Overflow
            if (Day < 1) {
                Day = 1;
            }
            // Day is capped at the real length of the already clamped month and year; for example
            // day 31 with year 2024 and month 2 becomes 29.
            if (Day > System.DateTime.DaysInMonth(Year, Month)) {
                Day = (Int16)System.DateTime.DaysInMonth(Year, Month);
            }

            try
            {
                Hour = (Int16)System.Math.Round(Conversion.Val(Strings.Mid(PPSDate, 9, 2)));
            }
            catch
            {
                // An unreadable hour falls back to noon, unlike the date parts, which fall back to
                // today's values.
                Hour = 12;
            }
            // Prevent Overflow
            if (Hour < 0) {
                Hour = 0;
            }
            if (Hour > 23) {
                Hour = 23;
            }

            try
            {
                Minute = (Int16)System.Math.Round(Conversion.Val(Strings.Mid(PPSDate, 11, 2)));
            }
            catch
            {
                Minute = 0;
            }

            try
            {
                Second = (Int16)System.Math.Round(Conversion.Val(Strings.Mid(PPSDate, 13, 2)));
            }
            catch
            {
                Second = 0;
            }

            try
            {
                // Mid past the end of a 14-digit string returns an empty string and Val of that is
                // 0, so the value stays 0; only two digits are read, so it ranges from 0 to 99.
                Millisecond = (Int16)System.Math.Round(Conversion.Val(Strings.Mid(PPSDate, 15, 2)));
            }
            catch
            {
                // sometimes this might fail because there isn't a millisecond in the string (would cause crash)
                // do nothing here
            }

            return new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond);
        }
    }
    public class PPSException : Exception
    {
        /// <summary>
        /// Flag carried with the exception for handlers to read; it stays false unless the thrower
        /// sets it.
        /// </summary>
        public bool Critical = false;
    }

    public class TotalPaxExceededException : Exception
    {
        /// <summary>
        /// The parameterless constructor supplies a fixed English message; the other two pass the
        /// caller's message, and optionally an inner exception, to the base class.
        /// </summary>
        public TotalPaxExceededException() : base("Total number of passengers is exceeding the Max Pax limit for this aircraft configuration") { }
        public TotalPaxExceededException(string message) : base(message) { }
        public TotalPaxExceededException(string message, System.Exception innerException) : base(message, innerException) { }
    }

    public class TotalLuggageExceededException : Exception
    {
        public TotalLuggageExceededException() : base("Total weight of luggage is exceeding the Max Luggage limit for this aircraft configuration") { }
        public TotalLuggageExceededException(string message) : base(message) { }
        public TotalLuggageExceededException(string message, System.Exception innerException) : base(message, innerException) { }
    }

    public class TotalFuelWeightExceededException : Exception
    {
        public TotalFuelWeightExceededException() : base("Total weight of Fuel is exceeding the Max Fuel limit for this aircraft configuration") { }
        public TotalFuelWeightExceededException(string message) : base(message) { }
        public TotalFuelWeightExceededException(string message, System.Exception innerException) : base(message, innerException) { }
    }

    public class TotalFuelWeightLessThanMinReqException : Exception
    {
        public TotalFuelWeightLessThanMinReqException() : base("Total weight of Fuel is less than the Min Req Fuel for this aircraft on this flight") { }
        public TotalFuelWeightLessThanMinReqException(string message) : base(message) { }
        public TotalFuelWeightLessThanMinReqException(string message, System.Exception innerException) : base(message, innerException) { }
    }

    public class ValidationException : Exception
    {
        /// <summary>
        /// Backing field for ValidationError, kept apart from Exception.Message.
        /// </summary>
        private string pValidationError;
        public string ValidationError
        {
            get
            {
                return pValidationError;
            }
            set
            {
                pValidationError = value;
            }
        }

        public ValidationException() : base()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, so Message stays the framework default and the
        /// text is available only through ValidationError.
        /// </summary>
        public ValidationException(string ValidationError) : this()
        {
            this.ValidationError = ValidationError;
        }
    }
    public class SyncFailedException : Exception
    {
    }
    public class PPSFileSystem
    {
        public static string GetHomepath()
        {
            // Asks the file-locations singleton on every call; nothing is cached here.
            return MFileLocationsManager.Instance().Homepath();
        }

        /// <summary>
        /// Returns null when the home path is empty, so callers must check before use. The watcher
        /// is created without EnableRaisingEvents set, so it raises no events until the caller
        /// enables it after attaching handlers.
        /// </summary>
        public static FileSystemWatcher GetHomepathFileSystemWatcher()
        {
            string homepath = "";
            FileSystemWatcher fsw = null;
            try
            {
                homepath = GetHomepath();
                if (!string.IsNullOrEmpty(homepath))
                {
                    fsw = new System.IO.FileSystemWatcher(homepath);
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception whose message is the full text of the original, so
                // the original type survives only inside that message.
                throw new Exception(ex.ToString());
            }
            return fsw;
        }
    }
    public class PPSSettings
    {
        private static MSettingsManager m_SettingsManager;
        /// <summary>
        /// Fetches the settings-manager singleton on first use and reuses it afterwards.
        /// </summary>
        private static MSettingsManager SettingsManager => m_SettingsManager ?? (m_SettingsManager = MSettingsManager.Instance());

        public static string PPSVersion32Bit
        {
            get
            {
                string v = "";
                try
                {
                    // Any failure while reading the setting is swallowed and the getter returns an
                    // empty string; the other string getters below work the same way.
                    v = Conversions.ToString(SettingsManager.GetSetting("PPS", "PPS", "PPS_VERSION_32BIT", ""));
                }
                catch
                {
                }

                return v;
            }
            set
            {
                SettingsManager.SaveSetting("PPS", "PPS", "PPS_VERSION_32BIT", value);
                // Rewriting platform.win right away keeps that file matching the new value.
                PPSSettings.UpdatePPSPlatformText();
            }
        }

        public static string PPSCommandSwitch
        {
            get
            {
                string v = "";
                try
                {
                    v = Conversions.ToString(SettingsManager.GetSetting("PPS", "PPS", "PPS_COMMAND_SWITCH", ""));
                }

                catch
                {
                }

                return v;
            }

            set => SettingsManager.SaveSetting("PPS", "PPS", "PPS_COMMAND_SWITCH", value);
        }
        public static int PPSCodePage
        {
            get
            {
                // 850 is returned both when the setting is missing and when its stored value does
                // not convert to an integer.
                int v = 850;
                try
                {
                    v = Conversions.ToInteger(SettingsManager.GetSetting("PPS", "DOS", "CODEPAGE", "850"));
                }
                catch
                {
                }

                return v;
            }

            // Stored as text, so the getter converts it back with Conversions.ToInteger.
            set => SettingsManager.SaveSetting("PPS", "DOS", "CODEPAGE", value.ToString());
        }

        public static string PPSExportPath
        {
            get
            {
                string v = "";
                try
                {
                    v = Conversions.ToString(SettingsManager.GetSetting("PPS", "Export", "Path", ""));
                }
                catch
                {
                }

                return v;
            }

            set => SettingsManager.SaveSetting("PPS", "Export", "Path", value);
        }

        // Writes the actual PPS Platform to the home path
        public static void UpdatePPSPlatformText()
        {

            // default to 32
            var PPSPlatform = 32;
            try
            { 
                // Only the exact, case-sensitive string "NO" selects 16; an empty, missing or any
                // other value gives 32.
                if (PPSVersion32Bit == "NO") {
                    PPSPlatform = 16;
                }
                else {
                    PPSPlatform = 32;
                    // default to 32
                }

                // Writes the bare number "16" or "32" to platform.win in the home path, replacing
                // any earlier content; path or write errors are ignored by the empty catch.
                System.IO.File.WriteAllText(
                    System.IO.Path.Combine(
                        PPSFileSystem.GetHomepath(),
                        "platform.win"
                    ),
                    PPSPlatform.ToString()
                );
            }
            catch 
            {

            }
        }
    }
    public class Serialization
    {
        /// <summary>
        /// Returns null on any parse or deserialization failure, so callers must check for null and
        /// cast the result to the requested type. The serializer is built outside the try, so a
        /// type XmlSerializer cannot handle still throws to the caller.
        /// </summary>
        static public object DeserializeXMLToObject(string input, System.Type type)
        {

            // Create Object for Return Value
            object rv = null;

            // Declare Element-for Deserialization of Xml
            XmlSerializer xmlTransf = new XmlSerializer(type);

            try
            {
                // Reference to XML input Elements
                XmlTextReader xtr = new XmlTextReader(new StringReader(input));
                // With DTDs prohibited and the resolver cleared, input that carries a DTD raises
                // an error that the catch turns into a null result, and no external resources are
                // fetched.
                xtr.DtdProcessing = DtdProcessing.Prohibit;
                xtr.XmlResolver = null;

                // Do the Deserialization
                rv = xmlTransf.Deserialize(xtr);
            }
            catch (Exception)
            {
            }

            return rv;

        }

        /// <summary>
        /// Returns an empty string instead of throwing when serialization fails; the finally block
        /// closes the writer in every case.
        /// </summary>
        static public string SerializeObjectToXML(object input, System.Type type)
        {

            String result = string.Empty;
            XmlSerializer xmlTransf = new XmlSerializer(type);
            StringWriter stringWriter = new StringWriter();
            try
            {
                // Do Serialization
                xmlTransf.Serialize(new XmlTextWriter(stringWriter), input);
                result = stringWriter.ToString();
            }
            catch (Exception)
            {
            }
            finally
            {
                stringWriter.Close();
            }

            return result;

        }
    }
}
