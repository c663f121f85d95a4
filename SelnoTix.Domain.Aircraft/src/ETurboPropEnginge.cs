namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// Turboprop engine kind; adds nothing beyond the manufacturer.
	/// </summary>
	public class ETurboPropEnginge : EEngine
	{
		public ETurboPropEnginge(string manufactor) : base(manufactor)	{}
	}
}
