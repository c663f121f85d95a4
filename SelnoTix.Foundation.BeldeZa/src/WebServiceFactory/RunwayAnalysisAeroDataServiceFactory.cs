/*
 * Builds runway analysis aero data clients of type RWAServiceClient. When the specification asks
 * for user authentication, it sets the given user name and password on the client before wrapping
 * it in a RunwayAnalysisAeroDataService. The flag is read at call time from the inherited property
 * set by the constructor.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RunwayAnalysisAeroDataServiceReference;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class RunwayAnalysisAeroDataServiceFactory : WebServiceFactoryBase<IRWAService>, IWebServiceFactory<IRWAService>, IRunwayAnalysisAeroDataServiceFactory
  {
    public RunwayAnalysisAeroDataServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<IRWAService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new RWAServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      // Critical-level logging with the message and the exception object, using a logger resolved
      // for the runtime type.
      ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
    }

    public IRunwayAnalysisAeroDataService GetRunwayAnalysisAeroDataService(string userName, string passWord)
    {
      RWAServiceClient runwayAnalysisAeroDatabaseServiceSoapClient = this.CreateWebServiceClient() as RWAServiceClient;

      // Credentials are applied only when the flag is set and both strings are non-empty. For
      // example, a name with an empty password leaves the client's credentials untouched, and so
      // does a flag of false.
      if (this.WebServiceSpecification.UseUserAuthentication && !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(passWord))
      {
        runwayAnalysisAeroDatabaseServiceSoapClient.ClientCredentials.UserName.UserName = userName;
        runwayAnalysisAeroDatabaseServiceSoapClient.ClientCredentials.UserName.Password = passWord;
      }

      return new RunwayAnalysisAeroDataService(runwayAnalysisAeroDatabaseServiceSoapClient);
    }
  }
}
