/*
 * Builds runway analysis services on top of the shared web service factory base: the constructor
 * stores the specification, the override supplies the generated runway analysis client, and the
 * factory method wraps a newly created client in a RunwayAnalysisDataService. The service closes
 * its client after each call, so a new service should be requested for every call.
 */
using AASInterfaces = SelnoTix.Foundation.BeldeZa.Interfaces;
using ABinding = System.ServiceModel.BasicHttpBinding;
using ASLog = SelnoTix.Utility.ASErrorHandling.ASLog;
using ASLogManager = SelnoTix.Utility.ASErrorHandling.ASLogManager;
using ASSettings = System.Configuration.ConfigurationSettings;
using BeldeZa.Services;
using AWSB = SelnoTix.Foundation.BeldeZa;
using AWSB_WebServiceSpecification = SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using Binding = System.ServiceModel.Channels.Binding;
using DateTime = System.DateTime;
using Decimal = System.Decimal;
using EndpointAddress = System.ServiceModel.EndpointAddress;
using Exception = System.Exception;
using String = System.String;
using Type = System.Type;
using WSSpecification = SelnoTix.Foundation.BeldeZa.WebServiceSpecification.WebServiceSpecification;

namespace BeldeZa.WebServiceFactory
{
    public class RunwayAnalysisDataServiceFactory : AWSB.WebServiceFactory.WebServiceFactoryBase<AWSB.RunwayAnalysisDataServiceReference.IAPGDataService>, AASInterfaces.IWebServiceFactory<AWSB.RunwayAnalysisDataServiceReference.IAPGDataService>,
        AASInterfaces.IRunwayAnalysisDataServiceFactory
    {
        #region Constructors

        /// <summary>
        /// The specification goes into the base class's property, from which clients are later
        /// created.
        /// </summary>
        public RunwayAnalysisDataServiceFactory(AWSB_WebServiceSpecification.WebServiceSpecification webServiceSpecification)
        {
            WebServiceSpecification = webServiceSpecification;
        }

        #endregion

        #region Implementation WebServiceFactoryBase<IAPGDataService>

        /// <summary>
        /// Returns the generated runway analysis client bound to the given binding and endpoint.
        /// </summary>
        protected override System.ServiceModel.ClientBase<AWSB.RunwayAnalysisDataServiceReference.IAPGDataService> CreateSpecificClient(ABinding binding, EndpointAddress endpoint)
        {
            return new AWSB.RunwayAnalysisDataServiceReference.APGDataServiceClient(binding, endpoint);
        }

        /// <summary>
        /// Exceptions are written at debug level as their full ToString text.
        /// </summary>
        protected override void WriteExceptionToLog(Exception ex)
        {
            s_Log.Debug(ex.ToString());
        }

        #endregion

        #region Interface Implementation IRunwayAnalysisDataServiceFactory

        public AWSB.Interfaces.IRunwayAnalysisDataService GetRunwayAnalysisDataService()
        {
            // If the created client is not an APGDataServiceClient, the "as" cast gives null and
            // the service holds a null client.
            return(new RunwayAnalysisDataService(CreateWebServiceClient() as AWSB.RunwayAnalysisDataServiceReference.APGDataServiceClient));
        }

        #endregion
        /// <summary>
        /// A static logger, so every instance of this factory writes to the same log source.
        /// </summary>
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RunwayAnalysisDataServiceFactory));

    }
}
