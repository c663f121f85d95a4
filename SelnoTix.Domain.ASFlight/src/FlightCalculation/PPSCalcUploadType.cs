namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    /// <summary>
    /// This indicates, how an uploaded fltlog should be handled
    /// by the calculator.
    /// </summary>
    public enum PPSCalcUploadType
    {
        /// <summary>
        /// Value 0 is None, the default for a log that was not uploaded.
        /// </summary>
        None = 0,

        /// <summary>
        /// fltlog created by IAS automatically. Flight wants
        /// to be dispatched, but is not already.
        /// </summary>
        AutoDispatch,

        /// <summary>
        /// fltlog uploaded by user and created in RecalcPPS7
        /// </summary>
        RecalcPPS7,

        /// <summary>
        /// fltlog created by IAS latest PPS version.
        /// PPS8 calculates into FltLogBag.ExpansionCopy
        /// and adds the new fltlog generation-wise
        /// to FltLog.ExpansionCopy.
        /// The GenId in ExpansionCopy is always equal to
        /// the most recent detected version.
        /// </summary>
        PPS8,

        /// <summary>
        /// fltlog is a custom made from PPS7 without generations.
        /// </summary>
        RecalcPPS8,

        /// <summary>
        /// fltlog calculated for a promotion (the shell's default aircraft configurations).
        /// </summary>
        PromotionCalcUpload,

        /// <summary>
        /// fltlog recalculated by the recalc service for a flight in crew briefing (BraraFen).
        /// </summary>
        BraraFen
    }
}
