using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RetrieveRunwaysForTakeOffResponse", Namespace = "http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Data")]
    public class RetrieveRunwaysForTakeOffResponse : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string AccountField;

        [OptionalField]
        private string AircraftIcaoIdentifierField;

        [OptionalField]
        private string AirportIcaoIdentifierField;

        [OptionalField]
        private TakeOffRunwaySelection[] RunwaysField;

        [OptionalField]
        private string TailNumberField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get => extensionDataField;
            set => extensionDataField = value;
        }

        [DataMember]
        public string Account
        {
            get => AccountField;
            set
            {
                if (!ReferenceEquals(AccountField, value))
                {
                    AccountField = value;
                    RaisePropertyChanged(nameof(Account));
                }
            }
        }

        [DataMember]
        public string AircraftIcaoIdentifier
        {
            get => AircraftIcaoIdentifierField;
            set
            {
                if (!ReferenceEquals(AircraftIcaoIdentifierField, value))
                {
                    AircraftIcaoIdentifierField = value;
                    RaisePropertyChanged(nameof(AircraftIcaoIdentifier));
                }
            }
        }

        [DataMember]
        public string AirportIcaoIdentifier
        {
            get => AirportIcaoIdentifierField;
            set
            {
                if (!ReferenceEquals(AirportIcaoIdentifierField, value))
                {
                    AirportIcaoIdentifierField = value;
                    RaisePropertyChanged(nameof(AirportIcaoIdentifier));
                }
            }
        }

        [DataMember]
        public TakeOffRunwaySelection[] Runways
        {
            get => RunwaysField;
            set
            {
                if (!ReferenceEquals(RunwaysField, value))
                {
                    RunwaysField = value;
                    RaisePropertyChanged(nameof(Runways));
                }
            }
        }

        [DataMember]
        public string TailNumber
        {
            get => TailNumberField;
            set
            {
                if (!ReferenceEquals(TailNumberField, value))
                {
                    TailNumberField = value;
                    RaisePropertyChanged(nameof(TailNumber));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RunwaySelectionServiceClient : ClientBase<IRunwaySelectionService>, IRunwaySelectionService
    {
        public RunwaySelectionServiceClient()
        {
        }

        public RunwaySelectionServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public RunwaySelectionServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public RunwaySelectionServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public RunwaySelectionServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public LandingRunwaySelectionResponse CalculateSelectedRunwayForLanding(LandingRunwaySelectionRequest runwaySelectionRequest) =>
            Channel.CalculateSelectedRunwayForLanding(runwaySelectionRequest);

        public Task<LandingRunwaySelectionResponse> CalculateSelectedRunwayForLandingAsync(LandingRunwaySelectionRequest runwaySelectionRequest) =>
            Channel.CalculateSelectedRunwayForLandingAsync(runwaySelectionRequest);

        public TakeOffRunwaySelectionResponse CalculateSelectedRunwayForTakeOff(TakeOffRunwaySelectionRequest runwaySelectionRequest) =>
            Channel.CalculateSelectedRunwayForTakeOff(runwaySelectionRequest);

        public Task<TakeOffRunwaySelectionResponse> CalculateSelectedRunwayForTakeOffAsync(TakeOffRunwaySelectionRequest runwaySelectionRequest) =>
            Channel.CalculateSelectedRunwayForTakeOffAsync(runwaySelectionRequest);
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RunwayRetrievalServiceClient : ClientBase<IRunwayRetrievalService>, IRunwayRetrievalService
    {
        public RunwayRetrievalServiceClient()
        {
        }

        public RunwayRetrievalServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public RunwayRetrievalServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public RunwayRetrievalServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public RunwayRetrievalServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public RetrieveRunwaysForLandingResponse RetrieveRunwaysForLanding(RetrieveRunwaysRequest retrieveRunwaysRequest) =>
            Channel.RetrieveRunwaysForLanding(retrieveRunwaysRequest);

        public Task<RetrieveRunwaysForLandingResponse> RetrieveRunwaysForLandingAsync(RetrieveRunwaysRequest retrieveRunwaysRequest) =>
            Channel.RetrieveRunwaysForLandingAsync(retrieveRunwaysRequest);

        public RetrieveRunwaysForTakeOffResponse RetrieveRunwaysForTakeOff(RetrieveRunwaysRequest retrieveRunwaysRequest) =>
            Channel.RetrieveRunwaysForTakeOff(retrieveRunwaysRequest);

        public Task<RetrieveRunwaysForTakeOffResponse> RetrieveRunwaysForTakeOffAsync(RetrieveRunwaysRequest retrieveRunwaysRequest) =>
            Channel.RetrieveRunwaysForTakeOffAsync(retrieveRunwaysRequest);
    }
}
