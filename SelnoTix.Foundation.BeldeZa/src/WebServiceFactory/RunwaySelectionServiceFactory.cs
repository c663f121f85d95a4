/*
 * Builds runway selection clients from the same service reference namespace as the runway
 * retrieval factory, with the generated IRunwaySelectionService contract as the base's type
 * argument. GetRunwaySelectionService creates a RunwaySelectionServiceClient through the inherited
 * CreateWebServiceClient. It wraps that client in a RunwaySelectionService, which callers see as
 * the Interfaces contract of the same name.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class RunwaySelectionServiceFactory : WebServiceFactoryBase<RunwaySelectionServiceReference.IRunwaySelectionService>, IWebServiceFactory<RunwaySelectionServiceReference.IRunwaySelectionService>, IRunwaySelectionServiceFactory
  {
    /// <summary>
    /// Static per-type logger; WriteExceptionToLog writes exceptions to it at debug level including
    /// the stack trace.
    /// </summary>
    public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RunwaySelectionServiceFactory));

    public RunwaySelectionServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<RunwaySelectionServiceReference.IRunwaySelectionService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new RunwaySelectionServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      s_Log.Debug(ex.ToString());
    }

    public Interfaces.IRunwaySelectionService GetRunwaySelectionService()
    {
      // Each call creates a fresh client and wrapper; a client of another type becomes null
      // through the as cast.
      RunwaySelectionServiceClient runwaySelectionServiceSoapClient = this.CreateWebServiceClient() as RunwaySelectionServiceClient;
      return new RunwaySelectionService(runwaySelectionServiceSoapClient);
    }
  }
}
