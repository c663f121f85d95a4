/*
 * Builds a stored-routes retrieval client through the shared binding setup in the base class,
 * optionally puts the caller's user name and password on it, and wraps it in a USRouteService. The
 * constructor must set the specification before GetUSRouteService is called, because building the
 * client reads it.
 */
using System.ServiceModel;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.USRouteServiceReference;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Utility.ASErrorHandling;

using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class USRouteServiceFactory : WebServiceFactoryBase<IStoredRoutesRetrievalService>, IUSRouteServiceFactory
  {
    public USRouteServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<IStoredRoutesRetrievalService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new StoredRoutesRetrievalServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
    }

    public IUSRouteService GetUSRouteService(IUser user)
    {
      StoredRoutesRetrievalServiceClient client = this.CreateWebServiceClient() as StoredRoutesRetrievalServiceClient;

      // Credentials are set only when the specification asks for user authentication and a user is
      // given; with a null user the client is returned without them.
      if (this.WebServiceSpecification.UseUserAuthentication && user != null)
      {
        client.ClientCredentials.UserName.UserName = user.UserName.UserName;
        client.ClientCredentials.UserName.Password = user.Password;
      }

      return new USRouteService(client);
    }
  }
}
