/*
 * Reads a text response, labels it as an acknowledgement or a rejection from its title marker, and
 * splits out each "-ERROR" segment as an error object. TestResult keeps the text, and both its
 * public error methods go through one private parser: one returns the list and the other joins the
 * descriptions. CFMUTestError derives from IFPSError and adds a Type string. It is built either
 * from raw text or by copying Code and Description from an IFPSError or InputValidationError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace RouteTester
{
    public class CFMUTestShared
    {
        public class TestResult
        {
            public string Text { get; set; }
            public string Type { get; set; }
            public TestResult()
            {
                
            }
            public TestResult(string ResultString)
                : this()
            {
                Text = ResultString;
                // ACK is tested first, so text holding both markers counts as ACK. This match is
                // case-sensitive, unlike the error search below.
                if (Text.IndexOf("-TITLE ACK") >= 0) Type = "ACK";
                else if (Text.IndexOf("-TITLE REJ") >= 0) Type = "REJ";
                else Type = "UNKNOWN";

            }
            public List<CFMUTestError> GetErrorsFromResponse()
            {
                try
                {
                    return GetErrorsFromResponse(this.Text);
                }
                catch (System.Exception exc)
                {
                    throw new Exception(exc.ToString());
                }
              
            }

            public string GetErrorStringFromResponse()
            {
                StringBuilder strErrors = new StringBuilder();

                try
                {
                    foreach (CFMUTestError err in GetErrorsFromResponse(this.Text))
                    {
                        // Each description ends with a line break, and a response with no errors
                        // yields an empty string.
                        strErrors.AppendLine(err.Description);
                    }

                    return strErrors.ToString();
                }
                catch (System.Exception exc)
                {
                    throw new Exception(exc.ToString());
                }
             }
            private List<CFMUTestError> GetErrorsFromResponse(string Response)
            {
                CFMUTestError iError;
                try
                {
                    List<CFMUTestError> returnValue = new List<CFMUTestError>();

                    // Searching an uppercased copy lets "-error" in any case match. A null
                    // Response throws here, and the catch rethrows it.
                    int nStart = Response.ToUpper().IndexOf("-ERROR");

                    while (nStart >= 0)
                    {

                        // Each error runs from its "-ERROR" marker up to the next hyphen. If no
                        // hyphen follows, that last error runs to the end of the text.
                        int nEnd = Response.ToUpper().IndexOf("-", nStart + 1);
                        // For "-ERROR X -ERROR Y", the first pass ends at the hyphen at index 9,
                        // giving "-ERROR X ". The second finds no hyphen and runs to length 17,
                        // giving "-ERROR Y". Any hyphen, even inside an error's own text, ends
                        // that error.
                        if (nEnd < 0) nEnd = Response.Length;
                        if (nEnd > nStart)
                        {
                            // Only CRLF pairs are removed, so a description split across lines
                            // becomes one line, but a lone newline stays.
                            iError = new CFMUTestError(Response.Substring(nStart, nEnd - nStart).Replace("\r\n", ""));
                            returnValue.Add(iError);


                            nStart = Response.ToUpper().IndexOf("-ERROR", nStart + 1);

                        }
                        else nStart = -1;

                    }
                    return returnValue;
                }

                catch (System.Exception exc)
                {
                    throw new Exception(exc.ToString());
                }
            }
            
        }
        public class CFMUTestError : IFPSError
        {
            public CFMUTestError()
            {
            }
            public CFMUTestError(string Text) : this()
            {
                this.Description = Text;
            }
            public CFMUTestError(IFPSError IFPSError): this()
            {
                this.Code = IFPSError.Code;
                this.Description = IFPSError.Description;
                this.Type = "IFPSError";
            }
            public CFMUTestError(InputValidationError InputError) : this()
            {
                this.Code = InputError.Code;
                this.Description = InputError.Description;
                this.Type = "InputValidationError";
            }

            /// <summary>
            /// Defaults to empty for errors built from text. The copy constructors set it to the
            /// name of the source type.
            /// </summary>
            public string Type { get; set; } = "";
        }
       
    }
}
