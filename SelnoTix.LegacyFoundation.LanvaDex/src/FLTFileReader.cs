/*
 * Turns flight plan text made of semicolon-keyed lines into an FLTFile record. LoadFLTFile checks
 * the path, reads the whole file into one string and hands it to GetFLTFileFromString, which
 * callers that already hold the text can also call directly. The parser walks the text one line at
 * a time and runs each line through four stages in a fixed order: end markers, the handler of any
 * open block, start markers, and then single-line settings. Open blocks are tracked with local
 * boolean flags, and the two private helpers strip a key from a line to get a text or boolean
 * value. No state survives between calls, because every flag and the record itself are local to
 * one parse.
 */
using SelnoTix.LegacyFoundation.LanvaDex.Exceptions;
using System;
using System.IO;
using SelnoTix.Utility.ASErrorHandling;
using static SelnoTix.LegacyFoundation.LanvaDex.FLTFile;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// Has no fields, so one instance can be reused for any number of loads, and each call builds
    /// and returns its own FLTFile.
    /// </summary>
    public class FLTFileReader
    {


        /// <summary>
        /// Loads the file at the path and parses it. A missing path or missing file throws
        /// LanvaDexException with critical severity.
        /// </summary>
        public FLTFile LoadFLTFile(string path)
        {
            // Stays empty unless ReadAllText succeeds, so every path other than a successful read
            // ends in an exception or in an empty string passed to the parser.
            string fltString = "";

            // Only null and "" are caught here. A path made only of spaces passes this check, then
            // fails File.Exists and ends in the not-found exception below.
            if (string.IsNullOrEmpty(path))
            {

                // The inner exception is an ArgumentNullException for both a null path and an
                // empty one, so a caller cannot tell the two cases apart from the exception alone.
                throw new LanvaDexException(Resources.LOADFLTFILE_PATH_MISSING, new ArgumentNullException("path"), SeverityLevel.ErrorLevelCrititcal);
            }

            // File.Exists returns false for a missing file, and also for a directory, a malformed
            // path or a location the process cannot check. All of these reach the not-found
            // branch, not the read.
            if (File.Exists(path))
            {

                // A read error is swallowed. The text then stays empty, and GetFLTFileFromString
                // returns null for it.
                try
                {
                    // ReadAllText reads the whole file at once and picks the encoding from a byte
                    // order mark, falling back to UTF-8. A file that exists but cannot be opened,
                    // such as one held open exclusively elsewhere, lands in the empty catch.
                    fltString = File.ReadAllText(path);

                }
                catch
                { }

            }
            else
            {
                // The same formatted message, with the path filled in, goes into both the outer
                // LanvaDexException and its inner FileNotFoundException.
                throw new LanvaDexException(String.Format(Resources.LOADFLTFILE_FILE_NOT_FOUND, path), new System.IO.FileNotFoundException(String.Format(Resources.LOADFLTFILE_FILE_NOT_FOUND, path)), SeverityLevel.ErrorLevelCrititcal);

            }

            // An existing but empty file also returns null here without an exception, the same as
            // a failed read, so a null result alone does not tell a caller which of the two
            // happened.
            return GetFLTFileFromString(fltString);
        }

        /// <summary>
        /// Parses flight plan text line by line into a new FLTFile, combining block markers with
        /// single-line settings.
        /// </summary>
        public FLTFile GetFLTFileFromString(string FLTContent)
        {
            // Null or empty content gives null instead of an empty record, so callers must check
            // for null.
            if (string.IsNullOrEmpty(FLTContent))
            {
                // Whitespace-only content is not empty, so it does not stop here. It yields a
                // record that has only the defaults set below and nothing read from the text.
                return null;
            }
            // Declared apart from its creation, which waits until after the null check, so an
            // instance exists only for input that is not empty.
            FLTFile tFLTFile;

            // ReadLine splits on \r, \n and \r\n and drops the terminator, so text with any of
            // these line endings parses the same and no line carries a trailing newline. Trailing
            // spaces are kept.
            StringReader tReader = new StringReader(FLTContent);
            // Only this first line is upper-cased before matching. Content that is not empty
            // always yields a first line, so ReadLine cannot return null here.
            string tFLTLine = tReader.ReadLine().ToUpperInvariant();

            // Created for every input that is not empty, so the method returns an instance even
            // when not a single line matches a key or marker.
            tFLTFile = new FLTFile();
            // One flag per block whose body lines are captured. Each flag is raised by its start
            // marker and lowered by its end marker, or by a body line that its handler rejects.
            bool mNextPassthroughSection = false;
            bool mNextETOPSCirclesSection = false;
            bool mNextNextLegSection = false;
            bool mNextTLRSection = false;
            // mNextDriftdownSection gathers raw text into Driftdown, while
            // mIsDriftdownAirportSection further down sends lines to AddDriftdownAirport. The two
            // blocks have different markers and never share lines.
            bool mNextDriftdownSection = false;
            // mAptSection is the shared "inside some block" flag. Several blocks, such as the
            // departure, arrival, approach, MEL and airport data blocks, raise only this flag and
            // have no flag of their own, so their lines are skipped instead of stored.
            bool mAptSection = false;
            bool mIsEtopsSection = false;
            bool mIsDriftdownAirportSection = false;
            bool mIsAdequateSection = false;
            bool mIsStandardAlternateATCRoutesSection = false;
            bool mIsStandardAlternatesSection = false;
            // The two single-engine flags belong to separate blocks: STARTSEOPSAPTS; feeds
            // AddSingleEngineAirport and STARTSEOPSSEQ; feeds AddSingleEngineSequence.
            bool mIsSEOPSAiportSection = false;
            bool mIsSEOPSSequenceSection = false;
            // Feeds AddStay. The STAYTIME;, STAYFUEL; and STAYINFO; keys further down are plain
            // settings, read only outside this block.
            bool mIsStaySection = false;

            // These defaults apply when the file has no LOADTYPE; line, and a LOADTYPE; line
            // overrides the load type. TotalLuggageUnit is set only here.
            tFLTFile.LoadType = "1";
            // Written before the loop, so a LOADTYPE; line anywhere in the text, even the first
            // one, replaces the load type default.
            tFLTFile.TotalLuggageUnit = "POUND";

            // The first line, already read and upper-cased above, goes through the same four
            // stages as every later line, so it can itself be a start marker or a setting. The
            // loop ends when ReadLine returns null after the last line.
            while (tFLTLine != null)
            {
                // End markers are checked before the section bodies below, so an end line clears
                // its flag first and is never passed to an Add method or appended as data.
                if (tFLTLine.StartsWith("ENDPASSTHROUGHDATA;")) { mNextPassthroughSection = false; mAptSection = false; }
                // The semicolon at the end of each marker keeps similar names apart.
                // "ENDETOPSCIRCLES;" does not start with "ENDETOPS;", so the circles end line
                // clears only the circles flag, and ENDETOPS; clears only the ETOPS flag.
                if (tFLTLine.StartsWith("ENDETOPS;")) { mIsEtopsSection = false; mAptSection = false; }
                if (tFLTLine.StartsWith("ENDETOPSCIRCLES;")) { mNextETOPSCirclesSection = false; mAptSection = false; }
                // These are plain if statements, not else-if, so every marker test runs for every
                // line. A line can match at most one of them, because each marker's text differs
                // from the others before its semicolon.
                if (tFLTLine.StartsWith("ENDSTANDARDALTERNATE;")) { mIsStandardAlternatesSection = false; mAptSection = false; }
                // The semicolon after ALTERNATE in the marker above keeps "ENDSTANDARDALTERNATE;"
                // from matching this longer ATC routes marker, and the reverse.
                if (tFLTLine.StartsWith("ENDSTANDARDALTERNATEATCROUTES;")) { mIsStandardAlternateATCRoutesSection = false; mAptSection = false; }
                if (tFLTLine.StartsWith("ENDADEQUATE;")) { mIsAdequateSection = false; mAptSection = false; }
                // "ENDDRIFTDOWNAIRPORTS;" and "ENDDRIFTDOWN;" are kept apart the same way, so the
                // airport list and the driftdown text block close on their own markers.
                if (tFLTLine.StartsWith("ENDDRIFTDOWNAIRPORTS;")) { mIsDriftdownAirportSection = false; mAptSection = false; }
                if (tFLTLine.StartsWith("ENDNEXTLEG;")) { mNextNextLegSection = false; mAptSection = false; }
                // Closes the block whose lines are joined into RWATLR further down.
                if (tFLTLine.StartsWith("ENDTLR;")) { mNextTLRSection = false; mAptSection = false; }
                // Closes the driftdown text block. No further driftdown lines are appended after
                // this until another STARTDRIFTDOWN; opens it again.
                if (tFLTLine.StartsWith("ENDDRIFTDOWN;")) { mNextDriftdownSection = false; mAptSection = false; }
                // These end markers close blocks that have no body handler. Between start and end,
                // mAptSection alone keeps every line out of the settings chain, so this method
                // drops their content entirely.
                if (tFLTLine.StartsWith("ENDDEPARTUREDATA;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDARRIVALDATA;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDAPPROACHDATA;")) { mAptSection = false; }
                // The ALT1, ALT2 and TOALT variants are separate markers. "ENDDEPARTUREDATAALT1;"
                // does not start with "ENDDEPARTUREDATA;", yet each variant clears the same shared
                // flag.
                if (tFLTLine.StartsWith("ENDDEPARTUREDATAALT1;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDARRIVALDATAALT1;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDAPPROACHDATAALT1;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDDEPARTUREDATAALT2;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDARRIVALDATAALT2;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDAPPROACHDATAALT2;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDDEPARTUREDATATOALT;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDARRIVALDATATOALT;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDAPPROACHDATATOALT;")) { mAptSection = false; }
                // The MEL remark and item number blocks have no handler either, so their lines are
                // skipped like those of the airport data blocks.
                if (tFLTLine.StartsWith("ENDMELREMARKS;")) { mAptSection = false; }
                if (tFLTLine.StartsWith("ENDMELITEMNUMBERS;")) { mAptSection = false; }
                // Closes the general airport data block. It shares mAptSection with the departure,
                // arrival and approach blocks and has no body handler.
                if (tFLTLine.StartsWith("ENDAPTDATA;")) { mAptSection = false; }
                // Clears the single-engine airport flag and the shared flag together, so the next
                // line is again open to start markers and settings.
                if (tFLTLine.StartsWith("ENDSEOPSAPTS;")) { mIsSEOPSAiportSection = false; mAptSection = false; }
                // The single-engine sequence block ends on its own marker, which "ENDSEOPSAPTS;"
                // cannot match.
                if (tFLTLine.StartsWith("ENDSEOPSSEQ;")) { mIsSEOPSSequenceSection = false; mAptSection = false; }
                // After this, STAY-prefixed lines such as STAYTIME; are read by the settings chain
                // again.
                if (tFLTLine.StartsWith("ENDSTAY;")) { mIsStaySection = false; mAptSection = false; }

                // Section bodies are handled before the start markers further down. A start line
                // therefore never reaches its own section's handler, because the flag is only set
                // after this point.
                if (mNextPassthroughSection)
                {
                    // The try wraps only the handler call. One bad line costs the rest of this
                    // block, but not the rest of the file.
                    try
                    {
                        // Receives each body line as read, blank lines included, because nothing
                        // filters empty lines before this call.
                        tFLTFile.AddPassThroughData(tFLTLine);
                    }
                    catch (Exception)
                    {
                        // A line the handler rejects ends the section early. The following lines
                        // of that block are then read as plain settings, and its later end marker
                        // only clears flags that are already false.
                        mNextPassthroughSection = false;
                        // Clearing mAptSection too means the same rejected line falls through, in
                        // this very pass, to the start-marker and settings checks below. It can
                        // therefore open another block or set a value.
                        mAptSection = false;
                    }
                }

                // Collects the lines between STARTETOPS; and ENDETOPS;.
                if (mIsEtopsSection)
                {
                    try
                    {
                        // Each body line becomes one call, so a block with three airport lines
                        // makes three AddETOPSAirport calls in file order.
                        tFLTFile.AddETOPSAirport(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Airports added before the rejected line stay in the record. Nothing here
                        // removes them.
                        mIsEtopsSection = false;
                        // The shared flag is cleared together with the block flag, so the lines
                        // that follow are read as settings again.
                        mAptSection = false;
                    }

                }

                // Collects the lines between STARTETOPSCIRCLES; and ENDETOPSCIRCLES;.
                if (mNextETOPSCirclesSection)
                {
                    try
                    {
                        // Called once per body line, in file order.
                        tFLTFile.AddETOPSCircle(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Circles added before the rejected line stay in the record, and later
                        // circle lines are no longer sent to the handler.
                        mNextETOPSCirclesSection = false;
                        mAptSection = false;
                    }

                }

                // Collects the lines between STARTSTANDARDALTERNATE; and ENDSTANDARDALTERNATE;.
                if (mIsStandardAlternatesSection)
                {
                    try
                    {
                        // One call per line. A blank line in the block is passed on like any
                        // other.
                        tFLTFile.AddStandardAlternateAirport(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Alternates already added stay in the record. Only the lines after the
                        // rejected one are no longer collected.
                        mIsStandardAlternatesSection = false;
                        mAptSection = false;
                    }
                }

                // Collects the lines between STARTSTANDARDALTERNATEATCROUTES; and
                // ENDSTANDARDALTERNATEATCROUTES;.
                if (mIsStandardAlternateATCRoutesSection)
                {
                    try
                    {
                        // One route per line, in file order.
                        tFLTFile.AddStandardAlternateATCRoute(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // A rejected route line ends route collection, and the routes added before
                        // it stay in the record.
                        mIsStandardAlternateATCRoutesSection = false;
                        mAptSection = false;
                    }
                }

                // Collects the lines between STARTADEQUATE; and ENDADEQUATE;.
                if (mIsAdequateSection)
                {
                    try
                    {
                        // One airport per line, in file order.
                        tFLTFile.AddAdequateAirport(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Adequate airports already added stay in the record. The block's
                        // remaining lines are read as settings from here on.
                        mIsAdequateSection = false;
                        mAptSection = false;
                    }
                }

                // Collects the lines between STARTDRIFTDOWNAIRPORTS; and ENDDRIFTDOWNAIRPORTS;.
                // This is not the driftdown text block handled next.
                if (mIsDriftdownAirportSection)
                {
                    try
                    {
                        // One airport per line, in file order.
                        tFLTFile.AddDriftdownAirport(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Airports added before the rejected line stay in the record.
                        mIsDriftdownAirportSection = false;
                        mAptSection = false;
                    }

                }

                // Unlike the handler-based blocks, this one writes text straight into the record.
                // A second driftdown block later in the file is appended to whatever the first one
                // left, and does not replace it.
                if (mNextDriftdownSection)
                {
                    try
                    {
                        // Driftdown lines are kept as one text block joined with CRLF, in file
                        // order. For example, lines "A" then "B" give "A\r\nB".
                        if (String.IsNullOrEmpty(tFLTFile.Driftdown))
                        {
                            // Leading blank lines disappear. A first blank line sets Driftdown to
                            // "", which still counts as empty, so the next line replaces it. Lines
                            // "" then "X" give "X".
                            tFLTFile.Driftdown = tFLTLine;
                        }
                        else
                        {
                            // Blank lines after the first non-empty one are kept, so "X", "" and
                            // "Y" give "X\r\n\r\nY".
                            tFLTFile.Driftdown += "\r\n" + tFLTLine;
                        }

                    }
                    catch (Exception)
                    {
                        // Reached only if the string work above throws. It ends the block the same
                        // way a rejected handler line does.
                        mNextDriftdownSection = false;
                        mAptSection = false;
                    }
                }

                // Collects the lines between STARTNEXTLEG; and ENDNEXTLEG;.
                if (mNextNextLegSection)
                {
                    try
                    {
                        // One next-leg entry per line, in file order.
                        tFLTFile.AddFLTNextLeg(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Entries added before the rejected line stay in the record.
                        mNextNextLegSection = false;
                        mAptSection = false;
                    }

                }

                // Collects the lines between STARTTLR; and ENDTLR; into RWATLR.
                if (mNextTLRSection)
                {
                    try
                    {
                        // TLR lines are joined with CRLF into one block, the same way as
                        // Driftdown.
                        if (String.IsNullOrEmpty(tFLTFile.RWATLR))
                        {
                            // As with Driftdown, leading blank lines are dropped, because "" still
                            // counts as empty and the next line replaces it.
                            tFLTFile.RWATLR = tFLTLine;
                        }
                        else
                        {
                            // A second TLR block in the file is appended after the first block's
                            // text, joined by one CRLF.
                            tFLTFile.RWATLR += "\r\n" + tFLTLine;
                        }

                    }
                    catch (Exception)
                    {
                        // Ends the TLR block early if building the text throws. Text joined so far
                        // stays in RWATLR.
                        mNextTLRSection = false;
                        mAptSection = false;
                    }


                }

                // Collects the lines between STARTSEOPSAPTS; and ENDSEOPSAPTS;.
                if (mIsSEOPSAiportSection)
                {
                    try
                    {
                        // One single-engine airport per line, in file order.
                        tFLTFile.AddSingleEngineAirport(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Airports added before the rejected line stay in the record.
                        mIsSEOPSAiportSection = false;
                        mAptSection = false;
                    }
                }

                // Collects the lines between STARTSEOPSSEQ; and ENDSEOPSSEQ;.
                if (mIsSEOPSSequenceSection)
                {
                    try
                    {
                        // One sequence entry per line, in file order.
                        tFLTFile.AddSingleEngineSequence(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Entries added before the rejected line stay in the record.
                        mIsSEOPSSequenceSection = false;
                        mAptSection = false;
                    }
                }


                // Collects the lines between STARTSTAY; and ENDSTAY;.
                if (mIsStaySection)
                {
                    try
                    {
                        // One stay entry per line, in file order.
                        tFLTFile.AddStay(tFLTLine);

                    }
                    catch (Exception)
                    {
                        // Stays added before the rejected line remain, and the block's later lines
                        // fall through to the settings chain.
                        mIsStaySection = false;
                        mAptSection = false;
                    }
                }



                #region "Detecting FLT sections"

                // Start markers are only honoured outside a block, so blocks cannot nest. A start
                // line inside an open block is treated as data for that block.
                if (!mAptSection)
                {
                    // Every start marker sets mAptSection. This keeps the start line itself, and
                    // every line up to the matching end marker, out of the plain-setting parsing
                    // below.
                    if (tFLTLine.StartsWith("STARTETOPS;")) { mIsEtopsSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTETOPSCIRCLES;")) { mNextETOPSCirclesSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTPASSTHROUGHDATA;")) { mNextPassthroughSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTSTANDARDALTERNATE;")) { mIsStandardAlternatesSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTSTANDARDALTERNATEATCROUTES;")) { mIsStandardAlternateATCRoutesSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTADEQUATE;")) { mIsAdequateSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTDRIFTDOWNAIRPORTS;")) { mIsDriftdownAirportSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTNEXTLEG;")) { mNextNextLegSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTTLR;")) { mNextTLRSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTDRIFTDOWN;")) { mNextDriftdownSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTDEPARTUREDATA;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTARRIVALDATA;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTAPPROACHDATA;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTDEPARTUREDATAALT1;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTARRIVALDATAALT1;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTAPPROACHDATAALT1;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTDEPARTUREDATAALT2;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTARRIVALDATAALT2;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTAPPROACHDATAALT2;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTDEPARTUREDATATOALT;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTARRIVALDATATOALT;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTAPPROACHDATATOALT;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTMELREMARKS;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTMELITEMNUMBERS;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTAPTDATA;")) { mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTSEOPSAPTS;")) { mIsSEOPSAiportSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTSEOPSSEQ;")) { mIsSEOPSSequenceSection = true; mAptSection = true; }
                    else if (tFLTLine.StartsWith("STARTSTAY;")) { mIsStaySection = true; mAptSection = true; }

                }
                #endregion

                #region "Not inside a section - read normal key value pair"

                // Plain settings are read only outside blocks. A line that matches no prefix is
                // ignored, and a repeated key keeps its last value.
                if (!mAptSection)
                {
                    // The first match in this else-if chain wins and the rest are skipped. EROPS;
                    // and ISEROPSETOPS; both write IsEropsEtops, so the later line in the file
                    // wins. The DEPTYPE keys parse into FLTFile fields with Enum.TryParse, which
                    // writes the enum's default when the text does not parse, so a bad value
                    // replaces an earlier good one. Keys ending in ";True" set their flag only for
                    // that exact text, and nothing in this chain sets those flags back to false.
                    if (tFLTLine.StartsWith("TDCFORCE;")) { tFLTFile.ForceTOCTOD = GetBooleanValueFromFLTLine("TDCFORCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PPSFLTVER;")) { tFLTFile.FLTVersion = GetValueFromFLTLine("PPSFLTVER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CBUSER")) { tFLTFile.AccountName = GetValueFromFLTLine("CBUSER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STATUS;")) { tFLTFile.Status = GetValueFromFLTLine("STATUS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DOF;")) { tFLTFile.DOF = GetValueFromFLTLine("DOF;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEP;")) { tFLTFile.ADEP = GetValueFromFLTLine("DEP;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEST;")) { tFLTFile.DEST = GetValueFromFLTLine("DEST;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADEPDAYLIGHTSAVINGSINSEC;")) { tFLTFile.ADEPDaylightSavingInSec = GetValueFromFLTLine("ADEPDAYLIGHTSAVINGSINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DESTDAYLIGHTSAVINGSINSEC;")) { tFLTFile.DESTDaylightSavingInSec = GetValueFromFLTLine("DESTDAYLIGHTSAVINGSINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT1DAYLIGHTSAVINGSINSEC;")) { tFLTFile.ALT1DaylightSavingInSec = GetValueFromFLTLine("ALT1DAYLIGHTSAVINGSINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT2DAYLIGHTSAVINGSINSEC;")) { tFLTFile.ALT2DaylightSavingInSec = GetValueFromFLTLine("ALT2DAYLIGHTSAVINGSINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADEPTIMEZONEOFFSETINSEC;")) { tFLTFile.ADEPTimeZoneOffsetInSec = GetValueFromFLTLine("ADEPTIMEZONEOFFSETINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DESTTIMEZONEOFFSETINSEC;")) { tFLTFile.DESTTimeZoneOffsetInSec = GetValueFromFLTLine("DESTTIMEZONEOFFSETINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT1TIMEZONEOFFSETINSEC;")) { tFLTFile.ALT1TimeZoneOffsetInSec = GetValueFromFLTLine("ALT1TIMEZONEOFFSETINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT2TIMEZONEOFFSETINSEC;")) { tFLTFile.ALT2TimeZoneOffsetInSec = GetValueFromFLTLine("ALT2TIMEZONEOFFSETINSEC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT;")) { tFLTFile.ALT1 = GetValueFromFLTLine("ALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT2;")) { tFLTFile.ALT2 = GetValueFromFLTLine("ALT2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TOALT;"))
                    {
                        // An empty value never clears the takeoff alternate. Between TOALT; and
                        // TAKEOFFALTERNATE;, the last non-empty one in the file wins.
                        var tempStr = GetValueFromFLTLine("TOALT;", tFLTLine);
                        // Only the two takeoff alternate keys skip empty values. Every other text
                        // key here stores an empty value as given, so a bare "DEST;" sets DEST to
                        // "".
                        if (!String.IsNullOrEmpty(tempStr))
                        {
                            // A file with "TOALT;X" followed by "TOALT;" keeps "X", because the
                            // second line is ignored.
                            tFLTFile.TakeOffAlternate = tempStr;
                        }

                    }
                    else if (tFLTLine.StartsWith("TAKEOFFALTERNATE;"))
                    {
                        // Goes through the same empty check as TOALT;. The two prefixes never
                        // match the same line, so their order here matters only across lines.
                        var tempStr = GetValueFromFLTLine("TAKEOFFALTERNATE;", tFLTLine);
                        // An empty TAKEOFFALTERNATE; value leaves any earlier TOALT; value in
                        // place.
                        if (!String.IsNullOrEmpty(tempStr))
                        {
                            // Overwrites a takeoff alternate from an earlier line of either key.
                            tFLTFile.TakeOffAlternate = tempStr;
                        }
                    }
                    else if (tFLTLine.StartsWith("CLIMBDATAADJUSTMENTS;")) { tFLTFile.ClimbDataAdjustments = GetValueFromFLTLine("CLIMBDATAADJUSTMENTS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ISRCINFLIGHT;")) { tFLTFile.IsReclearenceFlight = GetBooleanValueFromFLTLine("ISRCINFLIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RIFDP;")) { tFLTFile.RIFDP = GetValueFromFLTLine("RIFDP;", tFLTLine); }

                    else if (tFLTLine.StartsWith("ROUTESOURCE;")) { tFLTFile.RouteSource = GetValueFromFLTLine("ROUTESOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ROUTEID;")) { tFLTFile.RouteId = GetValueFromFLTLine("ROUTEID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RUTENAME;")) { tFLTFile.RouteName = GetValueFromFLTLine("RUTENAME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ROUTEREMARK;")) { tFLTFile.RouteRemark = GetValueFromFLTLine("ROUTEREMARK;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT1ROUTESOURCE;")) { tFLTFile.Alt1RouteSource = GetValueFromFLTLine("ALT1ROUTESOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT1ROUTEID;")) { tFLTFile.Alt1RouteId = GetValueFromFLTLine("ALT1ROUTEID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT1ROUTENAME;")) { tFLTFile.Alt1RouteName = GetValueFromFLTLine("ALT1ROUTENAME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT1ROUTEREMARK;")) { tFLTFile.Alt1RouteRemark = GetValueFromFLTLine("ALT1ROUTEREMARK;", tFLTLine); }

                    else if (tFLTLine.StartsWith("ALT2ROUTESOURCE;")) { tFLTFile.Alt2RouteSource = GetValueFromFLTLine("ALT2ROUTESOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT2ROUTEID;")) { tFLTFile.Alt2RouteId = GetValueFromFLTLine("ALT2ROUTEID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT2ROUTENAME;")) { tFLTFile.Alt2RouteName = GetValueFromFLTLine("ALT2ROUTENAME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT2ROUTEREMARK;")) { tFLTFile.Alt2RouteRemark = GetValueFromFLTLine("ALT2ROUTEREMARK;", tFLTLine); }
                    else if (tFLTLine.StartsWith("LASTOPTIMIZEDROUTETIME;")) { tFLTFile.LastOptimizedRouteTime = GetValueFromFLTLine("LASTOPTIMIZEDROUTETIME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATC;")) { tFLTFile.ATCRoute = GetValueFromFLTLine("ATC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCA1;")) { tFLTFile.ATCA1 = GetValueFromFLTLine("ATCA1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCA2;")) { tFLTFile.ATCA2 = GetValueFromFLTLine("ATCA2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCATO;")) { tFLTFile.ATCDALT = GetValueFromFLTLine("ATCATO;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ACFT;")) { tFLTFile.AircraftId = GetValueFromFLTLine("ACFT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CMD;")) { tFLTFile.Captain = GetValueFromFLTLine("CMD;", tFLTLine); }
                    else if (tFLTLine.StartsWith("COP;")) { tFLTFile.CoPilot = GetValueFromFLTLine("COP;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ACM;")) { tFLTFile.AdditionalCrewMember1 = GetValueFromFLTLine("ACM;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ACM2;")) { tFLTFile.AdditionalCrewMember2 = GetValueFromFLTLine("ACM2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CA1;")) { tFLTFile.CabinAttendant1 = GetValueFromFLTLine("CA1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CA2;")) { tFLTFile.CabinAttendant2 = GetValueFromFLTLine("CA2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CA3;")) { tFLTFile.CabinAttendant3 = GetValueFromFLTLine("CA3;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CA4;")) { tFLTFile.CabinAttendant4 = GetValueFromFLTLine("CA4;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CA5;")) { tFLTFile.CabinAttendant5 = GetValueFromFLTLine("CA5;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FLT;")) { tFLTFile.Ident = GetValueFromFLTLine("FLT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("COMFLIGHTNO;")) { tFLTFile.CommercialFlightNumber = GetValueFromFLTLine("COMFLIGHTNO;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCCALLSIGN;")) { tFLTFile.ATCId = GetValueFromFLTLine("ATCCALLSIGN;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STD;")) { tFLTFile.STD = GetValueFromFLTLine("STD;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STA;")) { tFLTFile.ScheduledTimeOfArrival = GetValueFromFLTLine("STA;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PAX;")) { tFLTFile.TotalPAX = GetValueFromFLTLine("PAX;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TOTALPAXWEIGHT;")) { tFLTFile.TotalPAXWeight = GetValueFromFLTLine("TOTALPAXWEIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PAXM;")) { tFLTFile.NumberOfMales = GetValueFromFLTLine("PAXM;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PAXF;")) { tFLTFile.NumberOfFemales = GetValueFromFLTLine("PAXF;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PAXC;")) { tFLTFile.NumberOfChildren = GetValueFromFLTLine("PAXC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PAXI;")) { tFLTFile.NumberOfInfants = GetValueFromFLTLine("PAXI;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FUEL;")) { tFLTFile.ActualFuel = GetValueFromFLTLine("FUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FL;")) { tFLTFile.FL = GetValueFromFLTLine("FL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FLA1;")) { tFLTFile.FLA1 = GetValueFromFLTLine("FLA1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FLA2;")) { tFLTFile.FLA2 = GetValueFromFLTLine("FLA2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FLATO;")) { tFLTFile.FLDALT = GetValueFromFLTLine("FLATO;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ROUTEFMSID;")) { }
                    else if (tFLTLine.StartsWith("FMSUPLOAD;")) { tFLTFile.FMS = GetValueFromFLTLine("FMSUPLOAD;", tFLTLine); }
                    else if (tFLTLine.StartsWith("EROPS;")) { tFLTFile.IsEropsEtops = GetValueFromFLTLine("EROPS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("EROPSALT;")) { tFLTFile.EtopsAlternates = GetValueFromFLTLine("EROPSALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ETOPSMIN;")) { tFLTFile.EtopsMinutes = GetValueFromFLTLine("ETOPSMIN;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ETOPSMILES;")) { tFLTFile.EtopsMiles = GetValueFromFLTLine("ETOPSMILES;", tFLTLine); }
                    else if (tFLTLine.StartsWith("AUTOMAN;")) { tFLTFile.AutoManual = GetValueFromFLTLine("AUTOMAN;", tFLTLine); }
                    else if (tFLTLine.StartsWith("UNIQUEID;")) { tFLTFile.UniqueId = GetValueFromFLTLine("UNIQUEID;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("GUFI;")) { tFLTFile.Gufi = GetValueFromFLTLine("GUFI;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("NEXTLEGPOLICY;")) { tFLTFile.NextLegFuelPolicy = GetValueFromFLTLine("NEXTLEGPOLICY;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("COMPANYFUEL;")) { tFLTFile.CompanyFuel = GetValueFromFLTLine("COMPANYFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FUELPOLICYCODE;")) { tFLTFile.FuelPolicyCode = GetValueFromFLTLine("FUELPOLICYCODE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FUELPOLICYVALUE;")) { tFLTFile.FuelPolicyValue = GetValueFromFLTLine("FUELPOLICYVALUE;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("NEXTLEGMINREQFUEL;")) { tFLTFile.NextLegMinReqFuel = GetValueFromFLTLine("NEXTLEGMINREQFUEL;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("NEXTLEGACTFUEL;")) { tFLTFile.NextLegActFuel = GetValueFromFLTLine("NEXTLEGACTFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ISRCFFLIGHT;")) { tFLTFile.IsRCFFlight = GetValueFromFLTLine("ISRCFFLIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFAIRPORT;")) { tFLTFile.RCFAirport = GetValueFromFLTLine("RCFAIRPORT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTFUELDEPDEST;")) { tFLTFile.ContingencyFuelDepDest = GetValueFromFLTLine("CONTFUELDEPDEST;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTFUELDEPDESTERA;")) { tFLTFile.ContingencyFuelDepDestIfERAEnabled = GetValueFromFLTLine("CONTFUELDEPDESTERA;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTFUELDESTALT;")) { tFLTFile.ContingencyFuelDESTALTN = GetValueFromFLTLine("CONTFUELDESTALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTFUELERAREQUIRED;")) { tFLTFile.IsERAAirportRequired = GetBooleanValueFromFLTLine("CONTFUELERAREQUIRED;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFFUELDPDEST;")) { tFLTFile.RCFFuelDPDest = GetValueFromFLTLine("RCFFUELDPDEST;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFFUELDEPDEST2;")) { tFLTFile.RCFFuelDepRCFDest2 = GetValueFromFLTLine("RCFFUELDEPDEST2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFFUELDPDEST2ERA;")) { tFLTFile.RCFFuelDepDest2IfERAEnabled = GetValueFromFLTLine("RCFFUELDPDEST2ERA;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFFUELDEST2ALT;")) { tFLTFile.RCFFuelDEST2ALTN = GetValueFromFLTLine("RCFFUELDEST2ALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFFUELERAREQUIRED;")) { tFLTFile.IsRCFERAAirportRequired = GetBooleanValueFromFLTLine("RCFFUELERAREQUIRED;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ISRCFFUELERAFLIGHT;")) { tFLTFile.IsRCFERAFlight = GetBooleanValueFromFLTLine("ISRCFFUELERAFLIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("USEEASAFUELSCHEME;")) { tFLTFile.UseEasaFuelScheme = GetBooleanValueFromFLTLine("USEEASAFUELSCHEME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFWAYP;")) { tFLTFile.RCFWaypoint = GetValueFromFLTLine("RCFWAYP;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFATC;")) { tFLTFile.RCFRoute = GetValueFromFLTLine("RCFATC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFALT;")) { tFLTFile.RCFALT = GetValueFromFLTLine("RCFALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFALTATC;")) { tFLTFile.RCFALTRoute = GetValueFromFLTLine("RCFALTATC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ISERAFLIGHT;")) { tFLTFile.IsERAFlight = GetValueFromFLTLine("ISERAFLIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ERAAIRPORT;")) { tFLTFile.ERAAirport = GetValueFromFLTLine("ERAAIRPORT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ISEROPSETOPS;")) { tFLTFile.IsEropsEtops = GetValueFromFLTLine("ISEROPSETOPS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("WINDTYPE;")) { tFLTFile.WindType = GetValueFromFLTLine("WINDTYPE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("WINDTYPEVALUE;")) { tFLTFile.WindTypeValue = GetValueFromFLTLine("WINDTYPEVALUE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("WINDMONTH;")) { tFLTFile.WindMonth = GetValueFromFLTLine("WINDMONTH;", tFLTLine); }
                    else if (tFLTLine.StartsWith("WINDPROB;")) { tFLTFile.WindProb = GetValueFromFLTLine("WINDPROB;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ACFTCONFIG;")) { tFLTFile.AircraftConfiguration = GetValueFromFLTLine("ACFTCONFIG;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CRUISEPROFILE;")) { tFLTFile.CruiseProfile = GetValueFromFLTLine("CRUISEPROFILE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALTERNATESCRUISEPROFILE;")) { tFLTFile.AlternateCruiseProfile = GetValueFromFLTLine("ALTERNATESCRUISEPROFILE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("MIXPROFILE;")) { tFLTFile.InterpolatedCruiseProfileMachIndex = GetValueFromFLTLine("MIXPROFILE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("SID;")) { tFLTFile.SIDId = GetValueFromFLTLine("SID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("SIDSOURCE;")) { tFLTFile.SIDSource = GetValueFromFLTLine("SIDSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPRWY;")) { tFLTFile.DepartureRunway = GetValueFromFLTLine("DEPRWY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STAR;")) { tFLTFile.STARId = GetValueFromFLTLine("STAR;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARSOURCE;")) { tFLTFile.STARSource = GetValueFromFLTLine("STARSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DESTRWY;")) { tFLTFile.DestinationRunway = GetValueFromFLTLine("DESTRWY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARALT1;")) { tFLTFile.STARALT1Id = GetValueFromFLTLine("STARALT1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARALT1SOURCE;")) { tFLTFile.STARALT1Source = GetValueFromFLTLine("STARALT1SOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT1RWY;")) { tFLTFile.ALT1Runway = GetValueFromFLTLine("ALT1RWY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARALT2;")) { tFLTFile.STARALT2Id = GetValueFromFLTLine("STARALT2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARALT2SOURCE;")) { tFLTFile.STARALT2Source = GetValueFromFLTLine("STARALT2SOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALT2RWY;")) { tFLTFile.ALT2Runway = GetValueFromFLTLine("ALT2RWY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARTOALT;")) { tFLTFile.STARTOALTId = GetValueFromFLTLine("STARTOALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TOALTSTARSOURCE;")) { tFLTFile.STARTOALTSource = GetValueFromFLTLine("TOALTSTARSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TOALTRWY;")) { tFLTFile.TOALTRunway = GetValueFromFLTLine("TOALTRWY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARRCFDEST2;")) { tFLTFile.STARRCFDest2Id = GetValueFromFLTLine("STARRCFDEST2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFDEST2STARSOURCE;")) { tFLTFile.STARRCFDest2Source = GetValueFromFLTLine("RCFDEST2STARSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFDEST2RWY;")) { tFLTFile.RCFDest2Runway = GetValueFromFLTLine("RCFDEST2RWY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STARRCFDEST2ALT;")) { tFLTFile.STARRCFDest2AltId = GetValueFromFLTLine("STARRCFDEST2ALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFDEST2ALTSTARSOURCE;")) { tFLTFile.STARRCFDest2AltSource = GetValueFromFLTLine("RCFDEST2ALTSTARSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("RCFDEST2ALTRWY;")) { tFLTFile.RCFDest2AltRunway = GetValueFromFLTLine("RCFDEST2ALTRWY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPALT1;")) { tFLTFile.DEPALT1Id = GetValueFromFLTLine("DEPALT1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPALT1SOURCE;")) { tFLTFile.DEPALT1Source = GetValueFromFLTLine("DEPALT1SOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPTYPEALT1;")) { Enum.TryParse(GetValueFromFLTLine("DEPTYPEALT1;", tFLTLine), out tFLTFile.DEPTYPEALT1); }
                    else if (tFLTLine.StartsWith("DEPALT2;")) { tFLTFile.DEPALT2Id = GetValueFromFLTLine("DEPALT2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPALT2SOURCE;")) { tFLTFile.DEPALT2Source = GetValueFromFLTLine("DEPALT2SOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPTYPEALT2;")) { Enum.TryParse(GetValueFromFLTLine("DEPTYPEALT2;", tFLTLine), out tFLTFile.DEPTYPEALT2); }
                    else if (tFLTLine.StartsWith("DEPTOALT;")) { tFLTFile.DEPTOALTId = GetValueFromFLTLine("DEPTOALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPTOALTSOURCE;")) { tFLTFile.DEPTOALTSource = GetValueFromFLTLine("DEPTOALTSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPRCFDEST2ALT;")) { tFLTFile.DEPRCFDest2AltId = GetValueFromFLTLine("DEPRCFDEST2ALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPRCFDEST2ALTSOURCE;")) { tFLTFile.DEPRCFDest2AltSource = GetValueFromFLTLine("DEPRCFDEST2ALTSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPTYPERCFDEST2ALT;")) { Enum.TryParse(GetValueFromFLTLine("DEPTYPERCFDEST2ALT;", tFLTLine), out tFLTFile.DEPTYPERCFDest2Alt); }
                    else if (tFLTLine.StartsWith("APPROACH;")) { tFLTFile.ApproachId = GetValueFromFLTLine("APPROACH;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHPATHIDENTIFIER;")) { tFLTFile.ApproachPathIdentifier = GetValueFromFLTLine("APPROACHPATHIDENTIFIER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHALT1;")) { tFLTFile.ApproachALT1Id = GetValueFromFLTLine("APPROACHALT1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHALT1PATHIDENTIFIER;")) { tFLTFile.ApproachALT1PathIdentifier = GetValueFromFLTLine("APPROACHALT1PATHIDENTIFIER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHALT2;")) { tFLTFile.ApproachALT2Id = GetValueFromFLTLine("APPROACHALT2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHALT2PATHIDENTIFIER;")) { tFLTFile.ApproachALT2PathIdentifier = GetValueFromFLTLine("APPROACHALT2PATHIDENTIFIER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHTOALT;")) { tFLTFile.ApproachTOALTId = GetValueFromFLTLine("APPROACHTOALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHTOALTPATHIDENTIFIER;")) { tFLTFile.ApproachTOALTPathIdentifier = GetValueFromFLTLine("APPROACHTOALTPATHIDENTIFIER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHRCFDEST2;")) { tFLTFile.ApproachRCFDest2Id = GetValueFromFLTLine("APPROACHRCFDEST2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHRCFDEST2PATHIDENTIFIER;")) { tFLTFile.ApproachRCFDest2PathIdentifier = GetValueFromFLTLine("APPROACHRCFDEST2PATHIDENTIFIER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHRCFDEST2ALT;")) { tFLTFile.ApproachRCFDest2AltId = GetValueFromFLTLine("APPROACHRCFDEST2ALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("APPROACHRCFDEST2ALTPATHIDENTIFIER;")) { tFLTFile.ApproachRCFDest2AltPathIdentifier = GetValueFromFLTLine("APPROACHRCFDEST2ALTPATHIDENTIFIER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("MINCONTFUEL;")) { tFLTFile.MinContigencyFuel = GetValueFromFLTLine("MINCONTFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("INCLUDECONTIGENCYINTIME;")) { tFLTFile.IncludeContigencyTimeInEndurance = GetBooleanValueFromFLTLine("INCLUDECONTIGENCYINTIME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CALCULATECONTIGENCYTOALTERNATE;")) { tFLTFile.CalculateContigencyToAlternates = GetBooleanValueFromFLTLine("CALCULATECONTIGENCYTOALTERNATE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTINGENCYFUELISFIXED;")) { tFLTFile.ContingencyFuelIsFixed = GetBooleanValueFromFLTLine("CONTINGENCYFUELISFIXED;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTINGENCYMINUTESISLESSER;")) { tFLTFile.ContingencyMinutesIsLesser = GetBooleanValueFromFLTLine("CONTINGENCYMINUTESISLESSER;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTINGENCYPERCENTAGE;")) { tFLTFile.ContingencyPercentage = GetValueFromFLTLine("CONTINGENCYPERCENTAGE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CONTINGENCYCUSTOMPERCENTAGE;")) { tFLTFile.ContingencyCustomPercentage = GetValueFromFLTLine("CONTINGENCYCUSTOMPERCENTAGE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEFAULTSIDDISTANCE;")) { tFLTFile.DefaultSIDDistance = GetValueFromFLTLine("DEFAULTSIDDISTANCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEFAULTSTARDISTANCE;")) { tFLTFile.DefaultSTARDistance = GetValueFromFLTLine("DEFAULTSTARDISTANCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("COLLAPSEMAINROUTESID;")) { tFLTFile.CollapseMainRouteSID = GetBooleanValueFromFLTLine("COLLAPSEMAINROUTESID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("COLLAPSEMAINROUTESTAR;")) { tFLTFile.CollapseMainRouteSTAR = GetBooleanValueFromFLTLine("COLLAPSEMAINROUTESTAR;", tFLTLine); }
                    else if (tFLTLine.StartsWith("COLLAPSEALTERNATEROUTESID;")) { tFLTFile.CollapseAlternateRouteSID = GetBooleanValueFromFLTLine("COLLAPSEALTERNATEROUTESID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("COLLAPSEALTERNATEROUTESTAR;")) { tFLTFile.CollapseAlternateRouteSTAR = GetBooleanValueFromFLTLine("COLLAPSEALTERNATEROUTESTAR;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PAXTYPESTRING;")) { tFLTFile.PaxTypeString = GetValueFromFLTLine("PAXTYPESTRING;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("TAXIFUEL;")) { tFLTFile.TaxiOutFuel = GetValueFromFLTLine("TAXIFUEL;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("TAXIINFUEL;")) { tFLTFile.TaxiInFuel = GetValueFromFLTLine("TAXIINFUEL;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("TAXITIME;")) { tFLTFile.TaxiOutTime = GetValueFromFLTLine("TAXITIME;", tFLTLine); }
                    else if (tFLTLine.ToUpper().StartsWith("TAXIINTIME;")) { tFLTFile.TaxiInTime = GetValueFromFLTLine("TAXIINTIME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("MINALTFUEL;")) { tFLTFile.MinAltFuel = GetValueFromFLTLine("MINALTFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DESTAPPROACHFUEL;")) { tFLTFile.DestApproachFuel = GetValueFromFLTLine("DESTAPPROACHFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALTAPPROACHFUEL;")) { tFLTFile.AltApproachFuel = GetValueFromFLTLine("ALTAPPROACHFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ENABLESTDLUGGAGE;")) { tFLTFile.UseStandardLuggage = GetBooleanValueFromFLTLine("ENABLESTDLUGGAGE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCOTHERINFO;")) { tFLTFile.ATCOtherInfo = GetValueFromFLTLine("ATCOTHERINFO;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ITEM18DATA;")) { tFLTFile.Item18Data = GetValueFromFLTLine("ITEM18DATA;", tFLTLine); }
                    else if (tFLTLine.StartsWith("SCHGUID;")) { tFLTFile.SchGuid = GetValueFromFLTLine("SCHGUID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ZZZZASDEP;")) { tFLTFile.ZZZZAsDep = GetBooleanValueFromFLTLine("ZZZZASDEP;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ZZZZASDEST;")) { tFLTFile.ZZZZAsDest = GetBooleanValueFromFLTLine("ZZZZASDEST;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CREWNAMES;")) { tFLTFile.CrewNames = GetValueFromFLTLine("CREWNAMES;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CREWWEIGHTS;")) { tFLTFile.CrewWeights = GetValueFromFLTLine("CREWWEIGHTS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CREWARMS;")) { tFLTFile.CrewArms = GetValueFromFLTLine("CREWARMS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CATERINGWEIGHT;")) { tFLTFile.CateringWeight = GetValueFromFLTLine("CATERINGWEIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CATERINGARM;")) { tFLTFile.CateringArm = GetValueFromFLTLine("CATERINGARM;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CREWGSM;")) { tFLTFile.CrewGSMNumbers = GetValueFromFLTLine("CREWGSM;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CREWIDNUMBERS;")) { tFLTFile.CrewIdNumbers = GetValueFromFLTLine("CREWIDNUMBERS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CREWROLES;")) { tFLTFile.CrewRoles = GetValueFromFLTLine("CREWROLES;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCSSR;")) { tFLTFile.ATCSSR = GetValueFromFLTLine("ATCSSR;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCEQUIP;")) { tFLTFile.ATCEquipment = GetValueFromFLTLine("ATCEQUIP;", tFLTLine); }
                    else if (tFLTLine.StartsWith("MINGAINLOSS;")) { tFLTFile.MinimumGainLoss = GetValueFromFLTLine("MINGAINLOSS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCTYPEOFFLIGHT;")) { tFLTFile.ATCTypeOfFlight = GetValueFromFLTLine("ATCTYPEOFFLIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("USESIDSTARINATC;")) { tFLTFile.IncludeSIDSTARInATCRoute = GetBooleanValueFromFLTLine("USESIDSTARINATC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("USESIDINATC;")) { tFLTFile.IncludeSIDInATCRoute = GetBooleanValueFromFLTLine("USESIDINATC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("USESTARINATC;")) { tFLTFile.IncludeSTARInATCRoute = GetBooleanValueFromFLTLine("USESTARINATC;", tFLTLine); }
                    else if (tFLTLine.StartsWith("NEXTLEGFUEL;")) { tFLTFile.NextLegFuel = GetValueFromFLTLine("NEXTLEGFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("EXTRAFUELUPPERBOUND;")) { tFLTFile.ExtraFuelUpperBound = GetValueFromFLTLine("EXTRAFUELUPPERBOUND;", tFLTLine); }
                    else if (tFLTLine.StartsWith("USESPECATCROUTINGFORFILING")) { tFLTFile.UseSpecifiedATCRoutingForFiling = true; }
                    else if (tFLTLine.StartsWith("DISABLEFUELCHECKS;True")) { tFLTFile.DisableFuelChecks = true; }
                    else if (tFLTLine.StartsWith("FUELCHECKATLEASTEVERY;")) { tFLTFile.FuelCheckAtLeastEvery = GetValueFromFLTLine("FUELCHECKATLEASTEVERY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("AIRCRAFTSOURCE;")) { tFLTFile.AircraftSource = GetValueFromFLTLine("AIRCRAFTSOURCE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("AIRCRAFTDATA;")) { tFLTFile.AircraftData = GetValueFromFLTLine("AIRCRAFTDATA;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PPSCalculationMode;")) { tFLTFile.PPSCalculationMode = GetValueFromFLTLine("PPSCalculationMode;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STAYTIME;")) { tFLTFile.STAYTime = GetValueFromFLTLine("STAYTIME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STAYFUEL;")) { tFLTFile.STAYFuel = GetValueFromFLTLine("STAYFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("STAYINFO;")) { tFLTFile.STAYInfo = GetValueFromFLTLine("STAYINFO;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DISABLEETOPSEENTEEXT;True")) { tFLTFile.DisableETOPS_E_ENT_E_EXT = true; }
                    else if (tFLTLine.StartsWith("DISABLEETPPOINTS;True")) { tFLTFile.DisableETPPoints = true; }
                    else if (tFLTLine.StartsWith("ALT2ASINFOONLY;True")) { tFLTFile.UseALT2AsInfoOnly = true; }
                    else if (tFLTLine.StartsWith("ISOLATEDAERODROME;True")) { tFLTFile.UseIsolatedAerodromeProcedure = true; }
                    else if (tFLTLine.StartsWith("FUELPRICECURRENCY;")) { tFLTFile.FuelPriceCurrency = GetValueFromFLTLine("FUELPRICECURRENCY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FUELPRICE;")) { tFLTFile.FuelCostPerLiter = GetValueFromFLTLine("FUELPRICE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FUELPRICEPERLBS;")) { tFLTFile.FuelCostPerLbs = GetValueFromFLTLine("FUELPRICEPERLBS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("AIRCRAFTPRICE;")) { tFLTFile.AircraftPrice = GetValueFromFLTLine("AIRCRAFTPRICE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("USEEURASDEFAULTCURRENCY;True")) { tFLTFile.UseEuroAsDefaultCurrency = true; }
                    else if (tFLTLine.StartsWith("NONJAR;True")) { tFLTFile.NONJAR = true; }
                    else if (tFLTLine.StartsWith("AVOIDFIR")) { tFLTFile.AvoidFIR = GetValueFromFLTLine("AVOIDFIR;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ATCRULE")) { tFLTFile.ATCFlightRules = GetValueFromFLTLine("ATCRULE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALLOWUNDERFUEL;True")) { tFLTFile.AllowUnderFuel = true; }
                    else if (tFLTLine.StartsWith("SHOWMASSBALANCEWARNINGS;True")) { tFLTFile.ShowMassBalanceWarnings = true; }
                    else if (tFLTLine.StartsWith("ENABLEOPTFL;True")) { tFLTFile.EnableFlightlevelOptimization = true; }
                    else if (tFLTLine.StartsWith("AFTNAddresses;")) { tFLTFile.AFTNAddresses = GetValueFromFLTLine("AFTNAddresses;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DeselectedAFTNAddresses;")) { tFLTFile.DeselectedAFTNAddresses = GetValueFromFLTLine("DeselectedAFTNAddresses;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADAddresses;")) { tFLTFile.ADAddresses = GetValueFromFLTLine("ADAddresses;", tFLTLine); }
                    else if (tFLTLine.StartsWith("LOADTYPE;")) { tFLTFile.LoadType = GetValueFromFLTLine("LOADTYPE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ZEROFUELMASS;")) { tFLTFile.ZeroFuelMass = GetValueFromFLTLine("ZEROFUELMASS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CARGO;")) { tFLTFile.TotalLuggage = GetValueFromFLTLine("CARGO;", tFLTLine); }
                    else if (tFLTLine.StartsWith("CARGODISTR;")) { tFLTFile.CargoMassDistr = GetValueFromFLTLine("CARGODISTR;", tFLTLine); }
                    else if (tFLTLine.StartsWith("LASTCARGOVALUE;")) { tFLTFile.LastCargoValue = GetValueFromFLTLine("LASTCARGOVALUE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("SHOULDCARRYMAXLOAD;")) { tFLTFile.ShouldCarryMaxLoad = GetBooleanValueFromFLTLine("SHOULDCARRYMAXLOAD;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ALLOWCARGOOFFLOAD;")) { tFLTFile.AllowCargoOffLoad = GetBooleanValueFromFLTLine("ALLOWCARGOOFFLOAD;", tFLTLine); }
                    else if (tFLTLine.StartsWith("AIRCRAFTSPEEDDEV;")) { tFLTFile.AircraftSpeedDeviation = GetValueFromFLTLine("AIRCRAFTSPEEDDEV;", tFLTLine); }
                    else if (tFLTLine.StartsWith("AIRCRAFTFUELDEVPCT;")) { tFLTFile.AircraftFuelDevPct = GetValueFromFLTLine("AIRCRAFTFUELDEVPCT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DRYOPERATINGMASS;")) { tFLTFile.DryOperatingMass = GetValueFromFLTLine("DRYOPERATINGMASS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DRYOPERATINGMASSUSERSPECIFIED;")) { tFLTFile.DryOperatingMassUserSpecified = GetValueFromFLTLine("DRYOPERATINGMASSUSERSPECIFIED;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TAKEOFFMASSLIMIT;")) { tFLTFile.TakeOffMassLimit = GetValueFromFLTLine("TAKEOFFMASSLIMIT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TAKEOFFMASSLIMITUSERSPECIFIED;")) { tFLTFile.TakeOffMassLimitUserSpecified = GetValueFromFLTLine("TAKEOFFMASSLIMITUSERSPECIFIED;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TAKEOFFMASSLIMITRUNWAYANALYSIS;")) { tFLTFile.TakeOffMassLimitRunwayAnalysis = GetValueFromFLTLine("TAKEOFFMASSLIMITRUNWAYANALYSIS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("TAKEOFFMASSLIMITDRIFTDOWNANALYSIS;")) { tFLTFile.TakeOffMassLimitDriftdownAnalysis = GetValueFromFLTLine("TAKEOFFMASSLIMITDRIFTDOWNANALYSIS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("LANDINGMASSLIMIT;")) { tFLTFile.LandingMassLimit = GetValueFromFLTLine("LANDINGMASSLIMIT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("LANDINGMASSLIMITUSERSPECIFIED;")) { tFLTFile.LandingMassLimitUserSpecified = GetValueFromFLTLine("LANDINGMASSLIMITUSERSPECIFIED;", tFLTLine); }
                    else if (tFLTLine.StartsWith("LANDINGMASSLIMITRUNWAYANALYSIS;")) { tFLTFile.LandingMassLimitRunwayAnalysis = GetValueFromFLTLine("LANDINGMASSLIMITRUNWAYANALYSIS;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FREETEXT1;")) { tFLTFile.Freetext1 = GetValueFromFLTLine("FREETEXT1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FREETEXT2;")) { tFLTFile.Freetext2 = GetValueFromFLTLine("FREETEXT2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FREETEXT3;")) { tFLTFile.Freetext3 = GetValueFromFLTLine("FREETEXT3;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FUELPOLICYTXT;")) { tFLTFile.FuelPolicyComment = GetValueFromFLTLine("FUELPOLICYTXT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FINALMIN;")) { tFLTFile.FinalFuelInMin = GetValueFromFLTLine("FINALMIN;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALFUEL;")) { tFLTFile.AdditionalFuelInLbs = GetValueFromFLTLine("ADDITIONALFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("FINALFUEL;")) { tFLTFile.FinalFuelInLbs = GetValueFromFLTLine("FINALFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDFUELMIN;")) { tFLTFile.AdditionalFuelInMin = GetValueFromFLTLine("ADDFUELMIN;", tFLTLine); }
                    else if (tFLTLine.StartsWith("HOLDINGTYPE;")) { tFLTFile.HoldingType = GetValueFromFLTLine("HOLDINGTYPE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("HOLDINGSPECIFICATION;")) { tFLTFile.HoldingSpecification = GetValueFromFLTLine("HOLDINGSPECIFICATION;", tFLTLine); }
                    else if (tFLTLine.StartsWith("HOLDINGCRUISEPROFILE;")) { tFLTFile.HoldingFuelCruiseProfile = GetValueFromFLTLine("HOLDINGCRUISEPROFILE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("HOLDINGMIXPROFILE;")) { tFLTFile.InterpolatedHoldingFuelCruiseProfileMachIndex = GetValueFromFLTLine("HOLDINGMIXPROFILE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("HOLDINGFUELMANUAL;")) { tFLTFile.HoldingFuelManuel = GetValueFromFLTLine("HOLDINGFUELMANUAL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("BALFUEL;")) { tFLTFile.BallastFuel = GetValueFromFLTLine("BALFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPFUELPRICE;")) { tFLTFile.DepFuelPrice = GetValueFromFLTLine("DEPFUELPRICE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DEPFUELPRICECURRENCY;")) { tFLTFile.DepFuelPriceCurrency = GetValueFromFLTLine("DEPFUELPRICECURRENCY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DESTFUELPRICE;")) { tFLTFile.DestFuelPrice = GetValueFromFLTLine("DESTFUELPRICE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DESTFUELPRICECURRENCY;")) { tFLTFile.DestFuelPriceCurrency = GetValueFromFLTLine("DESTFUELPRICECURRENCY;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ICINGPERCENTAGE;")) { tFLTFile.IcingPercentage = GetValueFromFLTLine("ICINGPERCENTAGE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("EXTERNALFLIGHTID;")) { tFLTFile.ExternalFlightId = GetValueFromFLTLine("EXTERNALFLIGHTID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("URFMILID;")) { tFLTFile.URFMilitaryId = GetValueFromFLTLine("URFMILID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("URFID;")) { tFLTFile.URFId = GetValueFromFLTLine("URFID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("SCHEDULEFLIGHTID;")) { tFLTFile.ScheduleFlightId = GetValueFromFLTLine("SCHEDULEFLIGHTID;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ISPDPFLIGHT;")) { tFLTFile.IsPDPFlight = GetBooleanValueFromFLTLine("ISPDPFLIGHT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPALTERNATE;")) { tFLTFile.PDPAlternate = GetValueFromFLTLine("PDPALTERNATE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPPOINT;")) { tFLTFile.PDPPoint = GetValueFromFLTLine("PDPPOINT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPPOINTLAT;")) { tFLTFile.PDPPointLat = GetValueFromFLTLine("PDPPOINTLAT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPPOINTLON;")) { tFLTFile.PDPPointLon = GetValueFromFLTLine("PDPPOINTLON;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPROUTEPOINTINDEX;")) { tFLTFile.PDPRoutePointIndex = GetValueFromFLTLine("PDPROUTEPOINTINDEX;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPATCROUTE;")) { tFLTFile.PDPATCRoute = GetValueFromFLTLine("PDPATCROUTE;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPTRIPFUEL;")) { tFLTFile.PDPTripFuel = GetValueFromFLTLine("PDPTRIPFUEL;", tFLTLine); }
                    else if (tFLTLine.StartsWith("PDPTRIPTIME;")) { tFLTFile.PDPTripTime = GetValueFromFLTLine("PDPTRIPTIME;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALSIDDIST;")) { tFLTFile.AdditionalSIDDistance = GetValueFromFLTLine("ADDITIONALSIDDIST;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALSTARDIST;")) { tFLTFile.AdditionalSTARDistance = GetValueFromFLTLine("ADDITIONALSTARDIST;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALDEPDISTALT1;")) { tFLTFile.AdditionalDEPALT1Distance = GetValueFromFLTLine("ADDITIONALDEPDISTALT1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALDEPDISTALT2;")) { tFLTFile.AdditionalDEPALT2Distance = GetValueFromFLTLine("ADDITIONALDEPDISTALT2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALDEPDISTTOALT;")) { tFLTFile.AdditionalDEPTODistance = GetValueFromFLTLine("ADDITIONALDEPDISTTOALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALDEPDISTRCFDEST2ALT;")) { tFLTFile.AdditionalDEPRCFDest2AltDistance = GetValueFromFLTLine("ADDITIONALDEPDISTRCFDEST2ALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALSTARDISTALT1;")) { tFLTFile.AdditionalSTARALT1Distance = GetValueFromFLTLine("ADDITIONALSTARDISTALT1;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALSTARDISTALT2;")) { tFLTFile.AdditionalSTARALT2Distance = GetValueFromFLTLine("ADDITIONALSTARDISTALT2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALSTARDISTTOALT;")) { tFLTFile.AdditionalSTARTODistance = GetValueFromFLTLine("ADDITIONALSTARDISTTOALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALSTARDISTRCFDEST2;")) { tFLTFile.AdditionalSTARRCFDest2Distance = GetValueFromFLTLine("ADDITIONALSTARDISTRCFDEST2;", tFLTLine); }
                    else if (tFLTLine.StartsWith("ADDITIONALSTARDISTRCFDEST2ALT;")) { tFLTFile.AdditionalSTARRCFDest2AltDistance = GetValueFromFLTLine("ADDITIONALSTARDISTRCFDEST2ALT;", tFLTLine); }
                    else if (tFLTLine.StartsWith("DRAWSEOPSAPTS;")) { tFLTFile.DrawSingleEngineOpsAirports = GetBooleanValueFromFLTLine("DRAWSEOPSAPTS;", tFLTLine); }
                }

                #endregion

                // Lines read here keep their case, so key matching is case-sensitive from the
                // second line on. A lowercase "dep;X" on line two matches no key and is ignored.
                // The same text on line one would be upper-cased and set ADEP to "X".
                tFLTLine = tReader.ReadLine();
            }

            // Returned even when a block is still open at the end of the text. An unterminated
            // block simply ends the loop with its flag still set, and its collected lines stay in
            // the record.
            return tFLTFile;
        }

        /// <summary>
        /// Removes every occurrence of the prefix, not just the leading one, and then trims. For
        /// example, "DEP;EGLL " gives "EGLL". A null line gives an empty string.
        /// </summary>
        private string GetValueFromFLTLine(string prefix, string FLTLine)
        {
            // Starts empty, so a null line gives "" after Trim and never null.
            string tValue = "";

            if (FLTLine != null)
            {
                // Replace compares ordinally and case-sensitively, so a prefix is removed only
                // where its exact case appears in the line.
                tValue = FLTLine.Replace(prefix, "");
            }

            // Trim removes only leading and trailing whitespace, so "DEP;  A B " gives "A B" with
            // the inner space kept.
            return tValue.Trim();

        }

        /// <summary>
        /// Removes the prefix and parses the rest with bool.TryParse, which ignores case and
        /// surrounding whitespace. Any unparsable value or a null line gives false.
        /// </summary>
        private bool GetBooleanValueFromFLTLine(string prefix, string FLTLine)
        {
            // Serves only the null-line case, because TryParse writes false into tBoolValue itself
            // whenever parsing fails.
            bool tBoolValue = false;

            if (FLTLine != null)
            {
                // Only "true" or "false" in any case parse, so "ISPDPFLIGHT;TRUE" gives true,
                // while "1", "yes" or an empty value give false.
                bool.TryParse(FLTLine.Replace(prefix, ""), out tBoolValue);
            }

            // The result is never null or missing, so a caller cannot tell an absent or unreadable
            // value from an explicit false.
            return tBoolValue;

        }
    }
}
