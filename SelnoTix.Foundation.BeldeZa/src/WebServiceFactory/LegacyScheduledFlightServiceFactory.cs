/*
 * Supplies the upload-schedule SOAP client to the shared factory base and wraps it for callers.
 * CreateSpecificClient builds an UploadScheduleFlightSoapClient for a given binding and endpoint.
 * GetLegacyScheduledFlightService obtains a client through the inherited CreateWebServiceClient
 * and hands it to a new LegacyScheduleFlightsService. The constructor only stores the
 * specification on the inherited WebServiceSpecification property.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class LegacyScheduledFlightServiceFactory : WebServiceFactoryBase<UploadScheduleFlightSoap>, IWebServiceFactory<UploadScheduleFlightSoap>, ILegacyScheduledFlightServiceFactory
  {
    /// <summary>
    /// Logger shared by every instance; WriteExceptionToLog writes exceptions to it at debug level
    /// as full ToString text, which includes the stack trace.
    /// </summary>
    public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(LegacyScheduledFlightServiceFactory));

    public LegacyScheduledFlightServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<UploadScheduleFlightSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new UploadScheduleFlightSoapClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      s_Log.Debug(ex.ToString());
    }

    public ILegacyScheduledFlightService GetLegacyScheduledFlightService()
    {
      // The base result is cast with as, so the local holds null when the created client is not an
      // UploadScheduleFlightSoapClient. Each call builds a fresh client and a fresh wrapper.
      UploadScheduleFlightSoapClient legacyScheduledFlightServiceSoapClient = this.CreateWebServiceClient() as UploadScheduleFlightSoapClient;
      return new LegacyScheduleFlightsService(legacyScheduledFlightServiceSoapClient);
    }
  }
}
