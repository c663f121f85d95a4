/*
 * Declares a disposable document service with three upload calls, each taking an IUser and a
 * SingleFlightDocumentRequest and returning a bool. The three calls differ by document kind: a
 * general flight document, a load sheet, or a single-engine operations document.
 * GetUploadedDocuments takes a user name and password instead.
 */
using SelnoTix.Foundation.BeldeZa.PPSDocumentUploadServiceReference;
using System;
using System.Collections.Generic;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IPPSDocumentUploadService : IDisposable
    {
        bool UploadDocumentToFlight(
            ASInterfaces.UserInterfaces.IUser user,
            SingleFlightDocumentRequest request);

        bool UploadLoadSheetDocument(
            ASInterfaces.UserInterfaces.IUser user,
            SingleFlightDocumentRequest request);

        bool UploadSingleEngineOpsDocument(
            ASInterfaces.UserInterfaces.IUser user,
            SingleFlightDocumentRequest request);

        IEnumerable<Document> GetUploadedDocuments(
            string mUsername,
            string mPassword);
    }
}
