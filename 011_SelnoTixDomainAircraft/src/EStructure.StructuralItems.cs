using System.Collections.Generic;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>The compartments of a list, read as its structural items (by index).</summary>
	public partial class ECargoCompartmentList
	{
		public List<ECargoCompartment> StructuralItems => this;
	}

	public partial class EPaxCompartmentList
	{
		public List<EPaxCompartment> StructuralItems => this;
	}

	public partial class ECrewCompartmentList
	{
		public List<ECrewCompartment> StructuralItems => this;
	}
}
