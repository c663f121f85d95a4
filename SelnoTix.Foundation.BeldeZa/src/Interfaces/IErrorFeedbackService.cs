/*
 * Declares a disposable error reporting service with two overloads for sending an error report.
 * File attachments are keyed by the Int64 that GetErrorId returns. SendErrorFile takes that id
 * with each string chunk, and SaveErrorFileToDatabase takes it with a file name.
 */
using System;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IErrorFeedbackService : IDisposable
    {
        void SendErrorDBWithApplicationName(string userName, string ppsName, string machineName, string errorSubject, string errorText, string applicationName);
        void SendErrorDBWithApplicationName(string errorSubject, string errorText, string productName, string productVersion);
        Int64 GetErrorId(string userName, string ppsName, string machineName, string errorSubject, string errorText, string applicationName);
        bool SendErrorFile(Int64 errorId, string chunk);
        bool SaveErrorFileToDatabase(Int64 errorId, string fileName);
    }
}
