namespace SelnoTix.Foundation.BeldeZa.WXDataServiceReference
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://brarafen.com/", ConfigurationName="WXDataServiceReference.WebServiceEROPSAltsSpecifierSoap")]
    public interface WebServiceEROPSAltsSpecifierSoap
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/TestConnect", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TestConnect(string sInputOutput);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/TestConnect", ReplyAction="*")]
        System.IAsyncResult BeginTestConnect(string sInputOutput, System.AsyncCallback callback, object asyncState);
        
        string EndTestConnect(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/GetEROPSAreaNamesFromDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetEROPSAreaNamesFromDB(bool boIncludeCommonAreaNames, string sUserName, string sPW, string sPPSName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/GetEROPSAreaNamesFromDB", ReplyAction="*")]
        System.IAsyncResult BeginGetEROPSAreaNamesFromDB(bool boIncludeCommonAreaNames, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState);
        
        System.Data.DataSet EndGetEROPSAreaNamesFromDB(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/GetEROPSAreaAptICAOsFromDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEROPSAreaAptICAOsFromDB(string sTheArea, string sUserName, string sPW, string sPPSName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/GetEROPSAreaAptICAOsFromDB", ReplyAction="*")]
        System.IAsyncResult BeginGetEROPSAreaAptICAOsFromDB(string sTheArea, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState);
        
        string EndGetEROPSAreaAptICAOsFromDB(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/LoadAreaAptsCodesAndNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadAreaAptsCodesAndNames(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts, string sUserName, string sPW);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/LoadAreaAptsCodesAndNames", ReplyAction="*")]
        System.IAsyncResult BeginLoadAreaAptsCodesAndNames(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts, string sUserName, string sPW, System.AsyncCallback callback, object asyncState);
        
        System.Data.DataSet EndLoadAreaAptsCodesAndNames(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/LoadWXForAllAptICAOsInAnArea", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadWXForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/LoadWXForAllAptICAOsInAnArea", ReplyAction="*")]
        System.IAsyncResult BeginLoadWXForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW, System.AsyncCallback callback, object asyncState);
        
        System.Data.DataSet EndLoadWXForAllAptICAOsInAnArea(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/LoadWXForAptICAO", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LoadWXForAptICAO(string sAptICAO, string sUserName, string sPW);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/LoadWXForAptICAO", ReplyAction="*")]
        System.IAsyncResult BeginLoadWXForAptICAO(string sAptICAO, string sUserName, string sPW, System.AsyncCallback callback, object asyncState);
        
        string EndLoadWXForAptICAO(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/LoadNOTAMsForAllAptICAOsInAnArea", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadNOTAMsForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/LoadNOTAMsForAllAptICAOsInAnArea", ReplyAction="*")]
        System.IAsyncResult BeginLoadNOTAMsForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW, System.AsyncCallback callback, object asyncState);
        
        System.Data.DataSet EndLoadNOTAMsForAllAptICAOsInAnArea(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/LoadNOTAMsForAptICAO", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LoadNOTAMsForAptICAO(string sAptICAO, string sUserName, string sPW);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/LoadNOTAMsForAptICAO", ReplyAction="*")]
        System.IAsyncResult BeginLoadNOTAMsForAptICAO(string sAptICAO, string sUserName, string sPW, System.AsyncCallback callback, object asyncState);
        
        string EndLoadNOTAMsForAptICAO(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/AptCodeValidationAndLookup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet AptCodeValidationAndLookup(string sAptICAOorIATA, string sUserName, string sPW);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/AptCodeValidationAndLookup", ReplyAction="*")]
        System.IAsyncResult BeginAptCodeValidationAndLookup(string sAptICAOorIATA, string sUserName, string sPW, System.AsyncCallback callback, object asyncState);
        
        System.Data.DataSet EndAptCodeValidationAndLookup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/InsertAreaNameInDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int InsertAreaNameInDB(string sNewAreaName, string sUserName, string sPW, string sPPSName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/InsertAreaNameInDB", ReplyAction="*")]
        System.IAsyncResult BeginInsertAreaNameInDB(string sNewAreaName, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState);
        
        int EndInsertAreaNameInDB(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/DeleteAreaNameInDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int DeleteAreaNameInDB(string sAreaName, string sUserName, string sPW, string sPPSName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/DeleteAreaNameInDB", ReplyAction="*")]
        System.IAsyncResult BeginDeleteAreaNameInDB(string sAreaName, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState);
        
        int EndDeleteAreaNameInDB(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/UpdateAreaNameInDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object UpdateAreaNameInDB(string sOldAreaName, string sNewAreaName, string sUserName, string sPW, string sPPSName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/UpdateAreaNameInDB", ReplyAction="*")]
        System.IAsyncResult BeginUpdateAreaNameInDB(string sOldAreaName, string sNewAreaName, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState);
        
        object EndUpdateAreaNameInDB(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://brarafen.com/UpdateAreaNameAptsInDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UpdateAreaNameAptsInDB(string sAreaName, string sAptICAOsDelimited, string sUserName, string sPW, string sPPSName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://brarafen.com/UpdateAreaNameAptsInDB", ReplyAction="*")]
        System.IAsyncResult BeginUpdateAreaNameAptsInDB(string sAreaName, string sAptICAOsDelimited, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState);
        
        int EndUpdateAreaNameAptsInDB(System.IAsyncResult result);
    }
}
