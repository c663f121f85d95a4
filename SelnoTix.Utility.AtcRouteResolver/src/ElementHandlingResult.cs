/*
 * Result of one handler call: its status, which defaults to Skipped, any non-fatal errors, and how
 * many route elements it consumed.
 */
using System.Collections.Generic;
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Utility.AtcRouteResolver
{
    class ElementHandlingResult
    {
        public HandlingStatus Status { get; set; } = HandlingStatus.Skipped;
        public List<AtcTokenError> Errors { get; } = new List<AtcTokenError>();
        public int OffsetToNextElement { get; set; } = 0;
    }
}
