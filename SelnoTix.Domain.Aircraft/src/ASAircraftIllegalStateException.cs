/*
 * Internal aircraft exception for illegal states, since it has no access modifier. Its two
 * constructors forward their arguments unchanged to ASAircraftException.
 */
using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Aircraft
{
	class ASAircraftIllegalStateException : ASAircraftException
	{
		public ASAircraftIllegalStateException() : base()
		{
		}

		public ASAircraftIllegalStateException(SeverityLevel severity, string message, System.Exception innerException, object sender) : base(severity, message, innerException, sender)
		{
		}
	}

}
