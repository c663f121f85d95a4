/*
 * Builds a WCF ClientBase for channel type TChannel, with a settable WebServiceSpecification.
 */
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IWebServiceFactory<TChannel> where TChannel : class {
        IWebServiceSpecification WebServiceSpecification { get; set; }
        ClientBase<TChannel> CreateWebServiceClient();
    }
}
