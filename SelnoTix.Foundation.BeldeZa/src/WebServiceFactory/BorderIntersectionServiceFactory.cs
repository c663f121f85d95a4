/*
 * Supplies the border-intersection service through a factory that stores the given specification
 * on the inherited WebServiceSpecification property. CreateSpecificClient is the hook that turns a
 * binding and endpoint into a concrete BorderIntersectionServiceClient.
 * GetBorderIntersectionService takes the client built by the inherited CreateWebServiceClient and
 * wraps it in Services.BorderIntersectionService.
 */
using System;
using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    public class BorderIntersectionServiceFactory : WebServiceFactoryBase<BorderIntersectionServiceReference.IBorderIntersectionService>, IWebServiceFactory<BorderIntersectionServiceReference.IBorderIntersectionService>, IBorderIntersectionServiceFactory
    {
        /// <summary>
        /// One logger is shared by all instances of this factory, and it is public, so other code
        /// can also write through it.
        /// </summary>
        public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(BorderIntersectionServiceFactory));

        public BorderIntersectionServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
        {
            // This specification is the only configuration the factory hands to its base class.
            WebServiceSpecification = webServiceSpecification;
        }

        protected override ClientBase<BorderIntersectionServiceReference.IBorderIntersectionService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
        {
            return new BorderIntersectionServiceClient(binding, endpoint);
        }

        protected override void WriteExceptionToLog(Exception ex)
        {
            // Unlike the TELREREX factory, failures here are logged only at Debug level, with the
            // full exception text including the stack trace.
            s_Log.Debug(ex.ToString());
        }

        public Interfaces.IBorderIntersectionService GetBorderIntersectionService()
        {
            // The "as" cast yields null when the base returns no client or a client of another
            // type, and that null is still passed to the service wrapper.
            var borderIntersectionServiceClient = CreateWebServiceClient() as BorderIntersectionServiceClient;
            return new Services.BorderIntersectionService(borderIntersectionServiceClient);
        }
    }
}
