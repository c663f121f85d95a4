/*
 * Creates PPS2CBSoapClient instances for a given binding and endpoint. GetPPSToBraraFenService
 * hands one, created through the inherited CreateWebServiceClient, to a new PPSToBraraFenService.
 * The class is internal, so it can only be constructed from inside this assembly.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  internal class PPSToBraraFenServiceFactory : WebServiceFactoryBase<PPS2CBSoap>, IWebServiceFactory<PPS2CBSoap>, IPPSToBraraFenServiceFactory
  {
    public PPSToBraraFenServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<PPS2CBSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new PPS2CBSoapClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      // A logger is fetched for the runtime type on every call, and the entry records the message
      // and the exception at critical level.
      ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
    }

    public IPPSToBraraFenService GetPPSToBraraFenService()
    {
      // A fresh client is created for each call; the as cast yields null if the created client is
      // not a PPS2CBSoapClient.
      PPS2CBSoapClient ppsToBraraFenSoapClient = this.CreateWebServiceClient() as PPS2CBSoapClient;

      return new PPSToBraraFenService(ppsToBraraFenSoapClient);
    }
  }
}
