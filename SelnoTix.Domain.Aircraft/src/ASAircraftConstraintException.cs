/*
 * Aircraft exception subtype for constraint cases. It adds no fields, and both constructors
 * forward their arguments unchanged to ASAircraftException.
 */
using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Aircraft
{
	public class ASAircraftConstraintException : ASAircraftException
	{

		public ASAircraftConstraintException() : base()
		{
		}

		public ASAircraftConstraintException(SeverityLevel severity, string message, Exception innerException, object sender) : base(severity, message, innerException, sender)
		{
		}

	}
}
