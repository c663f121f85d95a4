namespace SelnoTix.FlightPlanning.Layout.Delegates
{
    using Layout.DataModel;

    /// <summary>
    /// Provides a delegate to support the <c>Closing</c> event for a <c>PopupLoadLayout</c>
    /// </summary>
    /// <param name="result">Result structure from the PopupSaveLayout</param>
    /// <param name="layout">Layout model if the result is confirmed, null otherwise</param>
    public delegate void PopupLoadLayoutClosingEventDelegate(EPopupResult result, Layout layout);
}
