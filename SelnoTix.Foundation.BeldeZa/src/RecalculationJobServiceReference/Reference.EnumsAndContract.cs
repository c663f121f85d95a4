#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.RecalculationJobServiceReference {
    
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="CrewType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.Recalculation.JobService.Data" +
        "Contract")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CrewType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CMD = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        COP = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CA1 = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CA2 = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACM = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DISP = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CA3 = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CA4 = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CA5 = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACM2 = 9,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.example/Recalculation", ConfigurationName="RecalculationJobServiceReference.IRecalculationJobService")]
    public interface IRecalculationJobService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/GetRecalculationJob", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/GetRecalculationJobRes" +
            "ponse")]
        RecalculationJob GetRecalculationJob(string ppsName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/GetRecalculationJob", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/GetRecalculationJobRes" +
            "ponse")]
        System.Threading.Tasks.Task<RecalculationJob> GetRecalculationJobAsync(string ppsName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/UpdateRecalculationJobPr" +
            "ogress", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/UpdateRecalculationJobPro" +
            "gressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/UpdateRecalculationJobPr" +
            "ogressValidationFaultExceptionFault", Name="ValidationFaultException", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.Recalculation.JobService.Data" +
            "Contract.Exception")]
        void UpdateRecalculationJobProgress(System.Guid RecalculationJobId, string Comment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/UpdateRecalculationJobPr" +
            "ogress", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/UpdateRecalculationJobPro" +
            "gressResponse")]
        System.Threading.Tasks.Task UpdateRecalculationJobProgressAsync(System.Guid RecalculationJobId, string Comment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/CompleteRecalculationJo" +
            "b", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/CompleteRecalculationJobR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/CompleteRecalculationJo" +
            "bValidationFaultExceptionFault", Name="ValidationFaultException", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.Recalculation.JobService.Data" +
            "Contract.Exception")]
        void CompleteRecalculationJob(System.Guid RecalculationJobId, string Comment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/CompleteRecalculationJo" +
            "b", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/CompleteRecalculationJobR" +
            "esponse")]
        System.Threading.Tasks.Task CompleteRecalculationJobAsync(System.Guid RecalculationJobId, string Comment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/FailRecalculationJob", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/FailRecalculationJo" +
            "bResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/FailRecalculationJo" +
            "bValidationFaultExceptionFault", Name="ValidationFaultException", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.Recalculation.JobService.Data" +
            "Contract.Exception")]
        void FailRecalculationJob(System.Guid RecalculationJobId, string Comment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.example/Recalculation/IRecalculationJobService/FailRecalculationJob", ReplyAction="http://www.selnotix.example/Recalculation/IRecalculationJobService/FailRecalculationJo" +
            "bResponse")]
        System.Threading.Tasks.Task FailRecalculationJobAsync(System.Guid RecalculationJobId, string Comment);
    }
}

#pragma warning restore 1591
