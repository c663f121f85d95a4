using System.Configuration;
using System.Net.Mail;

namespace SelnoTix.Domain.ASUploadScheduleFlight.ASEmailHandler
{
    /// <summary>
    /// Sends the auto-dispatch e-mails over SMTP. The server and addresses are read from the
    /// application settings (SmtpServer, EmailFrom, EmailTo) by UpdateEmailSettings.
    /// </summary>
    public class MSendEmailManager
    {
        public string SmtpServer { get; set; }
        public string From { get; set; }
        public string To { get; set; }

        public void UpdateEmailSettings()
        {
            SmtpServer = ConfigurationManager.AppSettings["SmtpServer"] ?? SmtpServer;
            From = ConfigurationManager.AppSettings["EmailFrom"] ?? From;
            To = ConfigurationManager.AppSettings["EmailTo"] ?? To;
        }

        /// <summary>
        /// The e-mail type leads the subject; with no server or recipient nothing is sent.
        /// </summary>
        public void SendEmail(ASEmailTypes type, string subject, string body)
        {
            if (string.IsNullOrEmpty(SmtpServer) || string.IsNullOrEmpty(To))
            {
                return;
            }
            using (var client = new SmtpClient(SmtpServer))
            using (var message = new MailMessage(string.IsNullOrEmpty(From) ? To : From, To, string.Format("[{0}] {1}", type, subject), body))
            {
                client.Send(message);
            }
        }
    }
}
