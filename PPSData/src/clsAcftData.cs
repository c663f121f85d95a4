/*
 * Loads an .ac6 file from the current account's assets folder as a run of 1000-byte records, keyed
 * 1, 2, 3 and so on in Configurations. Different facts come from different records: name, tail
 * number, cost, route type and ETOPS/EROPS values from record 1; ident and the flight-plan text
 * fields from record 2; MTOW from record 3; flight levels from record 10; speeds from record 12.
 * Load runs only while Configurations is empty, and it sets Speed, Name, Ident and Tailnumber
 * after all records are read. Most getters index Configurations directly, so calling them before a
 * successful Load throws.
 */
using SelnoTix.Legacy;
using ASInterfaces.UserInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PPSData
{
    public class clsAcftData
    {
        /// <summary>
        /// Backing field for CurrentUser. It is filled on the first read if no user was set.
        /// </summary>
        private IUser pCurrentUser;

        /// <summary>
        /// Keys are consecutive from 1 in file order. Each value owns a copy of its record's bytes.
        /// </summary>
        public Dictionary<int, clsAcftConfiguration> Configurations = new Dictionary<int, clsAcftConfiguration>();
        public string Name { get; set; } = "";

        public string Ident { get; set; } = "";

        public string Tailnumber { get; set; } = "";

        public clsAcftData() { }

        public clsAcftData(IUser User) : this()
        {
            CurrentUser = User;
        }

        /// <summary>
        /// Once at least three records are loaded, key 3 exists because keys run consecutively from
        /// 1.
        /// </summary>
        public int MTOW { get { if ((Configurations != null) && (Configurations.Count > 0) && (Configurations.Count >= 3)) { return Configurations[3].MTOW; } else return 0; } }

        public double Speed { get; set; }

        /// <summary>
        /// Asks PPS2CBSettings only once; after that the cached user is returned until it is
        /// replaced by the setter.
        /// </summary>
        public IUser CurrentUser { get { if (pCurrentUser == null) { pCurrentUser = PPS2CBSettings.GetCurrentUser(); } return pCurrentUser; } set { pCurrentUser = value; } }

        /// <summary>
        /// Joins the non-blank parts with " - ". For example, Ident "A1", Tailnumber "T9" and Name
        /// "Trainer" give "A1 - T9 - Trainer"; with only Name set, it gives "Trainer".
        /// </summary>
        public string UniqueId
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(Ident))
                {
                    sb.Append(Ident);
                }

                if (!string.IsNullOrWhiteSpace(Tailnumber))
                {
                    if (sb.Length == 0) { sb.Append(Tailnumber); } else { sb.Append(" - " + Tailnumber); }
                }

                if (!string.IsNullOrWhiteSpace(Name))
                {
                    if (sb.Length == 0) { sb.Append(Name); } else { sb.Append(" - " + Name); }
                }

                return sb.ToString();
            }
        }

        public void Load(string AcftId)
        {
            Load(CurrentUser, AcftId);
        }

        /// <summary>
        /// A second call does nothing once any record is loaded, even with a different AcftId.
        /// </summary>
        public void Load(IUser user, string AcftId)
        {
            int Increment = 1000;
            try
            {
                if (Configurations.Count == 0)
                {
                    // The file name is AcftId plus ".ac6" in the assets folder of
                    // user.CurrentAccount. user must not be null.
                    string StrFilename = System.IO.Path.Combine(PPS2CBSettings.get_AssetsDir(user.CurrentAccount), AcftId + ".ac6");
                    byte[] bArr = LoadByteArray(StrFilename);
                    byte[] recordBytes = new byte[Increment];
                    int Pos = 0;
                    bool b = false;
                    int i = 1;
                    while (b == false)
                    {
                        // LoadByteArray returns the file length plus one. A file under 999 bytes
                        // returns here with no records and leaves Speed and the name fields unset.
                        if (bArr.Length < Increment)
                        {
                            return;
                        } 
                        // Reusing recordBytes is fine because the clsAcftConfiguration constructor
                        // copies the bytes into its own array.
                        Array.Copy(bArr, Pos, recordBytes, 0, Increment);
                        clsAcftConfiguration Config = new clsAcftConfiguration(recordBytes);
                        Configurations.Add(i, Config);
                        i++;
                        Pos = Pos + Increment;
                        recordBytes.Initialize();
                        // The loop stops once fewer than six bytes remain. Example: a 13000-byte
                        // file gives a 13001-byte buffer; after 13 records Pos is 13000, which is
                        // at least 12996, so 13 records are loaded. Up to four stray trailing
                        // bytes are tolerated; more than that, short of a full record, make the
                        // next Array.Copy throw.
                        if (Pos >= bArr.Length - 5)
                        {
                            b = true;
                        }
                    }

                    // Needs records 10 and 12. A file with fewer than 12 records throws here after
                    // Configurations has already been filled, so a later Load call will not retry.
                    Speed = GetCruiseSpeed(250);
                    Name = GetName();
                    Ident = GetIdent();
                    Tailnumber = GetTailnumber();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Throws when the name is empty or the file does not exist. Both cases are wrapped with
        /// the message "PPSData - clsDatFile".
        /// </summary>
        public byte[] LoadByteArray(string filename)
        {
            byte[] bArr = new byte[1];
            try
            {
                if (string.IsNullOrEmpty(filename))
                    throw new Exception("The filename is missing");

                if (!System.IO.File.Exists(filename))
                    throw new Exception("The file " + filename + " doesn't exist.\r\nThe file is required for the program to start.");

                using (System.IO.FileStream fs = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    // The buffer is one byte longer than the file, and that last byte stays zero;
                    // Load's length checks take this extra byte into account.
                    bArr = new byte[(int)fs.Length + 1];
                    fs.Read(bArr, 0, bArr.Length);
                }
                return bArr;
            }
            catch (Exception Ex)
            {
                throw new Exception("PPSData - clsDatFile", Ex);
            }
        }

        /// <summary>
        /// Walks record 10's flight-level table and picks the index whose level is nearest
        /// FlightLevel, then returns record 12's speed at that index. Trace with levels 100, 200,
        /// 300 at keys 1 to 3: for 250, key 3 is above it and ties at a distance of 50 with 200, so
        /// index 3 is used; for 220, 200 is nearer (20 against 80), so index 2 is used.
        /// </summary>
        public int GetCruiseSpeed(int FlightLevel)
        {
            Dictionary<int, int> FlList;
            int idx = 0;
            int CurFL = 0;
            int PrevFL = 0;
            int LowerFL = 0;

            try
            {

                int retVal;
                if (Configurations.Count > 0)
                {
                    FlList = GetFlList();
                    foreach (int i in FlList.Keys)
                    {
                        idx = i;
                        CurFL = FlList[idx];
                        if (CurFL > 0)
                        {
                            // CurFL is the first filled level above the target; PrevFL is the last
                            // one at or below it.
                            if (CurFL > FlightLevel)
                            {
                                // When the previous filled level is nearer, idx steps back to it;
                                // otherwise (also on a tie) idx stays on the first level above FlightLevel.
                                if ((PrevFL > 0) && (Math.Abs(FlightLevel - CurFL) > Math.Abs(FlightLevel - PrevFL)))
                                {
                                    idx--;
                                    break;
                                }
                                else
                                {
                                    LowerFL = idx;
                                    break;
                                }
                            }
                            else
                            {
                                PrevFL = CurFL;
                            }
                        }
                        else
                        {
                            // A zero after a filled level ends the table, and idx steps back to
                            // the last filled key. Zeros before any filled level are skipped.
                            if (PrevFL > 0)
                            {
                                if (idx > 1)
                                {
                                    idx--;
                                }
                                break;
                            }
                        }
                    }

                    // Covers a loop that ran to the end with every level at or below the target,
                    // which uses the last key, and the step-back breaks, which left LowerFL at 0.
                    // If every entry is zero, idx ends on the last key visited.
                    if ((CurFL <= FlightLevel) | (LowerFL == 0))
                    {
                        LowerFL = idx;
                    }

                    // The index chosen in record 10's level table is the same index used in record
                    // 12's speed table.
                    retVal = GetSpeed(LowerFL);
                }
                else
                {
                    throw new Exception("No configurations in this aircraft (" + Name + ")");
                }
                return retVal;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.ToString());
            }
        }

        /// <summary>
        /// This getter and the other ETOPS/EROPS getters below read from record 1. They return 0,
        /// or an empty string for the minutes fields, when no record is loaded.
        /// </summary>
        public int GetEROPSDistance()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetEROPSDistance();
                }
                return (0);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        public int GetEROPSMinutes()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetEROPSMinutes();
                }
                return (0);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public int GetETOPSDistance0()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetETOPSDistance0();
                }
                return (0);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetETOPSMinutes0()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetETOPSMinutes0();
                }
                return ("");
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public int GetETOPSDistance1()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetETOPSDistance1();
                }
                return (0);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetETOPSMinutes1()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetETOPSMinutes1();
                }
                return ("");
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public int GetETOPSDistance2()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetETOPSDistance2();
                }
                return (0);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetETOPSMinutes2()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetETOPSMinutes2();
                }
                return ("");
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Throws, wrapped, when fewer than ten records are loaded.
        /// </summary>
        public Dictionary<int, int> GetFlList()
        {
            try
            {

                return (Configurations[10].FlList);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Reads from record 12, so it needs at least twelve records.
        /// </summary>
        private int GetSpeed(int FlIndex)
        {
            try
            {
                return (Configurations[12].GetSpeed(FlIndex));
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Like the single-field readers below, it takes a fixed ASCII slice of record 2 and drops
        /// NULs and trims. It throws if record 2 is missing.
        /// </summary>
        public string GetTOF()
        {
            int Start = 8;
            int Length = 1;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }

        public string GetRules()
        {
            int Start = 7;
            int Length = 1;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        /// <summary>
        /// Reads three 54-byte fields at offsets 74, 128 and 182, plus one at 480. They are
        /// appended in the order 74, 182, 128, 480, joined by spaces, with empty fields skipped.
        /// </summary>
        public string GetOtherInfo()
        {
            int Length = 54;
            byte[] bArr = new byte[Length];
            string Str1, Str2, Str3, Str4;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int Start = 0;

            try
            {
                Start = 74;
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                Str1 = Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim();
                Str1 = Str1.Replace("\0", "").Trim();
                Array.Clear(bArr, 0, bArr.Length);

                Start = 74 + Length;
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                Str3 = Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim();
                Str3 = Str3.Replace("\0", "").Trim();
                Array.Clear(bArr, 0, bArr.Length);


                Start = 74 + 2 * Length;
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                Str2 = Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim();
                Str2 = Str2.Replace("\0", "").Trim();
                Array.Clear(bArr, 0, bArr.Length);

                Start = 480;
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                Str4 = Encoding.ASCII.GetString(bArr);
                Str4 = Str4.Replace("\0", "").Trim();

                if (!string.IsNullOrEmpty(Str1)) { sb.AppendFormat("{0}", Str1); }
                if (!string.IsNullOrEmpty(Str2)) { sb.AppendFormat(" {0}", Str2); }
                if (!string.IsNullOrEmpty(Str3)) { sb.AppendFormat(" {0}", Str3); }
                if (!string.IsNullOrEmpty(Str4)) { sb.AppendFormat(" {0}", Str4); }

                return sb.ToString().Trim();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        public string GetACType()
        {
            int Start = 9;
            int Length = 4;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }

        /// <summary>
        /// Uses the 60 bytes at offset 420. If those are blank it falls back to 12 bytes at offset
        /// 14. The cleared buffer keeps its 60-byte size, so its zero tail is removed with the
        /// NULs.
        /// </summary>
        public string GetEquip()
        {
            string Str = "";
            int Start = 420;
            int Length = 60;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                Str = Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim();
                if (string.IsNullOrEmpty(Str))
                {
                    Array.Clear(bArr, 0, bArr.Length);
                    Start = 14;
                    Length = 12;
                    Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                    Str = Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

            return Str;
        }

        public string GetWTC()
        {
            int Start = 13;
            int Length = 1;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }

        /// <summary>
        /// Same fallback pattern: 20 bytes at offset 400, or else the single byte at offset 26.
        /// </summary>
        public string GetSSR()
        {
            string Str = "";
            int Start = 400;
            int Length = 20;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                Str = Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim();
                if (string.IsNullOrEmpty(Str))
                {
                    Array.Clear(bArr, 0, bArr.Length);
                    Start = 26;
                    Length = 1;
                    Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                    Str = Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

            return Str;
        }

        public string GetRadio()
        {
            int Start = 27;
            int Length = 3;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        public string GetSurv()
        {
            int Start = 30;
            int Length = 4;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        public string GetJacket()
        {
            int Start = 34;
            int Length = 4;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        public string GetDing()
        {
            int Start = 39;
            int Length = 2;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        public string GetCap()
        {
            int Start = 41;
            int Length = 3;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        public string GetCover()
        {
            int Start = 44;
            int Length = 1;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        public string GetDingColour()
        {
            int Start = 45;
            int Length = 10;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        public string GetAcftColour()
        {
            int Start = 55;
            int Length = 20;
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Configurations[2].Data, Start, bArr, 0, Length);
                return (Encoding.ASCII.GetString(bArr).Replace("\0", "").Trim());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetName()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetName();
                }
                else
                {
                    return ("");
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        public string GetTailnumber()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetTailnumber();
                }
                return ("");
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Ident comes from record 2, unlike Name and Tailnumber, which come from record 1. It
        /// throws if record 2 is missing.
        /// </summary>
        public string GetIdent()
        {
            try
            {
                return Configurations[2].GetIdent();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Returns -1 when record 1 is missing, so callers can tell that case apart from a zero
        /// cost.
        /// </summary>
        public float GetCostPrHour()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetCostPrHour();
                }
                return (-1);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Returns the text "-1" when record 1 is missing.
        /// </summary>
        public string GetRouteType()
        {
            try
            {
                if (Configurations.ContainsKey(1))
                {
                    return Configurations[1].GetRouteType();
                }
                return ((-1).ToString());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
    }
}
