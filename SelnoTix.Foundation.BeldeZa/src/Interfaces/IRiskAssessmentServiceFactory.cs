/*
 * Factory handing out risk assessment service instances; they are not disposable.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IRiskAssessmentServiceFactory
    {
        IRiskAssessmentService GetRiskAssessmentService();
    }
}
