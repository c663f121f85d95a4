using SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services.BraraFenUploadedDocumentsService;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the BraraFenUploadedDocumentsService
	/// </summary>
	public class BraraFenUploadedDocumentsServiceFactory : WebServiceFactoryBase<Doc2CBSoap>, IBraraFenUploadedDocumentsServiceFactory
	{
		/// <summary>
		/// A static Log object
		/// </summary>
		public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(BraraFenUploadedDocumentsServiceFactory));

		/// <summary>
		/// Class constructor.  Takes a web server specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="System.ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="System.ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public BraraFenUploadedDocumentsServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns the specification. The ArgumentNullException and ArgumentException
			// listed above are not thrown by this body itself.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>
		/// Creates the BraraFenUploadedDocumentsServiceClient
		/// </summary>
		/// <param name="binding"></param>
		/// <param name="endpoint"></param>
		/// <returns>BraraFenUploadedDocumentsServiceClient</returns>
		protected override ClientBase<Doc2CBSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Keep this the concrete type that GetBraraFenUploadedDocumentsService casts to. A
			// different client type would reach that method as null rather than as an error.
			return new Doc2CBSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// The ! only silences the compiler, so a null ex throws NullReferenceException here.
			// ToString writes type, message, stack trace and inner exceptions at Debug level.
			s_Log.Debug(ex!.ToString());
		}

		/// <summary>
		/// Creates the BraraFenUploadedDocumentsService
		/// </summary>
		/// <returns>IBraraFenUploadedDocumentsService</returns>
		public IBraraFenUploadedDocumentsService GetBraraFenUploadedDocumentsService()
		{
			// The as cast gives null instead of throwing when the client is not a
			// Doc2CBSoapClient, so the service can be built around a null client.
			return new BraraFenUploadedDocumentsService(CreateWebServiceClient() as Doc2CBSoapClient);
		}
	}
}
