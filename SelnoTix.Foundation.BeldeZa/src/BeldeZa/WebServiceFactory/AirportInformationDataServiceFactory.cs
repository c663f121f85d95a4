/*
 * Builds airport information services. The shared web service factory base is given the
 * specification and creates a generic client, for which this class supplies the concrete generated
 * client type and the logging. Each call to the factory method wraps a fresh client in a new
 * AirportInformationDataService.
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
    public class AirportInformationDataServiceFactory : AWSB.WebServiceFactory.WebServiceFactoryBase<AWSB.AirportInformationDataServiceReference.IAirportInformationDataService>, AASInterfaces.IWebServiceFactory<AWSB.AirportInformationDataServiceReference.IAirportInformationDataService>,AASInterfaces.IAirportInformationDataServiceFactory
    {

        #region Constructors

        /// <summary>
        /// The specification is stored in the base class's property for later client creation.
        /// </summary>
        public AirportInformationDataServiceFactory(AWSB_WebServiceSpecification.WebServiceSpecification webServiceSpecification)
        {
            WebServiceSpecification = webServiceSpecification;
        }

        #endregion

        #region Implementation WebServiceFactoryBase<IAirportInformationDataService>

        /// <summary>
        /// Returns the generated airport information client for the binding and endpoint it is
        /// given.
        /// </summary>
        protected override System.ServiceModel.ClientBase<AWSB.AirportInformationDataServiceReference.IAirportInformationDataService> CreateSpecificClient(ABinding binding, EndpointAddress endpoint)
        {
            return new AWSB.AirportInformationDataServiceReference.AirportInformationDataServiceClient(binding, endpoint);
        }

        /// <summary>
        /// The full exception text, including type and stack trace, is written at debug level.
        /// </summary>
        protected override void WriteExceptionToLog(Exception ex)
        {
            s_Log.Debug(ex.ToString());
        }

        #endregion


        #region Interface Implementation IAirportInformationDataServiceFactory

        public AASInterfaces.IAirportInformationDataService GetAirportInformationDataService()
        {
            // The "as" cast yields null if the created client is not an
            // AirportInformationDataServiceClient, and the service is then built around null.
            return new AirportInformationDataService(CreateWebServiceClient() as AWSB.AirportInformationDataServiceReference.AirportInformationDataServiceClient);
        }

        #endregion
        /// <summary>
        /// One logger shared by all factory instances.
        /// </summary>
        public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(AirportInformationDataServiceFactory));

    }
}
