using SelnoTix.Foundation.BeldeZa.ControlPanelServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the control panel service
	/// </summary>
	public class ControlPanelServiceFactory : WebServiceFactoryBase<ControlPanelSoap>, IControlPanelServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web service specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk with web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public ControlPanelServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns. No null or empty-URI check happens in this body.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>CreateSpecificClient()
		/// Creates the ControlPanelServiceClient
		/// </summary>
		/// <returns>ControlPanelServiceClient</returns>
		protected override ClientBase<ControlPanelSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Keep in step with the ControlPanelSoapClient cast in GetControlPanelService. A
			// mismatch becomes null there, not an exception.
			return new ControlPanelSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// ex must be non-null, because ! suppresses only the warning. The message goes as text
			// and the exception object is passed alongside it.
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex!.Message, ex);
		}

		/// <summary>GetControlPanelService()
		/// Creates the ControlPanelService
		/// </summary>
		/// <returns>IControlPanelService</returns>
		public IControlPanelService GetControlPanelService()
		{
			// The as cast yields null for any other client type, without throwing.
			return new ControlPanelService(CreateWebServiceClient() as ControlPanelSoapClient);
		}
	}
}
