/*
 * Keeps the state of one message exchange keyed by FPLId (message texts, flags and times), runs a
 * timeout clock, and checks the ATCAddr string against two address lists by substring search.
 * Setting CNLSent starts the clock, and ExtendTimeOut restarts it from the current time. TimeOut
 * stays false until CNLSent has been set. The "both" address check reuses the unit-address check
 * and the same list. ImageCompare decides whether two bitmaps are equal by hashing their converted
 * bytes with SHA-256 and comparing the hashes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using Microsoft.VisualBasic;

namespace ValmeTo
{
    public class clsCNLRefile
    {
        private DateTime pCNLSent;

        private List<string> pATCUnitAddressList = new List<string>();

        private List<string> pTestAddressList;

        /// <summary>
        /// Timeout window in seconds. The window is 180 seconds after CNLSent is set, or after the
        /// latest ExtendTimeOut call.
        /// </summary>
        private int pTimeOutInterval = 180;

        private DateTime pTimeOutTime;

        public int FPLId { get; set; }

        public string CNLText { get; set; }

        public string NewFPLText { get; set; }

        public bool Cancelled { get; set; }

        public DateTime CNLSent
        {
            get
            {
                return pCNLSent;
            }
            set
            {
                pCNLSent = value;
                // Assigning the send time also moves the deadline. For example, a send time of
                // 10:00:00 gives a deadline of 10:03:00.
                pTimeOutTime = pCNLSent.AddSeconds(pTimeOutInterval);
            }
        }

        public bool NewFPLFiled { get; set; }

        public DateTime FPLSent { get; set; }

        public int DelaySeconds { get; set; } = 0;


        public bool ErrorOccured { get; set; }

        public string ErrorText { get; set; }

        public string NewEOBT { get; set; } = "";


        public string ATCAddr { get; set; }

        public int DayAdd { get; set; } = 0;


        public List<string> TestAddressList
        {
            get
            {
                return pTestAddressList;
            }
            set
            {
                pTestAddressList = value;
            }
        }

        public List<string> ATCUnitAddressList
        {
            get
            {
                return pATCUnitAddressList;
            }
            set
            {
                pATCUnitAddressList = value;
            }
        }

        public bool TimeOut
        {
            get
            {
                // pTimeOutTime also defaults to MinValue, which is always in the past. This guard
                // keeps TimeOut false until CNLSent has been assigned.
                if (pCNLSent == DateTime.MinValue)
                {
                    return false;
                }
                if (pTimeOutTime < DateTime.Now)
                {
                    return true;
                }
                return false;
            }
        }

        public DateTime MaxMsgDate { get; set; }

        public DateTime AckReceived { get; set; }

        public clsCNLRefile(int FPLId)
        {
            this.FPLId = FPLId;
        }

        public void ExtendTimeOut()
        {
            try
            {
                // The window is counted from now, not from CNLSent, so each call grants another
                // full window.
                pTimeOutTime = DateTime.Now.AddSeconds(pTimeOutInterval);
            }
            catch
            {
            }
        }

        public bool ATCAddrContainsTestAddress()
        {
            try
            {
                if (pTestAddressList != null)
                {
                    foreach (string testAddress in pTestAddressList)
                    {
                        // This is a plain substring search. An empty entry in the list matches any
                        // ATCAddr. A null ATCAddr throws, which ends in the message box and a
                        // false result.
                        if (ATCAddr.IndexOf(testAddress) >= 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
                return false;
            }
        }

        public bool ATCAddrContainsATCUnitAddresses()
        {
            try
            {
                if (pATCUnitAddressList != null)
                {
                    foreach (string atcUnitAddress in pATCUnitAddressList)
                    {
                        // Matching works the same way as in the test-address check. The first unit
                        // address found anywhere in ATCAddr is enough to return true.
                        if (ATCAddr.IndexOf(atcUnitAddress) >= 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
                return false;
            }
        }

        public bool ATCAddrContainsBothATCUnitAddressesAndOthers()
        {
            string addrTest = "";
            try
            {
                // Without at least one unit address there is nothing to strip, so the method
                // returns false whatever else the string holds.
                if (!ATCAddrContainsATCUnitAddresses())
                {
                    return false;
                }
                if (pATCUnitAddressList != null)
                {
                    addrTest = ATCAddr;
                    foreach (string atcUnitAddress in pATCUnitAddressList)
                    {
                        if (addrTest.IndexOf(atcUnitAddress) >= 0)
                        {
                            // Every occurrence of each matched unit address is removed. For
                            // example, ATCAddr "AAAA BBBB" with the list ["AAAA"] leaves " BBBB".
                            addrTest = addrTest.Replace(atcUnitAddress, "");
                        }
                    }
                }
                // Any text left after trimming must be some other address. " BBBB" trims to
                // "BBBB", so the method returns true, while "AAAA" alone would leave nothing and
                // return false.
                if (!string.IsNullOrEmpty(addrTest.Trim()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString());
                return false;
            }
        }
    }
    public class ImageCompare
    {
        public bool Compare(Bitmap bmp1, Bitmap bmp2)
        {
            bool result = false;
            ImageConverter imageConverter;
            // Bitmaps of different sizes are reported unequal without converting or hashing them.
            if (bmp1.Size != bmp2.Size)
            {
                result = false;
            }
            else
            {
                imageConverter = new ImageConverter();
                byte[] bytes1 = new byte[2];
                byte[] bytes2 = new byte[2];
                Type type = bytes1.GetType();
                // ImageConverter turns each bitmap into a byte array, and that array is what gets
                // hashed. The two-byte arrays allocated above serve only to supply the byte[]
                // type.
                bytes1 = (byte[])imageConverter.ConvertTo(bmp1, type);
                bytes2 = (byte[])imageConverter.ConvertTo(bmp2, type);
                SHA256Managed sha256 = new SHA256Managed();
                byte[] hash1 = sha256.ComputeHash(bytes1);
                byte[] hash2 = sha256.ComputeHash(bytes2);
                int index = 0;
                // Both hashes are 32 bytes long. The loop stops at the first differing byte and
                // leaves index below 32 there.
                while (index < hash1.Length & index < hash2.Length)
                {
                    if (hash1[index] != hash2[index])
                    {
                        result = false;
                        break;
                    }
                    index++;
                }
                // This assignment decides the result, so the false set inside the loop is
                // overwritten here. Index reaches 32 only when every hash byte matched.
                result = index == hash1.Length && index == hash2.Length;
            }
            return result;
        }
    }
}
