/*
 * Pairs an ATC route token with an error message about it; the internal constructor lets only this
 * assembly create one.
 */
namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    /// <summary>
    /// (A)TC (tok)en error
    /// </summary>
    public class AtcTokenError
    {
        internal AtcTokenError(string token, string message)
        {
            Token = token;
            Message = message;
        }

        public string Token { get; }
        public string Message { get; }
    }
}
