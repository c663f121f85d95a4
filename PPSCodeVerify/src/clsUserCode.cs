/*
 * Groups a public key, a clsCodes header, entry rows and function-use records. The lists are not
 * initialized, so they stay null until assigned.
 */
using System.Collections.Generic;

namespace PPSCodeVerify
{
    public class clsUsercode
    {
        public string PublicKey { get; set; }
        public clsCodes Header { get; set; }
        public List<clsEntry> Data { get; set; }
        public List<clsFuncUse> FuncUse { get; set; }
    }
}
