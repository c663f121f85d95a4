/*
 * Foundation exception for document uploads that defaults its severity to Error; only the last
 * constructor lets the caller choose severity.
 */
using SelnoTix.Utility.ASErrorHandling;
using System;

namespace TELSANIA.SelnoTix.Foundation.ASCBDocumentUploader
{
    class ASCBDocumentUploaderException : ASFoundationException
    {
        /// <summary>
        /// Leaves severity and message to the base class's parameterless constructor.
        /// </summary>
        public ASCBDocumentUploaderException() { }

        public ASCBDocumentUploaderException(string str)
            : base(SeverityLevel.Error, str) { }

        public ASCBDocumentUploaderException(string str, Exception ex)
            : base(SeverityLevel.Error, str, ex) { }

        public ASCBDocumentUploaderException(Exception ex)
            : base(SeverityLevel.Error, null, ex) { }

        public ASCBDocumentUploaderException(string str, Exception ex, SeverityLevel severity)
            : base(severity, str, ex) { }
    }
}
