/*
 * String helpers that escape text for query strings and for quoted JavaScript, plus a reader that
 * reports the running assembly's file version parts as strings.
 */
using System.Diagnostics;
using System.Reflection;
using System.Web;
using Microsoft.VisualBasic;

namespace CALVELIA.SELNOTIX
{
    public class Encoding
    {
        public Encoding()
        {
        }

        public static string UrlEncodePlusSafe(string sQueryStringContainingPlusSignsOrNot)
        {
            string sTemp = sQueryStringContainingPlusSignsOrNot;
            // Plus signs are escaped before the full encode, so their % is escaped again. "a+b"
            // comes out as "a%252bb", where a plain encode would give "a%2bb".
            sTemp = Strings.Replace(sTemp, "+", HttpUtility.UrlEncode("+"));
            return HttpUtility.UrlEncode(sTemp);
        }

        public static string EncodeJSSafe(string sStrWQuotesAndOrBackSlashOrNot)
        {
            string sTemp = sStrWQuotesAndOrBackSlashOrNot;
            // Backslashes are doubled before the quotes are escaped; reversing the order would
            // double the backslashes just added. a'b becomes a\'b.
            sTemp = Strings.Replace(sTemp, "\\", "\\\\");
            sTemp = Strings.Replace(sTemp, "'", "\\'");
            sTemp = Strings.Replace(sTemp, "\"", "\\\"");

            return sTemp;
        }
    }

    public class ReadAssemblyInfo
    {
        private string sFileMajorPart_CLS;
        private string sFileMinorPart_CLS;
        private string sFileBuildPart_CLS;
        private string sFileVersion;
        private string sShortFileVersion;

        public ReadAssemblyInfo()
        {
            // Each part comes from the version resource of the executing assembly's file, and
            // ShortFileVersion joins major, minor and build with dots, as in "1.2.3".
            sFileMajorPart_CLS = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileMajorPart.ToString();
            sFileMinorPart_CLS = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileMinorPart.ToString();
            sFileBuildPart_CLS = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileBuildPart.ToString();
            sFileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            sShortFileVersion = sFileMajorPart_CLS + "." + sFileMinorPart_CLS + "." + sFileBuildPart_CLS;
        }

        /// <summary>
        /// Each property is typed object but returns the string read in the constructor.
        /// </summary>
        public object FileVersionMajorPart
        {
            get { return sFileMajorPart_CLS; }
        }

        public object FileVersionMinorPart
        {
            get { return sFileMinorPart_CLS; }
        }

        public object FileVersionBuildPart
        {
            get { return sFileBuildPart_CLS; }
        }

        public object FileVersion
        {
            get { return sFileVersion; }
        }

        public object ShortFileVersion
        {
            get { return sShortFileVersion; }
        }
    }
}
