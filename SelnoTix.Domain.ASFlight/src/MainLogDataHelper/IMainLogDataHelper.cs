using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    public interface IMainLogDataHelper
    {

        /// <summary>
        /// Inserts or replaces value of StarCode content given starcode and content.
        /// </summary>       
        string ReplaceStarCodeWithValue(string text, string starCode, string value, int valueLength, bool alignRight, out MainLogDataHelperWorkLog workLog);

        /// <summary>
        /// Inserts or replaces star code or if value is empty removes it.
        /// </summary>       
        string AddOrReplaceStarCodeWithValue(bool add, string text, string starCode, string value, int valueLength, bool alignRight, out MainLogDataHelperWorkLog workLog);


        /// <summary>
        /// Adds a new or replaces existing atat codes..
        /// </summary>       
        string AddOrReplaceSingleAtAtCodeValue(string text, string atAtCode, string value, out MainLogDataHelperWorkLog workLog);

        /// <summary>
        /// Adds a new or replaces existing atat code section..
        /// </summary>     
        string AddOrReplaceAtAtCodeSection(string text, string[] content, out List<MainLogDataHelperWorkLog> workLogs);

        /// <summary>
        /// Joins section lines into one text block; pairs with the AtAt section methods that take
        /// or return a string array.
        /// </summary>
        string SectionArrayToString(string[] content);

        /// <summary>
        /// Returns the position in the log text at which new codes go, found from the given match
        /// value.
        /// </summary>
        int GetIndexForInsertingCodes(string text, string valueToMatch);

        /// <summary>
        /// Pads or trims a value to a fixed width; alignRight decides which side takes the padding,
        /// as star code fields do.
        /// </summary>
        string SetFixedLengthOfString(string value, int fixedLength, bool alignRight);

        /// <summary>
        /// Expected length of star code value or -1 if not applicable
        /// </summary>       
        int GetExpectedFixedLengthOfStarCodeValueString(string starCode, string rawValue);

        /// <summary>
        /// Takes the text by ref so the section between the begin and end codes can be cut out of
        /// the caller's log text.
        /// </summary>
        string[] ExtractAtAtCodeSectionContent(ref string text, string beginCode, string endCode, out List<MainLogDataHelperWorkLog> workLogs);
        /// <summary>
        /// Also takes the text by ref; compare with Extract before assuming the log text is left
        /// unchanged.
        /// </summary>
        string[] GetAtAtCodeSectionContent(ref string text, string beginCode, string endCode, out List<MainLogDataHelperWorkLog> workLogs);


        /// <summary>
        /// Writes the work logs of earlier edits into the log text itself and reports the edits
        /// made to that section.
        /// </summary>
        string AddOrAppendWorkLogSection(string text, List<MainLogDataHelperWorkLog> inputWorkLogs, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs);
      
        

        /// <summary>
        /// Stores a copy of the given flight log and returns a string describing the saved copy.
        /// </summary>
        string SaveCopyOfMainLog(IFlightLog logToSave);

        /// <summary>
        /// Each AddOrReplace section method returns the new log text and leaves the input string
        /// untouched, since strings are immutable.
        /// </summary>
        string AddOrReplaceSignatureSection(string logText, string text, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs);
        string AddOrReplaceAdequateLimitsSection(string logText, string distance, string time, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs);
        /// <summary>
        /// The airport list is written as a section of the log; an empty list still passes through
        /// the add-or-replace path.
        /// </summary>
        string AddOrReplaceAdequateMapSection(string logText, IEnumerable<IAirport> adequateAirportList, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs);
    }
}
