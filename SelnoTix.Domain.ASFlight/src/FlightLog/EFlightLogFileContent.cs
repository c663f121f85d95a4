using System.IO;
using SelnoTix.Domain.ASFlight.Ressources;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>
    /// The text of the result files of one calculation.
    /// </summary>
    public class EFlightLogFileContent : IEFlightLogFileContent
    {
        public string MainlogFileContent { get; set; }
        public string RecalcFileContent { get; set; }
        public string RouteFileContent { get; set; }
        public IEMainLog MainLog => new EMainLog(MainlogFileContent);
    }

    /// <summary>
    /// Reads the result files of a calculation from its output directory. Null when the directory
    /// or its main log is missing or the main log is empty.
    /// </summary>
    public class MFlightFileContentLoader
    {
        public IEFlightLogFileContent GetFlightFileContent(ASDirectory outputDir)
        {
            if (outputDir == null || !Directory.Exists(outputDir.Name))
                return null;

            string mainLog = ReadFile(outputDir.Name, Strings.MainLogFilename);
            if (string.IsNullOrEmpty(mainLog))
                return null;

            return new EFlightLogFileContent
            {
                MainlogFileContent = mainLog,
                RecalcFileContent = ReadFile(outputDir.Name, Strings.RecalcFileName),
                RouteFileContent = ReadFile(outputDir.Name, Strings.RouteFileName)
            };
        }

        private static string ReadFile(string dir, string name)
        {
            string path = Path.Combine(dir, name);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }

    /// <summary>
    /// The PDF flight log of a calculation, printed from its result files.
    /// </summary>
    public class ELegacyPDFFlightLogSpecification : IEPDFFlightLogSpecification
    {
        public ELegacyPDFFlightLogSpecification(IEFlightLogFileContent content)
        {
            Content = content;
        }

        public IEFlightLogFileContent Content { get; }
    }
}
