/*
 * Jet engine subtype of EEngine that only forwards the manufacturer to the base.
 */
namespace SelnoTix.Domain.Aircraft
{
	public class EJetEnginge : EEngine
	{

		public EJetEnginge(string manufactor) : base(manufactor) { }
	}
}
