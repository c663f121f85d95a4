/*
 * Builds an error record and posts it to a local private message queue. The media overload turns
 * an ErrorMediaType into delivery flags and stamps the text and time. It then hands the record to
 * the structure overload, which gets or creates the queue through GetQ. The record is sent
 * XML-serialized.
 */
using System;
using System.Messaging;
using CALVELIA.SELNOTIX;

namespace SelnoTix.Legacy
{
	public class ErrorClient
	{
		string CSourceName;
		string CProject;

		public ErrorClient(string SourceName = "N/A", string Project = "N/A")
		{
			CSourceName = SourceName;
			CProject = Project;
		}

		public static bool SendError(ErrorMediaType Media, string Subject, string Body, string ErrDescription = "N/A")
		{
			var toErr = default(TSErrorStructure);
			// Every listed media shows the error in the taskbar, while a value not listed leaves
			// all four flags false. For example, LogAndSMS sets DisplayInTaskbar, LogOnDisk and
			// SendAsSMS but leaves SendAsMail false.
			switch (Media)
			{
				case ErrorMediaType.Log:
					toErr.LogOnDisk = true;
					toErr.DisplayInTaskbar = true;
					break;
				case ErrorMediaType.Mail:
					toErr.SendAsMail = true;
					toErr.DisplayInTaskbar = true;
					break;
				case ErrorMediaType.ScreenOnly:
					toErr.DisplayInTaskbar = true;
					break;
				case ErrorMediaType.SMS:
					toErr.SendAsSMS = true;
					toErr.DisplayInTaskbar = true;
					break;
				case ErrorMediaType.LogAndMail:
					toErr.DisplayInTaskbar = true;
					toErr.LogOnDisk = true;
					toErr.SendAsMail = true;
					break;
				case ErrorMediaType.LogAndSMS:
					toErr.DisplayInTaskbar = true;
					toErr.LogOnDisk = true;
					toErr.SendAsSMS = true;
					break;
				case ErrorMediaType.LogMailSMS:
					toErr.DisplayInTaskbar = true;
					toErr.LogOnDisk = true;
					toErr.SendAsSMS = true;
					toErr.SendAsMail = true;
					break;
			}

			toErr.Subject = Subject;
			toErr.Body = Body;
			toErr.ErrorDescription = ErrDescription;
			// The stamp is local time, not UTC.
			toErr.Time = DateTime.Now;
			SendError(toErr);
			return false;
		}

		public static bool SendError(TSErrorStructure NewError)
		{
			const string TSErrorqueName = ".\\private$\\TSERRORQUE";
			MessageQueue mq = null;
			mq = GetQ(TSErrorqueName);

			// The formatter is given the TSErrorStructure type, so the record is written as XML of
			// that struct.
			mq.Formatter = new XmlMessageFormatter(new Type[] { typeof(TSErrorStructure) });
			mq.Send(NewError);
			return false;
		}

		public static MessageQueue GetQ(string queueName)
		{
			MessageQueue mq;
			// Creates the queue when it is absent and otherwise opens it. Either failure is
			// rethrown as a plain Exception, with the original as InnerException.
			if (!MessageQueue.Exists(queueName))
			{
				try
				{
					mq = MessageQueue.Create(queueName);
				}
				catch (Exception ex)
				{
					throw new Exception("Error Creating Queue", ex);
				}
			}
			else
			{
				try
				{
					mq = new MessageQueue(queueName);
				}
				catch (Exception ex)
				{
					throw new Exception("Error Getting Queue", ex);
				}
			}
			return mq;
		}

		public struct TSErrorStructure
		{
			public string SourceName;
			public DateTime Time;
			public string Subject;
			public string Body;
			public string ErrorDescription;
			public bool SendAsSMS;
			public bool SendAsMail;
			public bool LogOnDisk;
			public bool DisplayInTaskbar;
		}
	}
}
