/*
 * Builds flight plan validation and route assistance clients. CreateSpecificClient returns
 * NMServiceSoapClient instances for a binding and endpoint, and GetRouteAssistanceService wraps
 * one created through CreateWebServiceClient in a RouteAssistanceService. The constructor only
 * records the specification on the inherited property.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class RouteAssistanceServiceFactory : WebServiceFactoryBase<NMServiceSoap>, IWebServiceFactory<NMServiceSoap>, IRouteAssistanceServiceFactory
  {
    public RouteAssistanceServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<NMServiceSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new NMServiceSoapClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      // Logs at critical level with the message and the exception; the logger is looked up anew on
      // each failure.
      ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
    }

    public IRouteAssistanceService GetRouteAssistanceService()
    {
      // New client per call; the as cast yields null for a client of another type.
      NMServiceSoapClient routeAssistantServiceSoapClient = this.CreateWebServiceClient() as NMServiceSoapClient;

      return new RouteAssistanceService(routeAssistantServiceSoapClient);
    }
  }
}
