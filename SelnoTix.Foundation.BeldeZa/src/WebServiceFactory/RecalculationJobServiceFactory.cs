/*
 * Builds recalculation job service clients. The factory base is closed over the generated
 * reference's IRecalculationJobService contract, which is a different type from the
 * Interfaces.IRecalculationJobService returned to callers. GetRecalculationJobService bridges the
 * two by wrapping the generated client in a RecalculationJobService.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RecalculationJobServiceReference;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class RecalculationJobServiceFactory : WebServiceFactoryBase<RecalculationJobServiceReference.IRecalculationJobService>, IWebServiceFactory<RecalculationJobServiceReference.IRecalculationJobService>, IRecalculationJobServiceFactory
  {
    public RecalculationJobServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<RecalculationJobServiceReference.IRecalculationJobService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new RecalculationJobServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      // Logs at critical level with the message and the exception, using a logger looked up for
      // the runtime type on each failure.
      ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
    }

    public Interfaces.IRecalculationJobService GetRecalculationJobService()
    {
      // Each call creates a new client; a client of another type gives null through the as cast.
      RecalculationJobServiceClient recalculationJobServiceSoapClient = this.CreateWebServiceClient() as RecalculationJobServiceClient;

      return new RecalculationJobService(recalculationJobServiceSoapClient);
    }
  }
}
