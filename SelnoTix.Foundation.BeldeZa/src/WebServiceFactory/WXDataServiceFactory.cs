/*
 * Builds a client for the WebServiceEROPSAltsSpecifierSoap contract through the base class's
 * binding and endpoint setup and hands it to WXDataService. No user credentials are added here, so
 * the only credentials the client can carry are proxy ones set by the base class.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WXDataServiceReference;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	public class WXDataServiceFactory : WebServiceFactoryBase<WebServiceEROPSAltsSpecifierSoap>, IWXDataServiceFactory
	{
		public WXDataServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			WebServiceSpecification = webServiceSpecification;
		}

		protected override ClientBase<WebServiceEROPSAltsSpecifierSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			return new WebServiceEROPSAltsSpecifierSoapClient(binding, endpoint);
		}

		/// <summary>
		/// The base class calls this before rethrowing, so each failure while building the client
		/// is logged once as critical.
		/// </summary>
		protected override void WriteExceptionToLog(Exception ex)
		{
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex.Message, ex);
		}

		public IWXDataService GetWXDataService()
		{
			return new WXDataService(CreateWebServiceClient() as WebServiceEROPSAltsSpecifierSoapClient);
		}
	}
}
