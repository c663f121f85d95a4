namespace SelnoTix.Domain.Aircraft.Entity.Profiles
{
	public enum FuelFlowProfile
	{
		Normal,
		TheoreticProfile
	}

	/// <summary>
	/// Holding fuel-flow profile; the FLT field HOLDINGTYPE and the PPS.EXE input carry the profile's name.
	/// </summary>
	public class EAircraftHoldingProfileV2
	{
		public FuelFlowProfile FuelFlowProfile { get; set; }

		public string TranslatetoPPSEXE()
		{
			return FuelFlowProfile.ToString();
		}

		/// <summary>An unknown name gives the theoretic profile.</summary>
		public static FuelFlowProfile TranslateFromFLT(string holdingType)
		{
			return System.Enum.TryParse((holdingType ?? "").Trim(), true, out FuelFlowProfile profile) ? profile : FuelFlowProfile.TheoreticProfile;
		}
	}
}
