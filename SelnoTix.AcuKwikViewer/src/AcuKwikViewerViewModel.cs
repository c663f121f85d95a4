/*
 * Turns a comma-separated list of airport codes into a downloaded document for display. Setting
 * ICAOCodes normalizes the text and resolves each code through the airport manager. It then asks
 * the control panel service for a link for the current user and those codes, reads the whole
 * response into bytes and publishes them through DocumentSource. The user is captured once at
 * construction, and the airport manager is created on first lookup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelnoTix.Domain.Airport;
using System.IO;
using System.Net;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.AcuKwikViewer
{
    using SelnoTix.UIInfrastructure.Interfaces;

    public class AcuKwikViewerViewModel : ASMainViewModelBase
    {
        private IUser m_CurrentUser;
        private byte[] m_DocumentSource;
        private string m_ICAOCodes;
        private AirportManager m_AirportManagerInstance;

        public AcuKwikViewerViewModel(IModule module) : base(module)
        {           
            m_CurrentUser = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser;
        }

        public string Title { get; set; }

        public string ICAOCodes
        {
            get { return m_ICAOCodes; }
            set
            {
                // A null assignment is ignored, so the previous codes and document stay in place.
                if (value == null)
                {
                    return;
                }
                m_ICAOCodes = value.Replace(" ", "").Trim();
                // The download runs synchronously, so the change notification for ICAOCodes is
                // raised only after the document has been fetched, and a failing request throws
                // out of the setter.
                UpdateDocumentSource();
                RaisePropertyChanged(() => ICAOCodes);
            }
        }

        private void UpdateDocumentSource()
        {
            string icaoCodes = GetICAOCodes(ICAOCodes);
            var request = WebRequest.Create(SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetControlPanelService()
                .GetAcuKwikLink(m_CurrentUser, icaoCodes));
            Stream stream = request.GetResponse().GetResponseStream();
            if (stream != null)
            {
                DocumentSource = GetBytes(stream);
            }
        }

        private string GetICAOCodes(string icaoCodes)
        {
            if (string.IsNullOrEmpty(icaoCodes))
            {
                return string.Empty;
            }

            // Splitting on commas and dropping blank entries means input such as "KJFK,,lax,"
            // yields only KJFK and lax, in that order.
            var codes = from string code in icaoCodes.Replace(" ", "").Split(',')
                        where !string.IsNullOrEmpty(code.Trim())
                        select code.Trim();

            var subCodeList = new StringBuilder();
            foreach (var code in codes)
            {
                // Three- and four-character codes are looked up as IATA codes and replaced by the
                // airport's identifier when one is found; otherwise, and for any other length, the
                // code passes through unchanged.
                if (code.Length == 3 || code.Length == 4)
                {
                    var airport = AirportManagerInstance.GetAirportByIATA(code);
                    string newIcao = airport?.Identifier ?? code;
                    AddCodeToList(newIcao, subCodeList);
                    continue;
                }
                AddCodeToList(code, subCodeList);
            }
            return subCodeList.ToString();
        }

        /// <summary>
        /// Joins codes with commas and no leading or trailing separator, e.g. A then B gives "A,B".
        /// </summary>
        private void AddCodeToList(string code, StringBuilder codeList)
        {
            if (codeList.Length == 0)
            {
                codeList.Append(code);
            }
            else
            {
                codeList.AppendFormat(",{0}", code);
            }
        }

        private byte[] GetBytes(Stream stream)
        {
            byte[] bytes = new byte[0];
            if (stream == null)
            {
                return bytes;
            }

            var ms = stream as MemoryStream;
            if (ms == null)
            {
                using (ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    bytes = ms.ToArray();
                }
            }
            // ToArray still works on a disposed MemoryStream, so this covers both the copy made
            // above and a stream that already was a MemoryStream.
            bytes = ms.ToArray();
            return bytes;
        }

        public byte[] DocumentSource
        {
            get { return m_DocumentSource; }
            set
            {
                m_DocumentSource = value;
                RaisePropertyChanged(() => DocumentSource);
            }
        }

        private AirportManager AirportManagerInstance
        {
            get
            {
                if (m_AirportManagerInstance == null)
                {
                    // The manager is fetched for the current UTC time and user on first use, then
                    // reused for the life of this view model.
                    m_AirportManagerInstance = AirportManager.GetInstance(System.DateTime.UtcNow, m_CurrentUser);
                }
                return m_AirportManagerInstance;
            }
        }
    }
}
