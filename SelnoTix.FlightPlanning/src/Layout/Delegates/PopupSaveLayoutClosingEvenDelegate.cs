using SelnoTix.FlightPlanning.Layout.DataModel;

namespace SelnoTix.FlightPlanning.Layout.Delegates
{
	/// <summary>
	/// Provides a delegate to support the <c>Closing</c> event for a <c>PopupSaveLayout</c>
	/// </summary>
	/// <param name="result">Result structure from the PopupSaveLayout</param>
	/// <param name="name">Name of the layout, if result is confirmed, null otherwise</param>
	public delegate void PopupSaveLayoutClosingEventDelegate(EPopupResult result, string name);
}
