/*
 * Builds the PPS document upload client. The factory base is typed on IDocumentUploadService, and
 * CreateSpecificClient supplies a DocumentUploadServiceClient for the given binding and endpoint.
 * GetPPSDocumentUploadService wraps a newly created client in a PPSDocumentUploadService, and the
 * constructor only records the specification on the inherited property.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.PPSDocumentUploadServiceReference;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
  public class PPSDocumentUploadServiceFactory : WebServiceFactoryBase<IDocumentUploadService>, IWebServiceFactory<IDocumentUploadService>, IPPSDocumentUploadServiceFactory
  {
    /// <summary>
    /// Static logger for this type; failures passed to WriteExceptionToLog are written at debug
    /// level as full exception text.
    /// </summary>
    public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(PPSDocumentUploadServiceFactory));

    public PPSDocumentUploadServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
    {
      this.WebServiceSpecification = webServiceSpecification;
    }

    protected override ClientBase<IDocumentUploadService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
    {
      return new DocumentUploadServiceClient(binding, endpoint);
    }

    protected override void WriteExceptionToLog(Exception ex)
    {
      s_Log.Debug(ex.ToString());
    }

    public IPPSDocumentUploadService GetPPSDocumentUploadService()
    {
      // Each call yields its own client and wrapper, with no caching between calls. The as cast
      // gives null for a client of another type.
      DocumentUploadServiceClient ppsDocumentUploadServiceSoapClient = this.CreateWebServiceClient() as DocumentUploadServiceClient;
      return new PPSDocumentUploadService(ppsDocumentUploadServiceSoapClient);
    }
  }
}
