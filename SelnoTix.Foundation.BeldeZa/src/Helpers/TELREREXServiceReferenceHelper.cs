/*
 * Processes flight-plan message traffic: it decides whether an acknowledgement is expected or has
 * arrived and whether a cancellation went out, rebuilds the current flight-plan text by replaying
 * CHG and DLA messages over a filed FPL, converts CNL text between two layouts, pulls a DOF item
 * out of text and checks an address list. The methods keep no state between calls.
 * InSameAddressGroup and GetNONICAOCancelstring each open their own web service proxy from
 * WebServiceFactoryFacade and dispose it before working on the results. GetLatestFPLMsgItem drives
 * the replay through the ModifyFPLWithCHG and ModifyFPLWithDLA pairs, which in turn use
 * GetFPLDataForCHGCode and GetCHGDataForCHGCode. Most methods catch any exception and throw a new
 * plain Exception whose message is the full text of the original.
 */
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;
using ASInterfaces.UserInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SelnoTix.Foundation.BeldeZa.Helpers
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls.
    /// </summary>
    public class TELREREXServiceReferenceHelper
    {
        /// <summary>
        /// Returns true only when the first group in list order that holds matchAddress is named
        /// "UNKNOWN", compared without case. A later group holding the same address is never looked
        /// at, and an address found in no group gives false.
        /// </summary>
        public bool ExpectAck(List<AFTNAddressGroup> addressGroups, string matchAddress)
        {
            foreach (var item in addressGroups)
            {
                foreach (var address in item.Addresses)
                {
                    if (address == matchAddress)
                    {
                        return item.Name.ToUpper() == "UNKNOWN" ? true : false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for an ACK of an FPL carrying the same Id as fplMessage. The sender must match
        /// matchAddress exactly, or share an address group with it. Type and OrigType are compared
        /// with case here, unlike in GetLatestFPLMsgItem. Because of the || short-circuit, the web
        /// service is called only for candidates whose address does not match exactly.
        /// </summary>
        public bool ACKReceived(IUser user, List<FPLMessage> fplMessages, FPLMessage fplMessage, string matchAddress)
        {
            try
            {
                foreach (var recFPLMessage in fplMessages)
                {
                    if (recFPLMessage.Id != fplMessage.Id)
                        continue;
                    if (recFPLMessage.Type != FPLMessageType.ACK.ToString())
                        continue;
                    if (recFPLMessage.OrigType != FPLMessageType.FPL.ToString())
                        continue;
                    if (recFPLMessage.Addr == matchAddress || InSameAddressGroup(user, recFPLMessage.Addr, matchAddress))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                // Wrapping in a new Exception hides the original exception type from callers,
                // while the message keeps its full text and stack trace.
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// The address check is an ordinal substring search, so Addr may hold several addresses and
        /// still match. An empty matchAddress matches every message, because IndexOf of "" returns
        /// 0.
        /// </summary>
        public bool CNLSent(List<FPLMessage> fplMessages, FPLMessage fplMessage, string matchAddress)
        {
            try
            {
                foreach (var recFPLMessage in fplMessages)
                {
                    if ((recFPLMessage.Id == fplMessage.Id) && (recFPLMessage.Addr.IndexOf(matchAddress, StringComparison.Ordinal) >= 0))
                    {
                        if (recFPLMessage.Type == FPLMessageType.CNL.ToString())
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Fetches the group lists for both addresses with one proxy and disposes it before
        /// comparing. It then settles on a group name shared by both lists. The text before the
        /// first comma is the part that counts, and the result is true only when that part is
        /// non-empty and equal on both sides.
        /// </summary>
        private bool InSameAddressGroup(IUser User, string Address1, string Address2)
        {
            bool rtn = false;
            string addressGroup1 = "";
            string addressGroup2 = "";
            try
            {
                List<string> address1GroupList;
                List<string> address2GroupList;
                using (var proxy = WebServiceFactoryFacade.GetTELREREXService())
                {
                    address1GroupList = proxy.GetAddressGroupList(User, Address1);
                    address2GroupList = proxy.GetAddressGroupList(User, Address2);
                }
                // If either address belongs to no group, the result stays false without any
                // comparison.
                if (address1GroupList.Count > 0 && address2GroupList.Count > 0)
                {
                    if (address1GroupList.Count == 1)
                    {
                        // The single entries are copied without checking that they match; the
                        // check at the end decides. Example: ["A,x"] and ["A,y"] are both cut at
                        // the comma to "A", so the result is true.
                        if (address2GroupList.Count == 1) //One to one comparison 
                        {
                            addressGroup1 = address1GroupList[0];
                            addressGroup2 = address2GroupList[0];
                        }
                        else   //One to Many  
                        {
                            addressGroup1 = address1GroupList[0];
                            // The second group is set only when a list entry equals the first
                            // group exactly, comma part included. Otherwise it stays "" and the
                            // result is false.
                            foreach (var addressGroup in address2GroupList)
                            {
                                if (addressGroup == addressGroup1)
                                {
                                    addressGroup2 = addressGroup;
                                    break;
                                }
                            }
                        }
                    }
                    else //Many to One
                    {
                        if (address2GroupList.Count == 1) //Many to one
                        {
                            addressGroup2 = address2GroupList[0];
                            foreach (var addressGroup in address1GroupList)
                            {
                                if (addressGroup == addressGroup2)
                                {
                                    addressGroup1 = addressGroup;
                                    break;
                                }
                            }
                        }
                        else //Many to many
                        {
                            // The break leaves only the inner loop, so the scan goes on through
                            // address1GroupList. A later matching pair overwrites an earlier one,
                            // and because both names in any pair are equal, the outcome is the
                            // same.
                            foreach (var addressGroup in address1GroupList)
                            {
                                foreach (var group in address2GroupList)
                                {
                                    if (addressGroup == group)
                                    {
                                        addressGroup1 = addressGroup;
                                        addressGroup2 = group;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if ((addressGroup1.IndexOf(",") >= 0) & (addressGroup2.IndexOf(",") >= 0))
                    {
                        addressGroup1 = addressGroup1.Substring(0, addressGroup1.IndexOf(","));
                    }
                    if ((addressGroup2.IndexOf(",") >= 0) & (addressGroup2.IndexOf(",") >= 0))
                    {
                        addressGroup2 = addressGroup2.Substring(0, addressGroup2.IndexOf(","));
                    }
                    // When no shared group was found, both names are still "", and the non-empty
                    // check keeps "" == "" from counting as a match.
                    if (addressGroup1 != "" && addressGroup1 == addressGroup2)
                    {
                        rtn = true;
                    }
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Max on an empty list of a non-nullable DateTime throws InvalidOperationException, and a
        /// null list throws ArgumentNullException; both reach the caller wrapped.
        /// </summary>
        public DateTime GetMaxMsgDate(List<FPLMessage> fplMessages)
        {
            try
            {
                return fplMessages.Max(x => x.MsgDate);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Reads the EOBT and DOF for FPLId from the web service. It puts the EOBT into the field
        /// that follows the callsign in the CNL text, and adds "-DOF/" plus the DOF before the
        /// first ")" when the text has none. Text without "(CNL-" comes back unchanged.
        /// </summary>
        public string GetNONICAOCancelstring(string CNLString, int FPLId)
        {
            string CNLText = CNLString;
            try
            {
                string EOBT;
                string DOF;
                using (var proxy = WebServiceFactoryFacade.GetTELREREXService())
                {
                    EOBT = proxy.GetEOBTFromFPL(FPLId);
                    DOF = proxy.GetDOFFromFPL(FPLId);
                }
                int idx = CNLText.IndexOf("(CNL-");
                if (idx >= 0)
                {
                    idx = CNLText.IndexOf("-", CNLText.IndexOf("(CNL-") + "(CNL-".Length);    //3rd -

                    if (idx >= 0)
                    {
                        int idx1 = CNLText.IndexOf("-", idx + 1);    // 4th -
                        // The EOBT is inserted only when the field is exactly four characters
                        // long. Example: in "(CNL-ABC123-EGLL-EDDF)" the dashes sit at 11 and 16,
                        // and 16 - 11 is 5, so "0930" is inserted at 16, giving "-EGLL0930-EDDF".
                        // A field that already holds eight characters gives a difference of 9 and
                        // is left alone, so a second call adds nothing. With no fourth dash, idx1
                        // is -1 and nothing happens.
                        if (idx1 - idx == 5) CNLText = CNLText.Insert(idx1, EOBT);
                    }
                    if (CNLText.IndexOf("-DOF/") < 0)
                    {
                        idx = CNLText.IndexOf(")");
                        // The DOF is added only when it is exactly six characters and parses as an
                        // int.
                        if ((idx >= 0) && (DOF != "") && int.TryParse(DOF, out _) && (DOF.Length == 6))
                        {
                            CNLText = CNLText.Insert(idx, "-DOF/" + DOF);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return CNLText;
        }

        /// <summary>
        /// Returns "DOF/" plus the six characters that follow it when they parse as an int, "DOF/"
        /// alone when the marker is there but the six characters are missing or not numeric, and ""
        /// when there is no marker. The search ignores case, but the returned text keeps the casing
        /// of the input. Example: "X DOF/123456 Y" returns "DOF/123456".
        /// </summary>
        public string GetDOFFromATCString(string ATCString)
        {
            string rtn = "";
            try
            {
                if (ATCString.ToUpper().IndexOf("DOF/") >= 0)
                {
                    // Ten characters are needed from the marker onward: four for "DOF/" and six
                    // for the value.
                    if (ATCString.Length >= (ATCString.ToUpper().IndexOf("DOF/") + 10))
                    {
                        string portionOfString = ATCString.Substring(ATCString.ToUpper().IndexOf("DOF/"), 10);
                        if (int.TryParse(portionOfString.Substring(4, 6), out _))
                        {
                            rtn = portionOfString;
                        }
                        else
                        {
                            rtn = "DOF/";
                        }
                    }
                    else
                    {
                        rtn = "DOF/";
                    }
                }
                else
                {
                    rtn = "";
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Walks the trimmed list in eight-character slots spaced nine apart and skips any extra
        /// leading spaces before each slot. Every slot, once trimmed, has to be eight word
        /// characters. The addresses come back joined by single spaces, and the whole result is ""
        /// if any slot fails or the list is shorter than eight.
        /// </summary>
        public string CheckValidATCAddrList(string ATCAddrList)
        {
            string rtn = "";
            string addrText;
            string validAddressFormat = @"^[\w\d]{8}";
            int currPos = 0;
            try
            {
                ATCAddrList = ATCAddrList.Trim();
                if (ATCAddrList.Length >= 8)
                {
                    addrText = ATCAddrList.Substring(currPos, 8).Trim();
                    while (addrText != "")
                    {
                        // The step of nine assumes one separator after each eight-character
                        // address. Example: "ABCDEFGH  IJKLMNOP" (18 chars) reads "ABCDEFGH",
                        // moves to 9, finds " IJKLMNO", shifts to 10 and reads "IJKLMNOP", and
                        // returns "ABCDEFGH IJKLMNOP".
                        currPos = currPos + 9;
                        // The pattern is anchored only at the start. Since the trimmed slot is at
                        // most eight characters, it passes only when all eight are word
                        // characters; a slot with an inner space or one that trims to seven fails.
                        if ((Regex.Match(addrText, validAddressFormat).Success))
                        {
                            if (rtn == "")
                            {
                                rtn = addrText;
                            }
                            else
                            {
                                rtn = rtn + " " + addrText;
                            }
                            if (ATCAddrList.Length >= (currPos + 8))
                            {
                                addrText = ATCAddrList.Substring(currPos, 8);
                                while (addrText.StartsWith(" "))
                                {
                                    currPos = currPos + 1;
                                    addrText = ATCAddrList.Substring(currPos, 8);
                                }
                                addrText = addrText.Trim();
                            }
                            else
                            {
                                // A leftover tail shorter than one address, such as three stray
                                // characters, makes the whole list invalid.
                                if (ATCAddrList.Length > currPos)
                                {
                                    rtn = "";
                                    break;
                                }
                                addrText = "";
                            }
                        }
                        else
                        {
                            rtn = "";
                            break;
                        }
                    }
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
     
        /// <summary>
        /// Turns a change code such as "-8/" into the position of a dash-separated field after
        /// "(FPL" and returns that field with its leading dash, ending at the next dash or ")". An
        /// unknown code returns "". Example: in "(FPL-ABC123-IS-C172/L-...", "-8/" gives counter 1;
        /// the dashes found are at 4, then 11, and the next is at 14, so the result is "-IS".
        /// </summary>
        public string GetFPLDataForCHGCode(string CHGCode, string FPLText)
        {
            string rtn = "";
            int maxCounter = 20;
            int withinLoopCtr = -1;
            try
            {
                switch (CHGCode)
                {
                    case "-8/":
                        withinLoopCtr = 1;
                        break;

                    case "-9/":
                        withinLoopCtr = 2;
                        break;

                    case "-10/":
                        withinLoopCtr = 3;
                        break;

                    case "-13/":
                        withinLoopCtr = 4;
                        break;

                    case "-15/":
                        withinLoopCtr = 5;
                        break;

                    case "-16/":
                        withinLoopCtr = 6;
                        break;

                    case "-18/":
                        withinLoopCtr = 7;
                        break;
                }

                if (FPLText.IndexOf("(FPL-") >= 0)
                {
                    // Drops any header before "(FPL-" so that counting dashes starts at the
                    // bracket. Text without it is counted from its own start.
                    FPLText = FPLText.Substring(FPLText.IndexOf("(FPL-"));
                }

                if (withinLoopCtr >= 0)
                {
                    int idx = 0;
                    int idx1 = 0;
                    for (int counter = 0; counter <= maxCounter; counter++)
                    {
                        // idx starts at 0, so the first search begins at index 1. A field value
                        // that contains a dash shifts every later field position by one.
                        idx = FPLText.IndexOf("-", idx + 1);
                        if (counter == withinLoopCtr)
                        {
                            if (FPLText.Length <= idx + 1)
                            {
                                break;
                            }
                            idx1 = FPLText.IndexOf("-", idx + 1);
                            if (idx1 >= 0)
                            {
                                break;
                            }
                            idx1 = FPLText.IndexOf(")", idx + 1);
                            break;
                        }
                    }
                    rtn = FPLText.Substring(idx, (idx1 - idx)).Trim();
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Replays MsgItems in list order, not sorted, keeping a running newest date in
        /// FPLACKMsgDate. A newer outgoing FPL becomes the base. A newer outgoing CHG rewrites
        /// fields, and a newer outgoing DLA rewrites the EOBT when UpdateEOBTWithDLATime is set. A
        /// newer incoming ACK of an FPL that carries its text becomes the working copy that later
        /// CHG and DLA messages edit. An empty Address takes every message; otherwise Addr must
        /// contain Address.
        /// </summary>
        public FPLMessage GetLatestFPLMsgItem(IUser User, List<FPLMessage> MsgItems, bool InclACK, string Address, bool UpdateEOBTWithDLATime)
        {
            FPLMessage rtn;
            DateTime FPLACKMsgDate = DateTime.MinValue;
            FPLMessage OriginalFPLMessageItem = null;
            FPLMessage ModifiedFPLMessageItem = null;
            string prevFPLACKAddress = "";
            try
            {
                foreach (var MsgItem in MsgItems)
                {
                    if ((Address == "") || (MsgItem.Addr.IndexOf(Address) >= 0))
                    {
                        if (MsgItem.Incoming == false && MsgItem.Type.ToUpper() == FPLMessageType.FPL.ToString())
                        {
                            if (MsgItem.MsgDate > FPLACKMsgDate)
                            {
                                OriginalFPLMessageItem = MsgItem;
                                FPLACKMsgDate = OriginalFPLMessageItem.MsgDate;

                                // A new FPL sent to the same address group as the last captured
                                // ACK drops that ACK, so later changes edit the new filing. An FPL
                                // to a different group keeps the ACK.
                                if (prevFPLACKAddress != "")
                                {
                                    if (InSameAddressGroup(User, prevFPLACKAddress, MsgItem.Addr))
                                    {
                                        ModifiedFPLMessageItem = null;
                                        prevFPLACKAddress = "";
                                    }
                                }
                            }
                            continue;
                        }
                        if (MsgItem.Incoming == false && MsgItem.Type.ToUpper() == FPLMessageType.CHG.ToString())
                        {
                            if (MsgItem.MsgDate > FPLACKMsgDate)
                            {
                                if (ModifiedFPLMessageItem == null)
                                {
                                    // An FPL has to come before any CHG. Otherwise the item is
                                    // null, ModifyFPLWithCHG throws, and the wrapped exception
                                    // reaches the caller.
                                    OriginalFPLMessageItem = ModifyFPLWithCHG(OriginalFPLMessageItem, MsgItem);
                                }
                                else
                                {
                                    ModifiedFPLMessageItem = ModifyFPLWithCHG(ModifiedFPLMessageItem, MsgItem);
                                }
                                FPLACKMsgDate = OriginalFPLMessageItem.MsgDate;
                            }
                            continue;
                        }
                        if (MsgItem.Incoming == false && MsgItem.Type.ToUpper() == FPLMessageType.DLA.ToString())
                        {
                            if (UpdateEOBTWithDLATime)
                            {
                                // DLA messages never move FPLACKMsgDate forward, so several DLAs
                                // after the same FPL or CHG all apply in list order.
                                if (MsgItem.MsgDate > FPLACKMsgDate)
                                {
                                    if (ModifiedFPLMessageItem == null)
                                    {
                                        OriginalFPLMessageItem = ModifyFPLWithDLA(OriginalFPLMessageItem, MsgItem);
                                        continue;
                                    }
                                    else
                                    {
                                        ModifiedFPLMessageItem = ModifyFPLWithDLA(ModifiedFPLMessageItem, MsgItem);
                                        continue;
                                    }
                                }
                            }
                            continue;
                        }
                        if (MsgItem.Incoming == true)
                        {
                            if (MsgItem.Type.ToUpper() == FPLMessageType.ACK.ToString())
                            {
                                if (InclACK == true)
                                {
                                    // The ACK counts only if it answers an FPL, contains "-MSGTXT"
                                    // and "(FPL" in its text, and is newer than everything handled
                                    // so far.
                                    if (MsgItem.OrigType.ToUpper() == FPLMessageType.FPL.ToString() && MsgItem.Text.IndexOf("-MSGTXT") >= 0 && MsgItem.Text.IndexOf("(FPL") >= 0 && MsgItem.MsgDate > FPLACKMsgDate)
                                    {
                                        ModifiedFPLMessageItem = MsgItem;
                                        FPLACKMsgDate = ModifiedFPLMessageItem.MsgDate;
                                        prevFPLACKAddress = MsgItem.Addr;
                                    }
                                }
                            }
                        }
                    }
                }
                // The ACK-based copy wins only when InclACK is set and one was captured; otherwise
                // the rebuilt original comes back, which is null if no FPL matched.
                if (InclACK == true)
                {
                    if (ModifiedFPLMessageItem != null)
                    {
                        rtn = ModifiedFPLMessageItem;
                    }
                    else
                    {
                        rtn = OriginalFPLMessageItem;
                    }
                }
                else
                {
                    rtn = OriginalFPLMessageItem;
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Takes the text from "(FPL-" to the end of an FPL or ACK message, applies the CHG edits
        /// to it, and puts it back with Replace. The value returned is the item that was passed in.
        /// </summary>
        private FPLMessage ModifyFPLWithCHG(FPLMessage FPL, FPLMessage CHGItem)
        {
            FPLMessage rtn;
            string strToRemove = "";
            string strFPL = "";
            string strCHG = "";
            try
            {
                rtn = FPL;
                if (rtn.Type.ToUpper() == FPLMessageType.ACK.ToString())
                {
                    if (rtn.Text.IndexOf("(FPL-") >= 0)
                    {
                        strFPL = rtn.Text.Substring(rtn.Text.IndexOf("(FPL-"));
                        strToRemove = strFPL;
                    }
                }
                else if (rtn.Type.ToUpper() == FPLMessageType.FPL.ToString())
                {
                    if (rtn.Text.IndexOf("(FPL-") >= 0)
                    {
                        strFPL = rtn.Text.Substring(rtn.Text.IndexOf("(FPL-"));
                        strToRemove = strFPL;
                    }
                }
                strCHG = CHGItem.Text;
                strFPL = ModifyFPLWithCHG(strFPL, strCHG);
                rtn.Text = rtn.Text.Replace(strToRemove, strFPL);
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// For each field code from 8 to 18 named in the CHG text, reads the current field from the
        /// plan and the new value from the CHG, then replaces one with the other. Example: plan
        /// field "-IS" and CHG "(CHG-...-8/IF)" give "-IF", so "-IS" becomes "-IF". String.Replace
        /// changes every occurrence of the old field text in the plan, not only the one in its own
        /// field.
        /// </summary>
        private string ModifyFPLWithCHG(string FPLText, string CHGText)
        {
            string rtn;
            List<int> codesToCheck = new List<int>();
            Dictionary<int, string> dicFPLData = new Dictionary<int, string>();
            Dictionary<int, string> dicCHGData = new Dictionary<int, string>();
            try
            {
                rtn = FPLText;
                if (FPLText != "")
                {
                    codesToCheck.AddRange(new List<int>() { 8, 9, 10, 13, 15, 16, 18 });
                    foreach (int CodeNum in codesToCheck)
                    {
                        string CHGCode = string.Format("-{0}/", CodeNum.ToString());
                        if (CHGText.IndexOf(CHGCode) >= 0)
                        {
                            if (!dicFPLData.ContainsKey(CodeNum))
                            {
                                dicFPLData.Add(CodeNum, GetFPLDataForCHGCode(CHGCode, FPLText));
                            }
                            if (!dicCHGData.ContainsKey(CodeNum))
                            {
                                dicCHGData.Add(CodeNum, GetCHGDataForCHGCode(CHGCode, CHGText));
                            }
                        }
                    }
                    foreach (int CodeNum in dicFPLData.Keys)
                    {
                        if (dicCHGData.ContainsKey(CodeNum))
                        {
                            // Empty values are skipped because replacing an empty string throws. A
                            // field that GetCHGDataForCHGCode cannot read comes back empty and is kept.
                            if ((dicFPLData[CodeNum] != "") & (dicCHGData[CodeNum] != ""))
                            {
                                rtn = rtn.Replace(dicFPLData[CodeNum], dicCHGData[CodeNum]);
                            }
                        }
                    }
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Works like the CHG version: it isolates the text from "(FPL-" onward, applies the DLA
        /// time, and writes it back into the same item, which it then returns.
        /// </summary>
        private FPLMessage ModifyFPLWithDLA(FPLMessage FPL, FPLMessage DLAItem)
        {
            FPLMessage rtn;
            string strToRemove = "";
            string strFPL = "";
            string strDLA = "";
            try
            {
                rtn = FPL;
                if (rtn.Type.ToUpper() == FPLMessageType.ACK.ToString())
                {
                    if (rtn.Text.IndexOf("(FPL-") >= 0)
                    {
                        strFPL = rtn.Text.Substring(rtn.Text.IndexOf("(FPL-"));
                        strToRemove = strFPL;
                    }
                }
                else if (rtn.Type.ToUpper() == FPLMessageType.FPL.ToString())
                {
                    if (rtn.Text.IndexOf("(FPL-") >= 0)
                    {
                        strFPL = rtn.Text.Substring(rtn.Text.IndexOf("(FPL-"));
                        strToRemove = strFPL;
                    }
                }
                strDLA = DLAItem.Text;
                strFPL = ModifyFPLWithDLA(strFPL, strDLA);
                rtn.Text = rtn.Text.Replace(strToRemove, strFPL);
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Takes nine characters from the second dash of the DLA, a dash and eight characters, as
        /// the new departure block. It finds the first place in the plan where the same dash and
        /// four characters occur and replaces the nine characters there. Plan text without "(FPL"
        /// comes back unchanged.
        /// </summary>
        private string ModifyFPLWithDLA(string FPLText, string DLAText)
        {
            try
            {
                string rtn = FPLText;
                if (string.IsNullOrEmpty(DLAText))
                {
                    return rtn;
                }
                //CA4E1613-...
                var idx = DLAText.IndexOf("-");
                idx = DLAText.IndexOf("-", idx + 1);
                //Validate index @ 2nd dash.
                if (idx <= 0) { return rtn; }
                //Validate string after index @ 2nd dash.
                if (DLAText.Length < (idx + 9)) { return rtn; }
                //Premise is for old FPL gets updated with new DLA EOBT.
                var EOBTTime = DLAText.Substring(idx, 9);

                //Assuming there is a Flight Plan There.
                if (!string.IsNullOrEmpty(rtn) && rtn.IndexOf("(FPL") >= 0)
                {
                    // Example: DLA "(DLA-ABC123-EGLL1000-EDDF)" has its second dash at 11, giving
                    // "-EGLL1000". Its first five characters find "-EGLL0930" in the plan, which
                    // Replace turns into "-EGLL1000".
                    idx = rtn.IndexOf(EOBTTime.Substring(0, 5));
                    if (idx < 0) { return rtn; }
                    //Validate string after index.
                    if (rtn.Length < (idx + 9)) { return rtn; }
                    string EOBTDataToRemove = rtn.Substring(idx, 9);
                    //Replace and return this. (EOBTTime)
                    rtn = rtn.Replace(EOBTDataToRemove, EOBTTime);
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Reads the value after the first occurrence of CHGCode, up to the next dash or ")". If
        /// the code is the last text in the string, the length check leaves the result "". Unlike
        /// the other methods, any exception here gives "" instead of being rethrown.
        /// </summary>
        private string GetCHGDataForCHGCode(string CHGCode, string CHGText)
        {
            string rtn = "";
            try
            {
                if (CHGText.IndexOf(CHGCode) >= 0)
                {
                    int idx1 = CHGText.IndexOf(CHGCode) + CHGCode.Length;
                    if (CHGText.Length > idx1)
                    {
                        int idx2 = CHGText.IndexOf("-", idx1);
                        if (idx2 < 0)
                        {
                            idx2 = CHGText.IndexOf(")", idx1);
                        }
                        // A leading dash is added so the value lines up with the FPL field
                        // extracted by GetFPLDataForCHGCode. When neither a dash nor ")" follows,
                        // idx2 is -1, Substring throws, and the catch returns an empty string.
                        rtn = "-" + CHGText.Substring(idx1, (idx2 - idx1));
                    }
                }
                return rtn;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reverses GetNONICAOCancelstring. When the field after the callsign is eight characters,
        /// it removes the four characters that follow its first four, then cuts everything from
        /// "-DOF/" up to the next ")". Example: "(CNL-ABC123-EGLL0930-EDDF-DOF/123456)" becomes
        /// "(CNL-ABC123-EGLL-EDDF)".
        /// </summary>
        public string GetICAOCancelstring(string CNLString)
        {
            string CNLText = CNLString;
            try
            {
                int idx = CNLText.IndexOf("(CNL-");
                if (idx >= 0)
                {
                    idx = CNLText.IndexOf("-", CNLText.IndexOf("(CNL-") + "(CNL-".Length); //3rd -

                    if (idx >= 0)
                    {
                        int idx1 = CNLText.IndexOf("-", idx + 1);    // 4th -
                        if (idx1 - idx == 9) CNLText = CNLText.Remove(idx + 5, 4);
                    }
                    idx = CNLText.IndexOf("-DOF/");
                    if (idx >= 0)
                    {
                        int idx1 = CNLText.IndexOf(")", idx + 1);
                        if (idx1 >= 0)
                        {
                            if (idx1 > idx) CNLText = CNLText.Remove(idx, idx1 - idx);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Plain rethrow keeps the original exception type and stack, unlike the wrapping
                // used elsewhere in the class.
                throw;
            }
            return CNLText;
        }
    }
}
