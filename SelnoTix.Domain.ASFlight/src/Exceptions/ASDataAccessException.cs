using System;

namespace SelnoTix.Domain.ASMediator.Exceptions
{
    /// <summary>The user's data could not be read from its data paths.</summary>
    public class ASDataAccessException : Exception
    {
    }
}
