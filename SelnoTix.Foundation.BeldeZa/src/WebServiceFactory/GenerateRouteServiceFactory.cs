using SelnoTix.Foundation.BeldeZa.GenerateRouteServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the IGenerateRouteService
	/// </summary>
	public class GenerateRouteServiceFactory : WebServiceFactoryBase<IRouteController>, IGenerateRouteServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web service specification to specify the service URI, bindings and other service related specifications.
		/// </summary>
		/// <param name="webServiceSpecification">A specification containing all properties to consume web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public GenerateRouteServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns the specification. The documented exceptions are not raised by this
			// body.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>
		/// Creates the Route Client
		/// </summary>
		/// <returns>RouteControllerClient</returns>
		protected override ClientBase<IRouteController> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Must stay the type GetGenerateRouteService casts to. A mismatch becomes null at that
			// as cast.
			return new RouteControllerClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// The logger is fixed to GenerateRouteServiceFactory, so a subclass logs under this
			// type. A null ex throws despite the !.
			ASLogManager.Instance.GetLogger(typeof(GenerateRouteServiceFactory)).Debug(ex!.ToString());
		}

		/// <summary>
		/// Creates the GenerateRouteService
		/// </summary>
		/// <returns>IGenerateRouteService</returns>
		public IGenerateRouteService GetGenerateRouteService()
		{
			// as yields null without throwing when the client is not a RouteControllerClient.
			return new GenerateRouteService(CreateWebServiceClient() as RouteControllerClient);
		}
	}
}
