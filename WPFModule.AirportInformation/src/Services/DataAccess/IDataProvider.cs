using System;
using System.Collections.Generic;

namespace WPFModule.AirportInformation.Services.DataAccess
{
    /// <summary>
    /// Where the airports come from and go to: the list as of a date, saving, and the two PDFs
    /// (their paths are returned). Problems are reported in feedback.
    /// </summary>
    internal interface IDataProvider
    {
        IEnumerable<IAirportInformationData> GetAirportList(DateTime datetime, out List<string> feedback);
        bool SaveAirportInformation(IAirportInformationData data, out List<string> feedback);
        string GenerateAirportInformationPDF(IAirportInformationData data, string fileName, out List<string> feedback);
        string GetAcuKwikPDF(IAirportInformationData data, string fileName, out List<string> feedback);
    }
}
