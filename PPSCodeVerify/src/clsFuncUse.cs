/*
 * Records one function use: the PPSNAME, the program, function and method names, and a timestamp.
 * All of them start unset.
 */
using System;

namespace PPSCodeVerify
{
    public class clsFuncUse
    {
        public  string PPSNAME { get; set; }
        public string ProgramName { get; set; }
        public string FunctionName { get; set; }
        public string MethodName { get; set; }
        public DateTime CreatedDate { get; set; }
        public clsFuncUse()
        {
            
        }
    }
}
