/*
 * Builds runway retrieval clients from the RunwaySelectionServiceReference namespace. The
 * generated IRunwayRetrievalService contract types the factory base. GetRunwayRetrievalService
 * returns the Interfaces.IRunwayRetrievalService of the same name by wrapping a fresh
 * RunwayRetrievalServiceClient in a RunwayRetrievalService. The namespace qualifiers on the two
 * interfaces keep these like-named types apart.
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
  public class RunwayRetrievalServiceFactory : WebServiceFactoryBase<RunwaySelectionServiceReference.IRunwayRetrievalService>, IWebServiceFactory<RunwaySelectionServiceReference.IRunwayRetrievalService>, IRunwayRetrievalServiceFactory
  {
    /// <summary>
    /// Static logger for this type; exceptions reach it at debug level as full ToString text.
    /// </summary>
    public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RunwayRetrievalServiceFactory));

    public RunwayRetrievalServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<RunwaySelectionServiceReference.IRunwayRetrievalService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new RunwayRetrievalServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      s_Log.Debug(ex.ToString());
    }

    public Interfaces.IRunwayRetrievalService GetRunwayRetrievalService()
    {
      // A new client is made per call, and the as cast gives null for a client of another type.
      RunwayRetrievalServiceClient runwayRetrievalServiceSoapClient = this.CreateWebServiceClient() as RunwayRetrievalServiceClient;
      return new RunwayRetrievalService(runwayRetrievalServiceSoapClient);
    }
  }
}
