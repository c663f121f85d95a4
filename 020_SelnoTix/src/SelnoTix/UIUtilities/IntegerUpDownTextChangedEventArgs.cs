namespace SelnoTix.UIUtilities
{
	/// <summary>
	/// Handlers take the raising object and the IntegerUpDownTextChangedEventArgs for the change.
	/// </summary>
	public delegate void IntegerUpDownTextChangedEventHandler(object sender, IntegerUpDownTextChangedEventArgs e);
}
