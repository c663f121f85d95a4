using System;

namespace ASErrorHandling
{
    /// <summary>A remote service answered with a fault; the message holds its answer.</summary>
    public class ASFault : Exception
    {
        public ASFault(string message) : base(message)
        {
        }
    }
}
