/*
 * Carries an error code and its descriptive text as two plain strings.
 */
namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class ASError
    {
        public string ErrorCode { get; set; }
        public string ErrorText { get; set; }
    }
}
