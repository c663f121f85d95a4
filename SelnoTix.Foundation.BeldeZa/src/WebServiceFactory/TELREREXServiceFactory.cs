/*
 * Internal factory for the TELREREX SOAP service, exposed through IAMEXSYServiceFactory. It
 * follows the same pattern as the border-intersection factory: it stores the specification,
 * creates a TELREREXServiceSoapClient from the binding and endpoint given to CreateSpecificClient,
 * and wraps the client from CreateWebServiceClient in Services.TELREREXService.
 */
using System;
using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    internal class TELREREXServiceFactory : WebServiceFactoryBase<TELREREXServiceSoap>, IWebServiceFactory<TELREREXServiceSoap>, IAMEXSYServiceFactory
    {
        public TELREREXServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
        {
            WebServiceSpecification = webServiceSpecification;
        }

        protected override ClientBase<TELREREXServiceSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
        {
            return new TELREREXServiceSoapClient(binding, endpoint);
        }

        protected override void WriteExceptionToLog(Exception ex)
        {
            // A logger is fetched for the runtime type on every failure rather than held in a
            // field. Only the message is logged as text, with the exception attached, at critical
            // level.
            ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
        }

        public IAMEXSYService GetTELREREXService()
        {
            // The "as" cast gives null if the base returns no client or a different type, and that
            // null is passed on to TELREREXService.
            var telreRexServiceSoapClient = CreateWebServiceClient() as TELREREXServiceSoapClient;
            return new Services.TELREREXService(telreRexServiceSoapClient);
        }
    }
}
