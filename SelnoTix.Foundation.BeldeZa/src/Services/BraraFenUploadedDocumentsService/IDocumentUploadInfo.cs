/*
 * Read-write fields describing one uploaded document: its file, description, expiry, linked
 * flight, mission, aircraft, airport, and the user name and password sent with it.
 */
using System;

namespace SelnoTix.Foundation.BeldeZa.Services.BraraFenUploadedDocumentsService{
    public interface IDocumentUploadInfo
    {
        string AircraftType { get; set; }
        string AirportIcaoIdentifier { get; set; }
        string Description { get; set; }
        DateTime ExpiresAt { get; set; }
        string FileName { get; set; }
        string FlightLogId { get; set; }
        string Guid { get; set; }
        int MissionId { get; set; }
        string Password { get; set; }
        string PPSName { get; set; }
        /// <summary>
        /// Held as text, unlike the DateTime ExpiresAt.
        /// </summary>
        string ScheduledDepartureTime { get; set; }
        string TailNumber { get; set; }
        string UserName { get; set; }
    }
}
