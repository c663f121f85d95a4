/*
 * EEngine subtype whose constructor only passes its manufacturer argument to the base.
 */
namespace SelnoTix.Domain.Aircraft
{
	public class EPropEnginge : EEngine
	{
		public EPropEnginge(string p) : base(p) { }
	}
}
