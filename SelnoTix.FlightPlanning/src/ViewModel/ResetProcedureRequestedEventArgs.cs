namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Tells the view (and anybody listening) which procedure reset is requested
    /// </summary>
    public enum ResetProcedureRequestedEventArgs
    {

        /// <summary>
        /// The request is to reset SID
        /// </summary>
        ResetSID,

        /// <summary>
        /// The request is to reset STAR
        /// </summary>
        ResetSTAR,

        /// <summary>
        /// The request is to reset SID and STAR from GUI
        /// </summary>
        ResetAll,


    }
}
