/*
 * Fits the risk assessment service into the same factory shape as the web service factories,
 * though it creates no web service client. GetRiskAssessmentService returns a new
 * RiskAssessmentService built without arguments and never touches the stored specification.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    public class RiskAssessmentServiceFactory:WebServiceFactoryBase<IRiskAssessmentService>, IWebServiceFactory<IRiskAssessmentService>, IRiskAssessmentServiceFactory
    {
        /// <summary>
        /// Static logger for this type; WriteExceptionToLog writes to it at debug level as full
        /// exception text.
        /// </summary>
        public static readonly ASLog log = ASLogManager.Instance.GetLogger(typeof(RiskAssessmentServiceFactory));
        public RiskAssessmentServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
        {
            this.WebServiceSpecification = webServiceSpecification;
        }

        protected override ClientBase<IRiskAssessmentService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
        {
            // This override always throws NotSupportedException. GetRiskAssessmentService does not
            // call it, so that method is the way to obtain the service from this factory.
            throw new NotSupportedException("The risk assessment service does not use a web service client.");
        }

        protected override void WriteExceptionToLog(Exception ex)
        {
            log.Debug(ex.ToString());
        }

        public IRiskAssessmentService GetRiskAssessmentService()
        {
            // No specification values are needed, and each call gives a new instance.
            return new RiskAssessmentService();
        }
    }
}
