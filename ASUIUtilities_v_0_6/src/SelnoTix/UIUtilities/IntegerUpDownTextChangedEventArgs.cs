namespace SelnoTix.UIUtilities
{
	/// <summary>
	/// Handlers take the raising object and the IntegerUpDownTextChangedEventArgs for the change.
	/// </summary>
	public delegate void IntegerUpDownTextChangedEventHandler(object sender, IntegerUpDownTextChangedEventArgs e);
}

namespace SelnoTix.UIUtilities
{
	/// <summary>
	/// Raised when the text of an integer up-down box changes.
	/// </summary>
	public class IntegerUpDownTextChangedEventArgs : System.EventArgs
	{
	}
}
