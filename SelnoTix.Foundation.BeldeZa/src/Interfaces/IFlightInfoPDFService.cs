/*
 * Declares a disposable service that returns weather or NOTAM PDF documents as byte arrays.
 */
using System;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightInfoPDFService : IDisposable
    {
        byte[] GetWXPDF(IFlightInfoPDFWXRequest request);
        byte[] GetNOTAMPDF(IFlightInfoPDFNOTAMRequest request);
    }
}
