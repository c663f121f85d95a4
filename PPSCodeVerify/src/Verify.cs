/*
 * Resolves which modules a customer account is licensed for and exposes the result as read-only
 * properties. Verify looks up the account, tries the XML cache, and downloads fresh codes from the
 * customer code service only when the cache is missing, unreadable or from another UTC day, or
 * when a refresh is forced. A download translates each entry's PPSRoule into flags and limits on a
 * new CodesType. It then saves that object as XML and writes an encoded summary file. The outcome
 * is reported through Succeded, UseOldCustomerCodes and ErrorMessage rather than by exceptions.
 * VerifyWeb does the same translation straight from the service, with no cache.
 */
using System;
using System.IO;
using System.Xml;
using System.Security.Principal;
using System.Security.AccessControl;
using SelnoTix.Foundation;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy.Connectivity;
using System.Xml.Serialization;
using SelnoTix.Legacy;
using CustomerCodeServiceReference = SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference;

namespace PPSCodeVerify
{
    /// <summary>
    /// Litle risky to define this class on Object Descendant+IPPSCustArmour because in web project we will be not able to use it
    /// </summary>
    public class Verify : SelnoTix.Domain.ASInterfaces.UserInterfaces.ILicensedModules
    {
        private string _ErrorMessage = string.Empty;
        /// <summary>
        /// Begins as an empty instance. GetCodesFromFile may replace it with the cached copy, and a
        /// download replaces it with a new one. Every public getter reads through this property, so
        /// the getters always report the current instance.
        /// </summary>
        private CodesType Codes { get; set; } = new CodesType();
        /// <summary>
        /// The properties below are read-only pass-throughs to Codes. Callers cannot change licence
        /// data through Verify.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return Codes.CustomerID;
            }
        }
        public bool ACUKWIK
        {
            get
            {
                return Codes.ACUKWIK;
            }
        }
        public bool TELREREX_SMS
        {
            get
            {
                return Codes.TELREREX_SMS;
            }
        }
        public bool TELREREX
        {
            get
            {
                return Codes.TELREREX;
            }
        }
        public bool PriceCalc
        {
            get
            {
                return Codes.PriceCalc;
            }
        }
        public bool FBO
        {
            get
            {
                return Codes.FBO;
            }
        }
        public bool ADS
        {
            get
            {
                return Codes.ADS;
            }
        }
        public bool NOTAM
        {
            get
            {
                return Codes.NOTAM;
            }
        }
        public bool Brarafen
        {
            get
            {
                return Codes.Brarafen;
            }
        }
        public bool Overflight
        {
            get
            {
                return Codes.Overflight;
            }
        }
        public bool EROPSETOPS
        {
            get
            {
                return Codes.EROPSETOPS;
            }
        }
        public bool RECALC
        {
            get
            {
                return Codes.RECALC;
            }
        }
        public bool ScheduleFlightPlanning
        {
            get
            {
                return Codes.ScheduleFlightPlanning;
            }
        }
        public bool MissionManager
        {
            get
            {
                return Codes.MissionManager;
            }
        }

        public bool RaimPrediction
        {
            get
            {
                return Codes.RaimPrediction;
            }
        }

        public bool FlightAgenda
        {
            get
            {
                return Codes.FlightAgenda;
            }
        }

        /// <summary>
        /// The singular property name maps to CountryBorderIntersections on CodesType.
        /// </summary>
        public bool CountryBorderIntersection
        {
            get
            {
                return Codes.CountryBorderIntersections;
            }
        }

        public bool APGRunwayAnalysis
        {
            get
            {
                return Codes.APGRunwayAnalysis;
            }
        }

        public bool ICAOFlightPlanning
        {
            get
            {
                return Codes.ICAOFlightPlanning;
            }
        }

        public bool RouteOptimization
        {
            get
            {
                return Codes.RouteOptimization;
            }
        }

        public bool WSIFusionIntegration
        {
            get
            {
                return Codes.WSIFusionIntegration;
            }
        }

        public bool AeroDataRunwayAnalysis
        {
            get
            {
                return Codes.AeroDataRunwayAnalysis;
            }
        }

        public bool AeroDataDriftdown
        {
            get
            {
                return Codes.AeroDataDriftdown;
            }
        }

        public bool AutoDispatch
        {
            get
            {
                return Codes.AutoDispatch;
            }
        }

        public bool RunwayToRunway
        {
            get
            {
                return Codes.RunwayToRunway;
            }
        }
        public bool RiskAssessment
        {
            get
            {
                return Codes.RiskAssessment;
            }
        }
        public string GeoCoverage
        {
            get
            {
                return Codes.GeoCoverage;
            }
        }
        public string AreaCode
        {
            get
            {
                return Codes.AreaCode;
            }
        }
        public string TreeLetterCode
        {
            get
            {
                return Codes.TreeLetterCode;
            }
        }
        public int MaxWeight
        {
            get
            {
                return Codes.MaxWeight;
            }
        }
        public int MaxWeightServiceProvider
        {
            get
            {
                return Codes.MaxWeightServiceProvider;
            }
        }
        /// <summary>
        /// Holds the message of the last exception caught while reading the cache or downloading.
        /// It is empty if none occurred.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                _ErrorMessage = value;
            }
        }

        /// <summary>
        /// Becomes true only after a download has succeeded and both the XML cache and the encoded
        /// file have been written.
        /// </summary>
        private bool _Succeded = false;
        public bool Succeded
        {
            get
            {
                return this._Succeded;
            }
            set
            {
                this._Succeded = value;
            }
        }

        /// <summary>
        /// Set to true when a refresh was needed but the network check failed or the download
        /// threw. The values in Codes then come from the cache, or from a partial download.
        /// </summary>
        private bool _UseOldCustomerCodes = false;
        public bool UseOldCustomerCodes
        {
            get
            {
                return this._UseOldCustomerCodes;
            }
            set
            {
                this._UseOldCustomerCodes = value;
            }
        }

        private ASLog log = ASLogManager.Instance.GetLogger(typeof(Verify));

        /// <summary>
        /// Refreshes only when the cache is missing, unreadable or dated another UTC day.
        /// </summary>
        public Verify(string PPSName)
        {
            GetCustomerCodes(PPSName, false);
        }

        /// <summary>
        /// Passing true forces a download even when the cache was written today. Passing false
        /// behaves like the single-argument constructor.
        /// </summary>
        public Verify(string PPSName, bool ForceUpdate)
        {
           GetCustomerCodes(PPSName, ForceUpdate);
        }

        /// <summary>
        /// Linear scan of the PriceListIDs that stops at the first match. For example, with [101,
        /// 205], 205 gives true and 300 gives false. An empty list always gives false.
        /// </summary>
        private bool ExistCode(int CodeNumber)
        {
            bool rtnVal = false;
            foreach (int i in Codes.Codes)
            {
                if (CodeNumber == i)
                {
                    rtnVal = true;
                    break;
                }
            }
            return rtnVal;
        }
        /// <summary>
        /// Loads the codes from cache or from the service, and records the outcome in the fields
        /// instead of the return value.
        /// </summary>
        private bool GetCustomerCodes(string PPSName,bool ForceUpdate)
        {
            string strTmp;
            string strXml;
            CustomerCodeServiceReference.CustomerCodes codes;
            string strcodes = string.Empty;
            System.Xml.XmlDocument doc = new XmlDocument();
            StringWriter sw = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(Codes.GetType());
            // Stays false if the cache is valid for today and no refresh is forced. In that case
            // Codes keeps the deserialized copy.
            bool needtoupdate = false;
            string xmlFileName;
            //first, check the network
            if (!Network.IsConnected) //not connected
            {
                // Offline, the method returns before the cache is even read. Codes stays the empty
                // default, and none of the outcome flags change.
                return false;
            }
            // The account found for PPSName decides where both the XML cache and the encoded file
            // live. Both paths come from MFileLocationsManager.
            IAccount acc=MSettingsManager.Instance().GetAccountByPPSName(PPSName);
            xmlFileName = MFileLocationsManager.Instance().UserCodeXMLFilePath(acc);
             
            // On success, this call has already replaced Codes with the cached object.
            if (GetCodesFromFile(xmlFileName))
            {
                if (Codes != null)
                {
                    // The cache is reused only on the same UTC day. For example, a file created at
                    // 23:50 UTC is refreshed by a run at 00:10 UTC the next day, even though only
                    // twenty minutes have passed.
                    if (Codes.CreatedDate.Date != DateTime.UtcNow.Date)
                    {
                        needtoupdate = true;
                    }
                    else
                    {
                        needtoupdate = ForceUpdate;
                    }
                }
            }
            else
            {
                // A missing or unreadable cache always triggers a download, regardless of
                // ForceUpdate.
                needtoupdate = true;
            }

            if (needtoupdate)
            {

                #region Update User Codes
                
                // Connectivity is checked again here. If this check fails, UseOldCustomerCodes is
                // set instead of downloading.
                if (isConnected())
                {
                    try
                    {
                        log.Debug("Download customer codes data - Account: " + acc.Name);
                        // The fresh instance clears every flag from the cache and stamps
                        // CreatedDate with the current UTC time. That timestamp is what gets
                        // saved.
                        Codes = new CodesType();
                        // Exceptions from the service call fall through to the catch below,
                        // leaving the cache file untouched.
                        codes = WebServiceFactoryFacade.GetCustomerCodeService().GetCustomerCodes(PPSName);
                        // Codes was just recreated, so its TreeLetterCode is always empty here.
                        // The service value is copied unless it is null or empty, in which case
                        // the property stays empty.
                        if (Codes.TreeLetterCode.Length == 0)
                        {
                            if (codes.TreeLetterCode == null)
                            {
                                Codes.TreeLetterCode = string.Empty;
                            }
                            else
                                if (codes.TreeLetterCode.Length > 0)
                            {
                                Codes.TreeLetterCode = codes.TreeLetterCode;
                            }
                        }
                        Codes.CustomerID = codes.CustomerID;
                        if (codes.Items != null)
                        {
                            foreach (CustomerCodeServiceReference.CustomerCode fromcode in codes.Items)
                            {
                                // Every entry contributes its PriceListID and its area code,
                                // whatever its role.
                                Codes.Codes.Add(fromcode.PriceListID);
                                // A null AreaCode on an entry throws here. The catch below then
                                // handles it like a failed download.
                                if (fromcode.AreaCode.Length > 0)
                                {
                                    Codes.AreaCode = Codes.AreaCode + fromcode.AreaCode;
                                }
                                // PPSRoule decides which flag or limit an entry sets. Roles with
                                // no case, such as 11, 17 or 19, contribute only their ID and area
                                // code.
                                switch (fromcode.PPSRoule)
                                {
                                    case 1://flightplanning
                                        // Roles 1, 5, 7, 9, 10, 13 and 16 append their PriceListID
                                        // and a space to strcodes. For example, IDs 101 and 205
                                        // give "101 205 ".
                                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                                        // This keeps the largest MaxWeight among role-1 entries.
                                        // For example, 5000, 12000 and 8000 give 12000. Because
                                        // the value starts at 0, negative weights never lower it.
                                        if (Codes.MaxWeight < fromcode.MaxWeight)
                                            Codes.MaxWeight = fromcode.MaxWeight;
                                         break;
                                    case 2://ads
                                        Codes.ADS = true;
                                        break;
                                    case 3:
                                        Codes.NOTAM = true;
                                        break;
                                    case 4:
                                        // The same area code was already appended to AreaCode
                                        // above, so role-4 codes appear in both strings.
                                        Codes.GeoCoverage += fromcode.AreaCode;
                                        break;
                                    case 5:
                                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                                        // Same maximum rule as MaxWeight, but over role-5 entries.
                                        // Role 5 is also the only role that turns on
                                        // ScheduleFlightPlanning.
                                        if (Codes.MaxWeightServiceProvider < fromcode.MaxWeight)
                                        {
                                            Codes.MaxWeightServiceProvider = fromcode.MaxWeight;
                                        }
                                        Codes.ScheduleFlightPlanning = true;
                                        break;
                                    case 6:
                                        Codes.Brarafen = true;
                                        break;
                                    case 7:
                                        Codes.EROPSETOPS = true;
                                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                                        break;
                                    case 8://telrerex
                                        Codes.TELREREX = true;
                                        break;
                                    case 9://PriceCalc
                                        Codes.PriceCalc = true;
                                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                                        break;
                                    case 10://FBO
                                        Codes.FBO = true;
                                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                                        break;
                                    case 12://recalc
                                        Codes.RECALC = true;
                                        break;
                                    case 13://overflight
                                        Codes.Overflight = true;
                                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                                        break;
                                    case 14://acukwik
                                        Codes.ACUKWIK = true;
                                        break;
                                    case 15://amexysms
                                        Codes.TELREREX_SMS = true;
                                        break;
                                    case 16://Brarafen Scheduler
                                        // Role 16 adds only to strcodes and sets no flag.
                                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                                        break;
                                    case 18:
                                        Codes.MissionManager = true;
                                        break;
                                    case 20:
                                        Codes.APGRunwayAnalysis = true;
                                        break;
                                    case 21:
                                        Codes.FlightAgenda = true;
                                        break;
                                    case 22:
                                        Codes.CountryBorderIntersections = true;
                                        break;

                                    case 23:
                                        Codes.RaimPrediction = true;
                                        break;
                                    case 25:
                                        Codes.ICAOFlightPlanning = true;
                                        break;
                                    case 26:
                                        Codes.RouteOptimization = true;
                                        break;
                                    case 27:
                                        Codes.WSIFusionIntegration = true;
                                        break;
                                    case 28:
                                        Codes.AeroDataRunwayAnalysis = true;
                                        break;
                                    case 29:
                                        Codes.AeroDataDriftdown = true;
                                        break;
                                    case 30:
                                        Codes.AutoDispatch = true;
                                        break;
                                    case 31:
                                        Codes.RunwayToRunway = true;
                                        break;
                                    case 32:
                                        Codes.RiskAssessment = true;
                                        break;
                                }
                            }
                            }
                            // The AreaCode and TreeLetterCode properties read the new Codes
                            // object. For example, PPSName "X", AreaCode "EU", strcodes "101 205 "
                            // and TreeLetterCode "ABC" give "X,EU,101 205  PRFXABC", with two
                            // spaces before PRFX.
                            strTmp = string.Format("{0},{1},{2} PRFX{3}", PPSName, AreaCode, strcodes,TreeLetterCode);
                        //end update
                        serializer.Serialize(sw, Codes);
                        strXml = sw.ToString();
                        // The serialized text is loaded into an XmlDocument and saved, which
                        // overwrites any existing cache file.
                        doc.InnerXml = strXml;
                        doc.PreserveWhitespace = true;
                        // The XML cache is saved before the encoded file is written. If a later
                        // step throws, the new cache with today's date is already on disk.
                        doc.Save(xmlFileName);

                        //encodings
                        string appname = Encryption.ASEncode(PPS2CBSettings.get_PPSName(null));
                        strTmp = Encryption.ASEncode(strTmp);
                        // Opened with append set to false, so the file is replaced and always ends
                        // up with two lines: the encoded summary, then the encoded application
                        // name.
                        StreamWriter file = new StreamWriter(MFileLocationsManager.Instance().UserCodeCO6FilePath(acc), false);
                        file.WriteLine(strTmp);
                        file.WriteLine(appname);
                        file.Flush();
                        file.Close();
                        _Succeded = true;
                    }
                    catch (Exception ex)
                    {
                        // Codes may already be partly filled from the service at this point. The
                        // flags report failure, and the message is kept for the caller.
                        _ErrorMessage=  ex.Message;
                        _Succeded = false;
                        _UseOldCustomerCodes = true;
                    }
                    
                }
                else
                {
                    //access to databases no possible use old codes
                    _UseOldCustomerCodes = true;
                } 
                #endregion
            }
            
            // Every path returns false, and both constructors discard the result. Callers must use
            // Succeded and UseOldCustomerCodes instead.
            return false;
           
        }
        private bool isConnected()
        {
            return Network.IsConnected;
        }

        /// <summary>
        /// Returns true only when the file exists and deserializes. A missing file returns false
        /// without setting ErrorMessage.
        /// </summary>
        private bool GetCodesFromFile(string codeFileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlSerializer serializer = new XmlSerializer(Codes.GetType());
            try
            {
                FileInfo fileInfo = new FileInfo(codeFileName);
                if (fileInfo.Exists)
                {
                    doc.Load(fileInfo.FullName);
                    doc.PreserveWhitespace = true;
                    // The document's InnerXml is fed back through a StringReader so the serializer
                    // reads the same text that was saved.
                    Codes = (CodesType)serializer.Deserialize(new StringReader(doc.InnerXml));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A parse or read error is recorded and reported as false. The caller then treats
                // the cache as missing and downloads.
                _ErrorMessage=  ex.Message;
                _Succeded = false;
            }
            return false;
        }
     }

    /// <summary>
    /// This class is for usage on public public web sites
    /// </summary>
    public class VerifyWeb
    {
        /// <summary>
        /// Starts empty and is filled only by the constructor. The getters below read it directly.
        /// </summary>
        private CodesType Codes { get; set; } = new CodesType();

        public bool ACUKWIK
        {
            get
            {
                return Codes.ACUKWIK;
            }
        }
        public bool TELREREX_SMS
        {
            get
            {
                return Codes.TELREREX_SMS;
            }
        }
        public bool TELREREX
        {
            get
            {
                return Codes.TELREREX;
            }
        }
        public string GeoCoverage
        {
            get
            {
                return Codes.GeoCoverage;
            }
        }
        public bool PriceCalc
        {
            get
            {
                return Codes.PriceCalc;
            }
        }
        public bool FBO
        {
            get
            {
                return Codes.FBO;
            }
        }
        public bool ADS
        {
            get
            {
                return Codes.ADS;
            }
        }
        public bool NOTAM
        {
            get
            {
                return Codes.NOTAM;
            }
        }
        public bool Brarafen
        {
            get
            {
                return Codes.Brarafen;
            }
        }
        public bool Overflight
        {
            get
            {
                return Codes.Overflight;
            }
        }
        public bool EROPSETOPS
        {
            get
            {
                return Codes.EROPSETOPS;
            }
        }
        public bool RECALC
        {
            get
            {
                return Codes.RECALC;
            }
        }
        public string AreaCode
        {
            get
            {
                return Codes.AreaCode;
            }
        }
        public string TreeLetterCode
        {
            get
            {
                return Codes.TreeLetterCode;
            }
        }
        public int MaxWeight
        {
            get
            {
                return Codes.MaxWeight;
            }
        }
        public int MaxWeightServiceProvider
        {
            get
            {
                return Codes.MaxWeightServiceProvider;
            }
        }
        public bool Succeded { get; set; } = false;
        public bool UseOldCustomerCodes { get; set; } = false;
        public string ErrorMessage { get; set; } = string.Empty;
        /// <summary>
        /// Always calls the service, with no file cache and no try/catch, so service or data errors
        /// propagate to the caller. Only roles 1 to 15 are mapped. Here role 5 raises
        /// MaxWeightServiceProvider but does not set ScheduleFlightPlanning.
        /// </summary>
        public VerifyWeb(string PPSName)
        {
           
            CustomerCodeServiceReference.CustomerCodes codes;
            string strcodes = string.Empty;
            codes = WebServiceFactoryFacade.GetCustomerCodeService().GetCustomerCodes(PPSName);
            // Codes is new here, so this check always passes. A null or empty service value leaves
            // TreeLetterCode empty.
            if (Codes.TreeLetterCode.Length == 0)
            {
                if (codes.TreeLetterCode == null)
                {
                    Codes.TreeLetterCode = string.Empty;
                }
                else
                    if (codes.TreeLetterCode.Length > 0)
                {
                    Codes.TreeLetterCode = codes.TreeLetterCode;
                }
            }
            Codes.CustomerID=codes.CustomerID;
            // With no entries, the constructor returns after setting CustomerID. All flags stay
            // false and all lists and strings stay empty.
            if (codes.Items == null)
            {
                return;
            }
            foreach (CustomerCodeServiceReference.CustomerCode fromcode in codes.Items)
            {
                Codes.Codes.Add(fromcode.PriceListID);
                // A null AreaCode on an entry throws out of the constructor.
                if (fromcode.AreaCode.Length > 0)
                {
                    Codes.AreaCode = Codes.AreaCode + fromcode.AreaCode;
                }
                switch (fromcode.PPSRoule)
                {
                    case 1://flightplanning
                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                        if (Codes.MaxWeight < fromcode.MaxWeight)
                            Codes.MaxWeight = fromcode.MaxWeight;
                        break;
                    case 2://ads
                        Codes.ADS = true;
                        break;
                    case 3:
                        Codes.NOTAM = true;
                        break;
                    case 4:
                        // Role-4 area codes end up in both AreaCode and GeoCoverage, concatenated
                        // with no separator.
                        Codes.GeoCoverage = Codes.GeoCoverage + fromcode.AreaCode;
                        break;
                    case 5:
                        strcodes = strcodes + fromcode.PriceListID.ToString() + " ";
                        if (Codes.MaxWeightServiceProvider < fromcode.MaxWeight)
                        {
                            Codes.MaxWeightServiceProvider = fromcode.MaxWeight;
                        }
                        break;
                    case 6:
                        Codes.Brarafen = true;
                        break;
                    case 7:
                        Codes.EROPSETOPS = true;
                        break;
                    case 8://telrerex
                        Codes.TELREREX = true;
                        break;
                    case 9://PriceCalc
                        Codes.PriceCalc = true;
                        break;
                    case 10://FBO
                        Codes.FBO = true;
                        break;
                    case 12://recalc
                        Codes.RECALC = true;
                        break;
                    case 13://overflight
                        Codes.Overflight = true;
                        break;
                    case 14://acukwik
                        Codes.ACUKWIK = true;
                        break;
                    case 15://telrerex sms
                        Codes.TELREREX_SMS = true;
                        break;
                }
            }
        }


    }
}
