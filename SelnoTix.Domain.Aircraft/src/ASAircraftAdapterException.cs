/*
 * Adapter-level aircraft exception between ASAircraftException and ASAircraftAC6AdapterException.
 * Its two constructors forward their arguments unchanged to the base.
 */
using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Aircraft
{
	public class ASAircraftAdapterException : ASAircraftException
	{
		public ASAircraftAdapterException() : base()
		{
		}

		public ASAircraftAdapterException(SeverityLevel severity, string message, System.Exception innerException, object sender) : base(severity, message, innerException, sender)
		{
		}
	}

}
