namespace SelnoTix.Domain.Aircraft
{
	public partial class EAircraftType
	{
		/// <summary>True when the type's file gave centre-of-gravity limits.</summary>
		public bool HasEnvelope => Envelope != null && Envelope.GetMinArmList.Count > 0 && Envelope.GetMaxArmList.Count > 0;
	}
}
