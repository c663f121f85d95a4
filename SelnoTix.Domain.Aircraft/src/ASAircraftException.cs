/*
 * Root of the aircraft exception hierarchy, derived from ASDomainException. The other aircraft
 * exceptions in this namespace build on its severity, message, inner exception and sender
 * constructor.
 */
using SelnoTix.Utility.ASErrorHandling;
using System;

namespace SelnoTix.Domain.Aircraft
{
	public class ASAircraftException : ASDomainException
	{
		public ASAircraftException() : base()
		{
		}

		public ASAircraftException(SeverityLevel severity, string message, System.Exception innerException, object sender) : base(severity, message, innerException, sender)
		{
		}

		/// <summary>
		/// Copies its message from innerException.Message, so innerException must be non-null.
		/// Severity defaults to FatalError and sender to null.
		/// </summary>
		public ASAircraftException(Exception innerException, SeverityLevel severity = SeverityLevel.FatalError, object sender = null) : base(severity, innerException.Message, innerException, sender)
		{

		}
	}
}
