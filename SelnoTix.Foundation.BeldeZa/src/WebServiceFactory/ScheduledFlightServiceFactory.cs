/*
 * Builds clients for uploading scheduled flights. The factory base is typed on
 * IUploadScheduledFlightsService, and CreateSpecificClient returns an
 * UploadScheduledFlightsServiceClient for the given binding and endpoint.
 * GetScheduledFlightService wraps a newly created client in a ScheduledFlightService for callers
 * that use IScheduledFlightService.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class ScheduledFlightServiceFactory : WebServiceFactoryBase<IUploadScheduledFlightsService>, IWebServiceFactory<IUploadScheduledFlightsService>, IScheduledFlightServiceFactory
  {
    /// <summary>
    /// Static logger for this type; exceptions are written at debug level as full ToString text.
    /// </summary>
    public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(ScheduledFlightServiceFactory));

    public ScheduledFlightServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<IUploadScheduledFlightsService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new UploadScheduledFlightsServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      s_Log.Debug(ex.ToString());
    }

    public IScheduledFlightService GetScheduledFlightService()
    {
      // No client is reused between calls, and the as cast yields null for a client of another
      // type.
      UploadScheduledFlightsServiceClient uploadScheduledFlightSoapClient = this.CreateWebServiceClient() as UploadScheduledFlightsServiceClient;
      return new ScheduledFlightService(uploadScheduledFlightSoapClient);
    }
  }
}
