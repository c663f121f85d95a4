/*
 * Aircraft exception for data loading. Besides the pass-through constructors, it offers a short
 * form for reporting load failures.
 */
using System;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits;

namespace SelnoTix.Domain.Aircraft
{
	public class ASAircraftDataLoadException : ASAircraftException
	{
		public ASAircraftDataLoadException() : base()
		{
		}

		/// <summary>
		/// Fixes severity to FatalError and sender to null. Because the inner exception is
		/// optional, a message alone gives a fatal error with no cause attached.
		/// </summary>
		public ASAircraftDataLoadException(string str, Exception ex = null) : base(SeverityLevel.FatalError, str, ex, null)
		{
		}

		public ASAircraftDataLoadException(SeverityLevel severity, string message, System.Exception innerException, object sender) : base(severity, message, innerException, sender)
		{

		}
	}

}
