/*
 * Wraps errors from this library in the shared foundation exception, defaulting severity to Error
 * and recording the assembly that called the constructor.
 */
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.Reflection;

namespace SelnoTix.LegacyFoundation.LanvaDex.Exceptions
{
    public class LanvaDexException : ASFoundationException
    {
        internal LanvaDexException(string Message, Exception InnerException = null, SeverityLevel SeverityLevel = SeverityLevel.Error) : 
            base(SeverityLevel, Message, InnerException, Assembly.GetCallingAssembly())
        {
        }
    }
}
