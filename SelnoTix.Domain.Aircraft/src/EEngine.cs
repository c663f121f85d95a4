/*
 * Abstract engine base that holds only a manufacturer string, set by the constructor and writable
 * later. ToString puts a fixed prefix before that string.
 */
namespace SelnoTix.Domain.Aircraft
{
	public abstract class EEngine
	{
		private string engingeManufactor;

		public string EngningeManufactor
		{
			get
			{
				return engingeManufactor;
			}
			set
			{
				engingeManufactor = value;
			}
		}

		public override string ToString()
		{
			return "Engninge produced by: " + EngningeManufactor;
		}

		public EEngine(string manufactor)
		{
			EngningeManufactor = manufactor;
		}



	}
}
