/*
 * Creates RSChartsSoapClient instances for the factory base. GetRSChartsService wraps a fresh
 * client in a new RSChartsService on every call. The constructor only stores the specification on
 * the inherited property.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RSChartsServiceReference;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class RSChartsServiceFactory : WebServiceFactoryBase<RSChartsSoap>, IWebServiceFactory<RSChartsSoap>, IRSChartsServiceFactory
  {
    public RSChartsServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<RSChartsSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new RSChartsSoapClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      // Critical-level entry with the message and the exception. The logger is resolved per call
      // from GetType, so a subclass would log under its own type.
      ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
    }

    public IRSChartsService GetRSChartsService()
    {
      RSChartsSoapClient rsChartsSoapClient = this.CreateWebServiceClient() as RSChartsSoapClient;

      return new RSChartsService(rsChartsSoapClient);
    }
  }
}
