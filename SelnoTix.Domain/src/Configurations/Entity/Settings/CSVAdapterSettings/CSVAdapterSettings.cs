using SelnoTix.Foundation.ASCSVUtility.Enums;

namespace SelnoTix.Domain.Configurations.Entity.Settings.CSVAdapterSettings
{
    /// <summary>
    /// The per-account CSV data files, each named after its file.
    /// </summary>
    public enum CSVAdapterType
    {
        stdfuel, stdalt, fuel, fuelrules, acconfig, rmk18, aftnaddr, aptdata, crew, addinfo, callsign,
        userapt, usernav, stdvianotvia, eraalt, sidstaravlb, ppsprice, email, NoUpload, raim, taxi,
        adequate, mel, permit, fuelstat, autoUpload, index
    }

    /// <summary>
    /// The outcome of checking one CSV file against its integrity record.
    /// </summary>
    public class CSVIntegrityResult
    {
        public CSVIntegrityResult(string fileName, CSVIntegrityEnum severity, string message)
        {
            FileName = fileName;
            Severity = severity;
            Message = message;
        }

        public string FileName { get; }
        public CSVIntegrityEnum Severity { get; }
        public string Message { get; }
    }
}
