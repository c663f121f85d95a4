namespace AircraftFoundation
{
    /// <summary>
    /// The AndWaitForAcknowledge variant differs from SendToTELREREX only in waiting for a reply.
    /// </summary>
    public enum DispatchActions
    {
        PrintFlightLog,
        SendToTELREREX,
        SendToTELREREXAndWaitForAcknowledge,
        UploadToBraraFen
    }    
}
