using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.Aircraft
{
	public partial class EAircraftState
	{
		/// <summary>
		/// The same aircraft, profiles and load with the given fuel on board, spread over the tanks in
		/// the proportion they hold now (evenly when they hold none); the ballast stays.
		/// </summary>
		public EAircraftState CreateSpecificFuelState(ASMass fuel)
		{
			var structure = new EStructure();
			structure.CargoCompartmentList.AddRange(Structure.CargoCompartmentList);
			structure.CrewCompartmentList.AddRange(Structure.CrewCompartmentList);
			structure.PaxCompartmentList.AddRange(Structure.PaxCompartmentList);
			structure.PaxCompartmentList.WeightParameters = Structure.PaxCompartmentList.WeightParameters;
			ASMass total = Structure.FuelTankList.TotalFuelWeight();
			foreach (EFuelTank tank in Structure.FuelTankList)
			{
				double share = total.IsZero() ? 1.0 / Structure.FuelTankList.Count : tank.CurrentFuelAmount / total;
				structure.FuelTankList.Add(new EFuelTank(tank.FuelTankSpecification) { CurrentFuelAmount = fuel * share, CurrentBallastAmount = tank.CurrentBallastAmount });
			}
			return new EAircraftState(Aircraft, structure)
			{
				CurrentConfiguration = CurrentConfiguration,
				CurrentCruiseProfile = CurrentCruiseProfile,
				CurrentAlternateCruiseProfile = CurrentAlternateCruiseProfile,
				CurrentClimbProfile = CurrentClimbProfile,
				CurrentDescendProfile = CurrentDescendProfile
			};
		}
	}
}
