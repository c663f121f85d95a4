using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.BorderIntersection;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Country;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.BorderIntersection.Managers.PermitManager
{
    /// <summary>
    /// The STS values and overflight/landing permits of the user's account, read in the background from
    /// the STS list file (a bare file name lies in the account's company data folder):
    /// <code>
    /// &lt;STSList&gt;
    ///   &lt;STS&gt;STATE&lt;/STS&gt;                                   (an STS offered for every flight)
    ///   &lt;Permit Text="DE123" Country="DE" Departure="" Destination=""&gt;&lt;STS&gt;HUM&lt;/STS&gt;&lt;/Permit&gt;
    /// &lt;/STSList&gt;
    /// </code>
    /// A permit's Country applies to entering that country, Departure and Destination to a flight
    /// leaving or landing there. DataChanged is raised once the file has been read.
    /// </summary>
    public class BorderIntersectionPermitsManager
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(BorderIntersectionPermitsManager));

        private volatile List<string> m_StaticSTS = new List<string>();
        private volatile List<IBorderIntersectionPermit> m_Permits = new List<IBorderIntersectionPermit>();

        public BorderIntersectionPermitsManager(IUser user, string stsListFileName)
        {
            string fileName = Path.IsPathRooted(stsListFileName) || user?.CurrentAccount == null
                ? stsListFileName
                : Path.Combine(PPS2CBSettings.get_CompanyDataDir(user.CurrentAccount), stsListFileName);
            new Thread(() => Read(fileName)) { IsBackground = true, Name = nameof(BorderIntersectionPermitsManager) }.Start();
        }

        public event EventHandler DataChanged;

        public IEnumerable<string> GetStaticSTSList() => m_StaticSTS;

        public IEnumerable<IBorderIntersectionPermit> GetAllPermits() => m_Permits;

        private void Read(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    return;
                }
                XElement root = XDocument.Load(fileName).Root;
                m_StaticSTS = root.Elements("STS").Select(e => e.Value.Trim()).Where(s => s.Length > 0).Distinct().ToList();
                m_Permits = root.Elements("Permit").Select(e => (IBorderIntersectionPermit)new BorderIntersectionPermit(
                    (string)e.Attribute("Text"), e.Elements("STS").Select(s => s.Value.Trim()).ToList(),
                    CountryCode.Of((string)e.Attribute("Country")), CountryCode.Of((string)e.Attribute("Departure")),
                    CountryCode.Of((string)e.Attribute("Destination")))).ToList();
                DataChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                s_Log.CriticalError("The STS list " + fileName + " could not be read", ex);
            }
        }
    }

    public class BorderIntersectionPermit : IBorderIntersectionPermit
    {
        public BorderIntersectionPermit(string permit, IEnumerable<string> sts, ICountryCode countryCode, ICountryCode departureCountryCode, ICountryCode destinationCountryCode)
        {
            Permit = permit;
            STS = sts;
            CountryCode = countryCode;
            DepartureCountryCode = departureCountryCode;
            DestinationCountryCode = destinationCountryCode;
        }

        public string Permit { get; }
        public IEnumerable<string> STS { get; }
        public ICountryCode CountryCode { get; }
        public ICountryCode DepartureCountryCode { get; }
        public ICountryCode DestinationCountryCode { get; }
    }

    public class CountryCode : ICountryCode
    {
        public CountryCode(string code)
        {
            Code = code;
        }

        public string Code { get; }

        /// <summary>Null for an empty code.</summary>
        public static CountryCode Of(string code) => string.IsNullOrWhiteSpace(code) ? null : new CountryCode(code.Trim().ToUpperInvariant());

        public override string ToString() => Code;
    }
}
