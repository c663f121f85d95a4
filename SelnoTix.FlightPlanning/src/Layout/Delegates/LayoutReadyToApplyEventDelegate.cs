namespace SelnoTix.FlightPlanning.Layout.Delegates
{
    /// <summary>
    /// Provides a delegate to support the <c>LayoutReadyToApply</c> event
    /// </summary>
    /// <param name="data">Layout contents to apply to the <c>FlightPlanningView</c></param>
    public delegate void LayoutReadyToApplyEventDelegate(string data);
}
