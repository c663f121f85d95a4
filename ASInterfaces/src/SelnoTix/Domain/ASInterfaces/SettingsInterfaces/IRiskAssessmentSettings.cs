/*
 * Holds a settable user name and password for risk assessment.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IRiskAssessmentSettings
    {
        string User { get; set; }
        string Password { get; set; }
    }
}
