namespace SelnoTix.FlightPlanning.Layout.Delegates
{
    /// <summary>
    /// Provides a delegate to support the <c>LayoutReadyToCapture</c> event
    /// </summary>
    /// <param name="name">Name to be saved with the <c>Layout</c> channel data</param>
    public delegate void LayoutReadyToCaptureEventDelegate(string name);
}
