/*
 * Creates ScheduledFlightInternalClient instances typed on the IScheduledFlightInternal contract.
 * It exposes them to callers as IRetrieveScheduledFlightService through a
 * RetrieveScheduledFlightService wrapper. The constructor stores the specification on the
 * inherited property, and each GetRetrieveScheduledFlightService call goes through
 * CreateWebServiceClient for a fresh client.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class RetrieveScheduledFlightServiceFactory : WebServiceFactoryBase<IScheduledFlightInternal>, IWebServiceFactory<IScheduledFlightInternal>, IRetrieveScheduledFlightServiceFactory
  {
    /// <summary>
    /// Static per-type logger; WriteExceptionToLog writes exceptions to it at debug level using
    /// ToString, which includes inner exceptions and the stack trace.
    /// </summary>
    public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RetrieveScheduledFlightServiceFactory));

    public RetrieveScheduledFlightServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<IScheduledFlightInternal> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new ScheduledFlightInternalClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      s_Log.Debug(ex.ToString());
    }

    public IRetrieveScheduledFlightService GetRetrieveScheduledFlightService()
    {
      // The as cast leaves null when the created client is not a ScheduledFlightInternalClient.
      ScheduledFlightInternalClient scheduledFlightInternalSoapClient = this.CreateWebServiceClient() as ScheduledFlightInternalClient;
      return new RetrieveScheduledFlightService(scheduledFlightInternalSoapClient);
    }
  }
}
