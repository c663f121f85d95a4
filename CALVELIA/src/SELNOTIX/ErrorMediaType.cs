/*
 * Where an error report goes: screen, log, mail, SMS, or a combination.
 */
namespace CALVELIA.SELNOTIX
{
    public enum ErrorMediaType { ScreenOnly, Log, Mail, SMS, LogAndMail, LogAndSMS, LogMailSMS }
}
