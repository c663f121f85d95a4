namespace SelnoTix.Foundation.BeldeZa.TELREREXServiceReference
{
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetChangeTextRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int FPLId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ATCRule;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ATCType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ATCTOA;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string ATCNum;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ATCWake;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ATCEqui;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string ATCSSR;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ATCTime;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string ATCSpeed;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ATCFL;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string ATCRoute;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string ATCEET;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string ATCAlt1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string ATCAlt2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string ATCInfo;
        
        public GetChangeTextRequestBody()
        {
        }
        
        public GetChangeTextRequestBody(int FPLId, string ATCRule, string ATCType, string ATCTOA, string ATCNum, string ATCWake, string ATCEqui, string ATCSSR, string ATCTime, string ATCSpeed, string ATCFL, string ATCRoute, string ATCEET, string ATCAlt1, string ATCAlt2, string ATCInfo)
        {
            this.FPLId = FPLId;
            this.ATCRule = ATCRule;
            this.ATCType = ATCType;
            this.ATCTOA = ATCTOA;
            this.ATCNum = ATCNum;
            this.ATCWake = ATCWake;
            this.ATCEqui = ATCEqui;
            this.ATCSSR = ATCSSR;
            this.ATCTime = ATCTime;
            this.ATCSpeed = ATCSpeed;
            this.ATCFL = ATCFL;
            this.ATCRoute = ATCRoute;
            this.ATCEET = ATCEET;
            this.ATCAlt1 = ATCAlt1;
            this.ATCAlt2 = ATCAlt2;
            this.ATCInfo = ATCInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetFPLIdListRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ArcId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Adep;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Dest;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ATCTime;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string DOF;
        
        public GetFPLIdListRequestBody()
        {
        }
        
        public GetFPLIdListRequestBody(string ArcId, string Adep, string Dest, string ATCTime, string DOF)
        {
            this.ArcId = ArcId;
            this.Adep = Adep;
            this.Dest = Dest;
            this.ATCTime = ATCTime;
            this.DOF = DOF;
        }
    }
}
