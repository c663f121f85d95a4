/*
 * Uploads one file to the document portal service in three steps. It picks a new Guid, sends the
 * file's bytes in base64 parts under that Guid, then asks the service to assemble them with the
 * flight's details. The service client is created for each upload and disposed afterwards. Any
 * exception, whether from reading the file or from the service, is logged and reported as false.
 */
using System;
using System.IO;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services.BraraFenUploadedDocumentsService;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.ASDocumentUpload.Mediator
{
    /// <summary>
    /// Uploads documents of a flight (single engine operations report, load sheet, RAIM
    /// prediction) to the crew briefing documents portal: the file goes up in base64 parts and is
    /// then assembled there under a new Guid, linked to the flight's crew briefing flight log.
    /// </summary>
    public static class MPPSDocumentUploadManager
    {
        /// <summary>
        /// Service path that WebServiceFactoryFacade turns into the portal's URL.
        /// </summary>
        public const string DocumentsPath = "Doc2CB.asmx";
        /// <summary>
        /// Raw bytes per part; each full part becomes 87,384 base64 characters.
        /// </summary>
        private const int ChunkSize = 64 * 1024;
        private static readonly ASLog s_log = ASLogManager.Instance.GetLogger(typeof(MPPSDocumentUploadManager));

        /// <summary>
        /// The same upload with a fixed description.
        /// </summary>
        public static bool UploadSingleEngineOpsDocument(EFlightSpecification flightSpec, string path) => UploadDocument(flightSpec, path, "Single engine operations");

        /// <summary>False when the portal refused the document or could not be reached (logged).</summary>
        public static bool UploadDocument(EFlightSpecification flightSpec, string path, string description)
        {
            try
            {
                var spec = WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(DocumentsPath));
                using (IBraraFenUploadedDocumentsService service = new BraraFenUploadedDocumentsServiceFactory(spec).GetBraraFenUploadedDocumentsService())
                {
                    // The Guid ties the parts to the later assemble call, so both must use the
                    // same value.
                    string guid = Guid.NewGuid().ToString();
                    byte[] content = File.ReadAllBytes(path);
                    // A 150,000-byte file goes up as parts at offsets 0, 65,536 and 131,072, the
                    // last holding 18,928 bytes. The offset == 0 test makes an empty file still
                    // send one empty part.
                    for (int offset = 0; offset < content.Length || offset == 0; offset += ChunkSize)
                    {
                        service.UploadDocumentPart(guid, Convert.ToBase64String(content, offset, Math.Min(ChunkSize, content.Length - offset)));
                        if (content.Length == 0) break;
                    }
                    // The caller gets the assemble result. The document is linked to the flight
                    // log by BraraFenId, its departure time is sent as text without a time zone,
                    // and it expires a day after the scheduled departure.
                    return service.AssembleUploadedDocument(new DocumentUploadInfo
                    {
                        UserName = flightSpec.User.UserNameString,
                        Password = flightSpec.User.Password,
                        PPSName = flightSpec.User.UserNameString,
                        Guid = guid,
                        Description = description,
                        FileName = Path.GetFileName(path),
                        FlightLogId = flightSpec.BraraFenId.ToString(),
                        ScheduledDepartureTime = flightSpec.DepartureTime.ToString("yyyy-MM-ddTHH:mm:ss"),
                        TailNumber = flightSpec.Aircraft?.ToString(),
                        AircraftType = flightSpec.AircraftType?.ICAOId,
                        AirportIcaoIdentifier = flightSpec.DepartureAirport?.ICAO,
                        ExpiresAt = flightSpec.DepartureTime.AddDays(1)
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged as warnings; callers learn of them through the false
                // result.
                s_log.Warning("Upload of " + description + " document " + path + " failed", ex);
                return false;
            }
        }

        /// <summary>
        /// Carries the upload details to the service's assemble call.
        /// </summary>
        private class DocumentUploadInfo : IDocumentUploadInfo
        {
            public string AircraftType { get; set; }
            public string AirportIcaoIdentifier { get; set; }
            public string Description { get; set; }
            public DateTime ExpiresAt { get; set; }
            public string FileName { get; set; }
            public string FlightLogId { get; set; }
            public string Guid { get; set; }
            public int MissionId { get; set; }
            public string Password { get; set; }
            public string PPSName { get; set; }
            public string ScheduledDepartureTime { get; set; }
            public string TailNumber { get; set; }
            public string UserName { get; set; }
        }
    }
}
