namespace SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FlightRegistrationServiceClient : System.ServiceModel.ClientBase<IFlightRegistrationService>, IFlightRegistrationService
    {
    
        public FlightRegistrationServiceClient()
        {
        }
        
        public FlightRegistrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public FlightRegistrationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FlightRegistrationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FlightRegistrationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public RegisteredFlight[] GetRegisteredFlights(System.DateTime from, System.DateTime to)
        {
            return base.Channel.GetRegisteredFlights(from, to);
        }
        
        public System.Threading.Tasks.Task<RegisteredFlight[]> GetRegisteredFlightsAsync(System.DateTime from, System.DateTime to)
        {
            return base.Channel.GetRegisteredFlightsAsync(from, to);
        }
        
        public RegisteredFlight GetRegisteredFlight(string ppsName, System.Guid gufi)
        {
            return base.Channel.GetRegisteredFlight(ppsName, gufi);
        }
        
        public System.Threading.Tasks.Task<RegisteredFlight> GetRegisteredFlightAsync(string ppsName, System.Guid gufi)
        {
            return base.Channel.GetRegisteredFlightAsync(ppsName, gufi);
        }
        
        public FlightListItem[] GetSlimRegisteredFlights(System.DateTime from, System.DateTime to)
        {
            return base.Channel.GetSlimRegisteredFlights(from, to);
        }
        
        public System.Threading.Tasks.Task<FlightListItem[]> GetSlimRegisteredFlightsAsync(System.DateTime from, System.DateTime to)
        {
            return base.Channel.GetSlimRegisteredFlightsAsync(from, to);
        }
    }
}
