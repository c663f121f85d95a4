/*
 * Builds MEL data service clients through the shared factory base. When the specification asks for
 * user authentication, it copies the caller's name and password into the client's credentials
 * before wrapping the client in a MelDataService. The specification given to the constructor is
 * kept on the inherited property and is read again at call time for UseUserAuthentication.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.MelDataServiceReference;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;

using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class MelDataServiceFactory : WebServiceFactoryBase<MelDataServiceReference.IMelDataService>, IWebServiceFactory<MelDataServiceReference.IMelDataService>, IMelDataServiceFactory
  {
    public MelDataServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<MelDataServiceReference.IMelDataService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new MelDataServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      // Looks up a logger for the runtime type on each call and logs at critical level with both
      // the message and the exception object.
      ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
    }

    public Interfaces.IMelDataService GetMelDataService(IUser user)
    {
      MelDataServiceClient melDataServiceClient = this.CreateWebServiceClient() as MelDataServiceClient;

      // Credentials are set only when the flag is on and a user is given. With a null user, or
      // with the flag off, the client's credentials are left untouched.
      if (this.WebServiceSpecification.UseUserAuthentication && user != null)
      {
        // The login name comes from the nested UserName object on the user, while the password is
        // read directly from the user.
        melDataServiceClient.ClientCredentials.UserName.UserName = user.UserName.UserName;
        melDataServiceClient.ClientCredentials.UserName.Password = user.Password;
      }

      return new MelDataService(melDataServiceClient);
    }
  }
}
