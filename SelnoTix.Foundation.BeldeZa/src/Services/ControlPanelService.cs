/*
 * Wraps the control panel SOAP client so callers pass an IUser or a name and password and get back
 * strings, booleans or DataSets. Most calls first check Settings.OfflineModeEnabled and, when it
 * is set, skip the service and return an empty string, false or an empty DataSet. Failures are
 * rethrown as a plain Exception whose message is the original's full text. ValidatePassword is the
 * exception: it turns any failure into false.
 */
using System;
using System.Data;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class ControlPanelService : IControlPanelService
    {
        /// <summary>
        /// Injected SOAP client used by every call; this class never closes or disposes it.
        /// </summary>
        private readonly ControlPanelSoapClient m_Client;

        public ControlPanelService(ControlPanelSoapClient client)
        {
            m_Client = client;
        }


        #region IControlPanelService Members

        public string ControlPanelServiceEndpoint
        {
            // Reads the address from the client's endpoint configuration; no service call is made.
            get { return m_Client.Endpoint.Address.ToString(); }
        }

        /// <summary>
        /// There is no offline check or try/catch here, so this calls the service even in offline
        /// mode and SOAP faults reach the caller unchanged.
        /// </summary>
        public string GetAcuKwikLink(IUser user, string ICAOCode)
        {
            return m_Client.CBGetAcuquickLink(user.UserName.UserName, user.Password, ICAOCode).ToString();
        }


        /// <summary>
        /// Retrieve the BraraFen Flight menu WebPage form the asWeb contrl panel 
        /// </summary>
        public string GetBraraFenFlightMenuLink(IUser user)
        {
            // Stays empty when offline mode is on, so callers get "" rather than an exception.
            string strFile = "";

            try
            {
                if (!Settings.OfflineModeEnabled)
                {
                    strFile = m_Client.CBGetFlightMenuLink(user.UserName.UserName, user.Password);
                }
            }
            catch(Exception exception)
            {
                // The original exception's type, message and stack trace survive only as message
                // text; it is not set as InnerException.
                throw new Exception(exception.ToString());
            }

            return strFile;
        }


        /// <summary>
        /// Retrieve the BraraFen Extra menu WebPage form the asWeb contrl panel 
        /// </summary>
        public string GetBraraFenExtraLink(IUser user)
        {
            string strLink = "";

            try
            {
                if (!Settings.OfflineModeEnabled)
                {
                    strLink = m_Client.CBGetExtraLink(user.UserName.UserName, user.Password);
                }
            }
            catch(Exception exception)
            {
                throw new Exception(exception.ToString());
            }

            return strLink;
        }

        public DataSet GetPPSFlightListDataSetWithCriteria(IUser user, string critera)
        {
            throw new NotImplementedException();
        }

        public string GetUserPPSName(IUser user)
        {
            String strPPSName = "";

            try
            {
                if (!Settings.OfflineModeEnabled)
                {
                    // Uses the same ValidatePassword operation as credential checking and treats
                    // its reply as the user's PPS name.
                    strPPSName = m_Client.ValidatePassword(user.UserName.UserName, user.Password);
                }
            }
            catch(Exception exception)
            {
                throw new Exception(exception.ToString());
            }

            return strPPSName;
        }

        public string TestConnect()
        {
            string strResult = "";

            try
            {
                if (!Settings.OfflineModeEnabled)
                {
                    // Sends the fixed string "TEST" and returns the service's reply unchanged.
                    strResult = m_Client.TestConnect("TEST");
                }
            }
            catch(Exception exception)
            {
                throw new Exception(exception.ToString());
            }

            return strResult;
        }

        /// <summary>
        /// Delegates to ValidatePassword, so offline mode also yields false here.
        /// </summary>
        public bool ValidateUserCredentials(IUser user)
        {
            return ValidatePassword(user.UserName.UserName, user.Password);
        }

        public bool ValidatePassword(string userName, string password)
        {
            bool bValid = false;

            try
            {
                if (!Settings.OfflineModeEnabled)
                {
                    // Valid means the service returned a non-empty string; null and "" both count
                    // as rejected.
                    if (!String.IsNullOrEmpty(m_Client.ValidatePassword(userName, password)))
                    {
                        bValid = true;
                    }
                }
            }
            catch(Exception)
            {
                // Any failure, network errors included, reads as invalid credentials and is not
                // thrown.
                bValid = false;
            }

            return bValid;
        }


        public DataSet GetGroupInfo(string userName, string password)
        {
            // Starts as an empty DataSet, so offline mode returns an empty but non-null result.
            DataSet dataSet = new DataSet();

            try
            {
                if (!Settings.OfflineModeEnabled)
                {
                    dataSet = m_Client.Group_GetGroupInfo(userName, password);
                }
            }
            catch(Exception exception)
            {
                throw new Exception(exception.ToString());
            }

            return dataSet;
        }

        public System.Threading.Tasks.Task SpeciaUpload_UploadDocumentPartAsync(string id, string chunk, bool firstPart, bool lastPart)
        {
            // Returns the client's task without awaiting it, so failures surface only when the
            // caller awaits.
            return m_Client.SpeciaUpload_UploadDocumentPartAsync(id, chunk, firstPart, lastPart);
        }

        #endregion
    }
}
