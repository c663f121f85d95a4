/*
 * Fuel tank compartment specification holding a maximum capacity, a burn priority and a ballast
 * flag. Each setter begins an ASPropertyAutoTransaction on this object under the property's name,
 * assigns the value and commits before the using block disposes the transaction. GetSetupObject
 * builds an EFuelTank from this specification, and IsAllowedAmmount checks a requested mass
 * against the capacity.
 */
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.Aircraft
{
	public class EFuelTankSpecification : ECompartmentSpecification
	{
		private int burnPriority;

		private ASMass maxCapacity;

		private bool ballastTank = false;
		
		public EFuelTankSpecification(Measurement<IUnit> station) : base(station)
		{

		}

		/// <summary>
		/// The parameterless form places the compartment station at a unitless zero measurement.
		/// </summary>
		public EFuelTankSpecification() : base(ASGenericMeasurement.CreateWithNoUnit(0))
		{

		}

		public ASMass MaxCapacity
		{
			get { return maxCapacity;  }
			set
			{
				using (ASPropertyAutoTransaction trans = ASPropertyAutoTransaction.BeginTransaction(this, "MaxCapacity"))
				{
					maxCapacity = value;

					trans.Commit();
				}
			}
		}

		/// <summary>
		/// Only a strictly larger mass returns false, so values equal to MaxCapacity are accepted.
		/// For example, a capacity of 500 accepts 500 but rejects 501.
		/// </summary>
		public bool IsAllowedAmmount(ASMass value)
		{
			if(value > maxCapacity)
			{
				return false;
			}

			return true;
		}

		public override EStructuralItem GetSetupObject()
		{
			return new EFuelTank(this);
		}

		/// <summary>
		/// BurnPriority and BallastTank run their change inside a transaction and commit it, like
		/// MaxCapacity.
		/// </summary>
		public int BurnPriority
		{
			get { return burnPriority; }
			set
			{
				using (ASPropertyAutoTransaction trans = ASPropertyAutoTransaction.BeginTransaction(this, "BurnPriority"))
				{
					burnPriority = value;

					trans.Commit();
				}
			}

			

		}

		public bool BallastTank
		{
			get { return ballastTank; }
			set
			{
				using (ASPropertyAutoTransaction trans = ASPropertyAutoTransaction.BeginTransaction(this, "BallastTank"))
				{
					ballastTank = value;

					trans.Commit();
				}
			}
		}
	}
}
