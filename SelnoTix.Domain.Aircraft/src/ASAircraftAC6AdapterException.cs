/*
 * Exception type for the AC6 adapter branch of the aircraft hierarchy. It adds no state, and both
 * constructors pass their arguments unchanged to ASAircraftAdapterException.
 */
using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Aircraft
{
	public class ASAircraftAC6AdapterException : ASAircraftAdapterException
	{
		public ASAircraftAC6AdapterException() : base()
		{
		}

		public ASAircraftAC6AdapterException(SeverityLevel severity, string message, System.Exception innerException, object sender) : base(severity, message, innerException, sender)
		{
		}
	}

}
