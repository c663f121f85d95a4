namespace SelnoTix.Foundation.BeldeZa.TELREREXServiceReference
{
    using System;
    using System.ServiceModel;
    using Microsoft.ApplicationInsights;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "TELREREXServiceReference.TELREREXServiceSoap")]
    public interface TELREREXServiceSoap
    {
        [OperationContractAttribute(Action = "http://tempuri.org/UploadFPL", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadFPLResponse UploadFPL(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/UploadFPL", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadFPLResponse> UploadFPLAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/FileFlightPlan", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.FileFlightPlanResponse FileFlightPlan(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.FileFlightPlanRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/FileFlightPlan", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.FileFlightPlanResponse> FileFlightPlanAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.FileFlightPlanRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCFPL", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLResponse RequestATCFPL(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCFPL", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLResponse> RequestATCFPLAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCFPLWithAdditionalInfo", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLWithAdditionalInfoResponse RequestATCFPLWithAdditionalInfo(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLWithAdditionalInfoRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCFPLWithAdditionalInfo", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLWithAdditionalInfoResponse> RequestATCFPLWithAdditionalInfoAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCFPLWithAdditionalInfoRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestTestATCFPL", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLResponse RequestTestATCFPL(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestTestATCFPL", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLResponse> RequestTestATCFPLAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestTestATCFPLWithAdditionalInfo", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLWithAdditionalInfoResponse RequestTestATCFPLWithAdditionalInfo(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLWithAdditionalInfoRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestTestATCFPLWithAdditionalInfo", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLWithAdditionalInfoResponse> RequestTestATCFPLWithAdditionalInfoAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestTestATCFPLWithAdditionalInfoRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCCNL", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCCNLResponse RequestATCCNL(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCCNLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCCNL", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCCNLResponse> RequestATCCNLAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCCNLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCDLA", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCDLAResponse RequestATCDLA(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCDLARequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RequestATCDLA", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCDLAResponse> RequestATCDLAAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RequestATCDLARequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/UpdateEOBT", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UpdateEOBTResponse UpdateEOBT(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UpdateEOBTRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/UpdateEOBT", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UpdateEOBTResponse> UpdateEOBTAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UpdateEOBTRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTestFPLPPSName", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestFPLPPSNameResponse GetTestFPLPPSName(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestFPLPPSNameRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTestFPLPPSName", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestFPLPPSNameResponse> GetTestFPLPPSNameAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestFPLPPSNameRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/Test", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TestResponse Test(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TestRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/Test", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TestResponse> TestAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TestRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/Send", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendResponse Send(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/Send", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendResponse> SendAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SendTo", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendToResponse SendTo(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendToRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SendTo", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendToResponse> SendToAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SendToRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetPPSUserFPLList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListResponse GetPPSUserFPLList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetPPSUserFPLList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListResponse> GetPPSUserFPLListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetPPSUserFPLListWithInterval", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListWithIntervalResponse GetPPSUserFPLListWithInterval(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListWithIntervalRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetPPSUserFPLListWithInterval", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListWithIntervalResponse> GetPPSUserFPLListWithIntervalAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLListWithIntervalRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetMsgsForFlight", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForFlightResponse GetMsgsForFlight(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetMsgsForFlight", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForFlightResponse> GetMsgsForFlightAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTestMsgsForFlight", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestMsgsForFlightResponse GetTestMsgsForFlight(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestMsgsForFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTestMsgsForFlight", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestMsgsForFlightResponse> GetTestMsgsForFlightAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestMsgsForFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetAllOutgoingFPLAddressesForFlight", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAllOutgoingFPLAddressesForFlightResponse GetAllOutgoingFPLAddressesForFlight(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAllOutgoingFPLAddressesForFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetAllOutgoingFPLAddressesForFlight", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAllOutgoingFPLAddressesForFlightResponse> GetAllOutgoingFPLAddressesForFlightAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAllOutgoingFPLAddressesForFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetCBFlightLogsNotFiled", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetCBFlightLogsNotFiledResponse GetCBFlightLogsNotFiled(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetCBFlightLogsNotFiledRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetCBFlightLogsNotFiled", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetCBFlightLogsNotFiledResponse> GetCBFlightLogsNotFiledAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetCBFlightLogsNotFiledRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SetCBFlightLogNotFiledDisregard", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetCBFlightLogNotFiledDisregardResponse SetCBFlightLogNotFiledDisregard(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetCBFlightLogNotFiledDisregardRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SetCBFlightLogNotFiledDisregard", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetCBFlightLogNotFiledDisregardResponse> SetCBFlightLogNotFiledDisregardAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetCBFlightLogNotFiledDisregardRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetMsgsForArcId", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForArcIdResponse GetMsgsForArcId(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForArcIdRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetMsgsForArcId", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForArcIdResponse> GetMsgsForArcIdAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetMsgsForArcIdRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTestAddressList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestAddressListResponse GetTestAddressList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestAddressListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTestAddressList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestAddressListResponse> GetTestAddressListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTestAddressListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEUROCONTROLAddressList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLAddressListResponse GetEUROCONTROLAddressList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLAddressListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEUROCONTROLAddressList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLAddressListResponse> GetEUROCONTROLAddressListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLAddressListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetATCUnitAddressList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetATCUnitAddressListResponse GetATCUnitAddressList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetATCUnitAddressListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetATCUnitAddressList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetATCUnitAddressListResponse> GetATCUnitAddressListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetATCUnitAddressListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXSettings", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXSettingsResponse GetTELREREXSettings(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXSettingsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXSettings", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXSettingsResponse> GetTELREREXSettingsAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXSettingsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SetTELREREXSettings", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetTELREREXSettingsResponse SetTELREREXSettings(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetTELREREXSettingsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SetTELREREXSettings", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetTELREREXSettingsResponse> SetTELREREXSettingsAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetTELREREXSettingsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SaveFPLItemAction", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SaveFPLItemActionResponse SaveFPLItemAction(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SaveFPLItemActionRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SaveFPLItemAction", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SaveFPLItemActionResponse> SaveFPLItemActionAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SaveFPLItemActionRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXNotifyTypes", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXNotifyTypesResponse GetTELREREXNotifyTypes(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXNotifyTypesRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXNotifyTypes", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXNotifyTypesResponse> GetTELREREXNotifyTypesAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXNotifyTypesRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXMsgTypeHelp", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXMsgTypeHelpResponse GetTELREREXMsgTypeHelp(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXMsgTypeHelpRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXMsgTypeHelp", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXMsgTypeHelpResponse> GetTELREREXMsgTypeHelpAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXMsgTypeHelpRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetAMEXSYFPLStatus", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAMEXSYFPLStatusResponse GetAMEXSYFPLStatus(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAMEXSYFPLStatusRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetAMEXSYFPLStatus", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAMEXSYFPLStatusResponse> GetAMEXSYFPLStatusAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAMEXSYFPLStatusRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IntervalSinceLastMessage", ReplyAction = "*")]
        int IntervalSinceLastMessage();

        [OperationContractAttribute(Action = "http://tempuri.org/IntervalSinceLastMessage", ReplyAction = "*")]
        System.Threading.Tasks.Task<int> IntervalSinceLastMessageAsync();

        [OperationContractAttribute(Action = "http://tempuri.org/GetPPSUserFPLValidationModeList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLValidationModeListResponse GetPPSUserFPLValidationModeList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLValidationModeListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetPPSUserFPLValidationModeList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLValidationModeListResponse> GetPPSUserFPLValidationModeListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetPPSUserFPLValidationModeListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetAddressGroupList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAddressGroupListResponse GetAddressGroupList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAddressGroupListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetAddressGroupList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAddressGroupListResponse> GetAddressGroupListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetAddressGroupListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEncryptedPassword", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEncryptedPasswordResponse GetEncryptedPassword(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEncryptedPasswordRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEncryptedPassword", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEncryptedPasswordResponse> GetEncryptedPasswordAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEncryptedPasswordRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEUROCONTROLTestAddress", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLTestAddressResponse GetEUROCONTROLTestAddress(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLTestAddressRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEUROCONTROLTestAddress", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLTestAddressResponse> GetEUROCONTROLTestAddressAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEUROCONTROLTestAddressRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/ExistsPendingMessage", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ExistsPendingMessageResponse ExistsPendingMessage(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ExistsPendingMessageRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/ExistsPendingMessage", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ExistsPendingMessageResponse> ExistsPendingMessageAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.ExistsPendingMessageRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetChangeText", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetChangeTextResponse GetChangeText(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetChangeTextRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetChangeText", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetChangeTextResponse> GetChangeTextAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetChangeTextRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/CheckRQPRQS", ReplyAction = "*")]
        int CheckRQPRQS();

        [OperationContractAttribute(Action = "http://tempuri.org/CheckRQPRQS", ReplyAction = "*")]
        System.Threading.Tasks.Task<int> CheckRQPRQSAsync();

        [OperationContractAttribute(Action = "http://tempuri.org/GetRQPRQSMsg", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetRQPRQSMsgResponse GetRQPRQSMsg(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetRQPRQSMsgRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetRQPRQSMsg", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetRQPRQSMsgResponse> GetRQPRQSMsgAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetRQPRQSMsgRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetFPLIdList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFPLIdListResponse GetFPLIdList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFPLIdListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetFPLIdList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFPLIdListResponse> GetFPLIdListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFPLIdListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestFPLMsgItemFromFPLId", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemFromFPLIdResponse GetLatestFPLMsgItemFromFPLId(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemFromFPLIdRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestFPLMsgItemFromFPLId", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemFromFPLIdResponse> GetLatestFPLMsgItemFromFPLIdAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemFromFPLIdRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestFPLMsgItem", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemResponse GetLatestFPLMsgItem(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestFPLMsgItem", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemResponse> GetLatestFPLMsgItemAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestFPLMsgItemRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetSPLText", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetSPLTextResponse GetSPLText(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetSPLTextRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetSPLText", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetSPLTextResponse> GetSPLTextAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetSPLTextRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestSPLMsgItemFromFPLId", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemFromFPLIdResponse GetLatestSPLMsgItemFromFPLId(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemFromFPLIdRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestSPLMsgItemFromFPLId", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemFromFPLIdResponse> GetLatestSPLMsgItemFromFPLIdAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemFromFPLIdRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestSPLMsgItem", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemResponse GetLatestSPLMsgItem(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestSPLMsgItem", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemResponse> GetLatestSPLMsgItemAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestSPLMsgItemRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SetRQPRQSMessageProcessed", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetRQPRQSMessageProcessedResponse SetRQPRQSMessageProcessed(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetRQPRQSMessageProcessedRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SetRQPRQSMessageProcessed", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetRQPRQSMessageProcessedResponse> SetRQPRQSMessageProcessedAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SetRQPRQSMessageProcessedRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXRouteList", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXRouteListResponse GetTELREREXRouteList(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXRouteListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetTELREREXRouteList", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXRouteListResponse> GetTELREREXRouteListAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetTELREREXRouteListRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestTELREREXRoute", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestTELREREXRouteResponse GetLatestTELREREXRoute(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestTELREREXRouteRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetLatestTELREREXRoute", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestTELREREXRouteResponse> GetLatestTELREREXRouteAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetLatestTELREREXRouteRequest request);

        # region Flight Handling Functions
        [OperationContractAttribute(Action = "http://tempuri.org/GetDOFFromFPL", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetDOFFromFPLResponse GetDOFFromFPL(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetDOFFromFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetDOFFromFPL", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetDOFFromFPLResponse> GetDOFFromFPLAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetDOFFromFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEOBTFromFPL", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEOBTFromFPLResponse GetEOBTFromFPL(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEOBTFromFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetEOBTFromFPL", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEOBTFromFPLResponse> GetEOBTFromFPLAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetEOBTFromFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RegisterRouteRequest", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RegisterRouteRequestResponse RegisterRouteRequest(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RegisterRouteRequestRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/RegisterRouteRequest", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RegisterRouteRequestResponse> RegisterRouteRequestAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.RegisterRouteRequestRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/WebCheckItem18FieldOrder", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebCheckItem18FieldOrderResponse WebCheckItem18FieldOrder(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebCheckItem18FieldOrderRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/WebCheckItem18FieldOrder", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebCheckItem18FieldOrderResponse> WebCheckItem18FieldOrderAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebCheckItem18FieldOrderRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/WebReorderItem18Fields", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebReorderItem18FieldsResponse WebReorderItem18Fields(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebReorderItem18FieldsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/WebReorderItem18Fields", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebReorderItem18FieldsResponse> WebReorderItem18FieldsAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.WebReorderItem18FieldsRequest request);
        #endregion

        #region Data API functions
        [OperationContractAttribute(Action = "http://tempuri.org/SubscribeDataEvent", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SubscribeDataEventResponse SubscribeDataEvent(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SubscribeDataEventRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/SubscribeDataEvent", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SubscribeDataEventResponse> SubscribeDataEventAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.SubscribeDataEventRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/UnsubscribeDataEvent", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UnsubscribeDataEventResponse UnsubscribeDataEvent(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UnsubscribeDataEventRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/UnsubscribeDataEvent", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UnsubscribeDataEventResponse> UnsubscribeDataEventAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UnsubscribeDataEventRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/DelayFlight", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.DelayFlightResponse DelayFlight(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.DelayFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/DelayFlight", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.DelayFlightResponse> DelayFlightAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.DelayFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/CancelFlight", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.CancelFlightResponse CancelFlight(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.CancelFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/CancelFlight", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.CancelFlightResponse> CancelFlightAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.CancelFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/TryCancelRefileFlight", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TryCancelRefileFlightResponse TryCancelRefileFlight(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TryCancelRefileFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/TryCancelRefileFlight", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TryCancelRefileFlightResponse> TryCancelRefileFlightAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.TryCancelRefileFlightRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetFlightPlan", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFlightPlanResponse GetFlightPlan(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFlightPlanRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/GetFlightPlan", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFlightPlanResponse> GetFlightPlanAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.GetFlightPlanRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/UploadAndSendFPL", ReplyAction = "*")]
        SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadAndSendFPLResponse UploadAndSendFPL(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadAndSendFPLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/UploadAndSendFPL", ReplyAction = "*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadAndSendFPLResponse> UploadAndSendFPLAsync(SelnoTix.Foundation.BeldeZa.TELREREXServiceReference.UploadAndSendFPLRequest request);
        #endregion
    }
}
