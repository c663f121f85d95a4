/*
 * Sends an error e-mail described by a text file through a web service. The file's first three
 * lines are a username, a password and a recipient address, and the rest is the message body. The
 * program name is taken from a "program:" line in the body and defaults to "Not specified".
 * Sending uses the current account's settings credentials along with the machine name.
 */
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference;
using SelnoTix.Utility.ASAssemblyInfoHelper;
using System;
using System.IO;
using System.Net.Mail;

namespace VBNameSpaceSucks
{
    public class ASEmailer
    {
        public void Email(string EmailFile)
        {
            string strMsg = "";
            string Username = "";
            string Password = "";
            string ToAddress = "";
            string MachineName;
            string AppName;

            using (StreamReader sr = new StreamReader(EmailFile))
            {
                // If the file has fewer than three lines, ReadLine returns null and the later
                // empty-recipient check skips sending.
                Username = sr.ReadLine();
                Password = sr.ReadLine();
                ToAddress = sr.ReadLine();
                strMsg = sr.ReadToEnd();
                sr.Close();
            }
            
            MachineName = Environment.MachineName;
            AppName = "Not specified";
            try
            {
                // Trace: for the body "Program: Foo\r\n...", startPos goes from 0 to 8, stopPos is
                // 12, and the four characters " Foo" trim to "Foo".
                int startPos = strMsg.ToLower().IndexOf("program:");
                if (startPos>=0)
                {
                    startPos += 8; //Length of "program:"
                    int stopPos = strMsg.ToLower().IndexOf("\r\n", startPos);
                    if (stopPos >= 0)
                    {
                        // A line with nothing after "program:", or a body with no line break after
                        // it, keeps the default name.
                        if (stopPos > startPos)
                        {
                            AppName = strMsg.Substring(startPos, stopPos - startPos).Trim();
                            if (string.IsNullOrEmpty(AppName))
                            {
                                AppName = "Not specified";
                            }
                        }
                    }
                }

            }
            catch
            {

            }

            // Nothing is sent when the recipient line is empty or missing.
            if (!string.IsNullOrEmpty(ToAddress))
            {
                try
                {
                    string username = SelnoTix.Legacy.PPS2CBSettings.get_Username(SelnoTix.Legacy.PPS2CBSettings.GetCurrentAccount());
                    string password = SelnoTix.Legacy.PPS2CBSettings.get_Password(SelnoTix.Legacy.PPS2CBSettings.GetCurrentAccount());

                    using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
                    {
                        // The settings credentials sign in to the service, while the credentials
                        // read from the file go along as message data.
                        service.SendEmailWithMachineAndAppName(username, password, Username, Password, ToAddress, strMsg, MachineName, AppName);
                    };
                }
                catch (Exception)
                {
                    throw;
                }

            }

        }

    }
}
