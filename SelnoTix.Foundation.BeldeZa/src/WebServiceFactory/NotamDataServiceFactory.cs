/*
 * Builds NOTAM data service clients. CreateSpecificClient makes a NotamDataServiceClient for a
 * given binding and endpoint, and GetNotamDataService obtains one through the inherited
 * CreateWebServiceClient and wraps it in a NotamDataService. The specification given to the
 * constructor is kept on the inherited WebServiceSpecification property.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.NotamDataServiceReference;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;

using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class NotamDataServiceFactory : WebServiceFactoryBase<NotamDataServiceReference.INotamDataService>, IWebServiceFactory<NotamDataServiceReference.INotamDataService>, INotamDataServiceFactory
  {
    /// <summary>
    /// Static per-type logger; WriteExceptionToLog sends exceptions to it at debug level as full
    /// ToString text.
    /// </summary>
    public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(NotamDataServiceFactory));

    public NotamDataServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<NotamDataServiceReference.INotamDataService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new NotamDataServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      s_Log.Debug(ex.ToString());
    }

    public Interfaces.INotamDataService GetNotamDataService()
    {
      // A new client and wrapper are made on each call. The as cast leaves null here if the
      // created client is of another type.
      NotamDataServiceClient notamDataServiceSoapClient = this.CreateWebServiceClient() as NotamDataServiceClient;
      return new NotamDataService(notamDataServiceSoapClient);
    }
  }
}
