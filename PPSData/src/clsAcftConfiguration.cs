/*
 * Holds one 1000-byte binary record and reads fields from it at fixed byte offsets. Text fields
 * are ASCII with NUL bytes removed and trimmed, and numeric fields are either raw Int16 or Single
 * values or 4-character ASCII numbers. On construction the record is copied and two ten-entry
 * tables, keyed 1 to 10, are decoded from it. clsAcftData chooses which record each getter is
 * called on. Errors are rethrown as plain Exception objects whose message is the full text of the
 * original.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Text;

namespace PPSData
{
    public class clsAcftConfiguration
    {
        /// <summary>
        /// Always 1000 bytes. Shorter input leaves the tail as zeros, so string getters over that
        /// area return empty strings.
        /// </summary>
        private byte[] _Data = new byte[1000];

        /// <summary>
        /// Filled by MakeFlList with keys 1 to 10. It stays empty when the parameterless
        /// constructor is used.
        /// </summary>
        public Dictionary<int, int> FlList { get; private set; } = new Dictionary<int, int>();

        /// <summary>
        /// Filled by MakeSpeedList with keys 1 to 10, read through GetSpeed.
        /// </summary>
        public Dictionary<int, int> SpeedList { get; private set; } = new Dictionary<int, int>();

        public clsAcftConfiguration()
        {}

        public clsAcftConfiguration(byte[] Data) : this()
        {
            Initialize(Data);
        }

        /// <summary>
        /// Input longer than 1000 bytes makes Array.Copy throw. Both tables are built here once,
        /// since Dictionary.Add would throw on a second pass.
        /// </summary>
        private void Initialize(byte[] Data)
        {
            try
            {
                Array.Copy(Data, 0, _Data, 0, Data.Length);
                MakeFlList();
                MakeSpeedList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void MakeFlList()
        {
            int i, Pos;
            byte[] bArr = new byte[2];

            try
            {
                for (i = 1; i <= 10; i++)
                {
                    // Entries are 30 bytes apart starting at offset 99: i = 1 gives 99, i = 2
                    // gives 129, and i = 10 gives 369. Each is a 2-byte Int16.
                    Pos = 100 + (((i * 30) - 30)) - 1;
                    Array.Copy(_Data, Pos, bArr, 0, bArr.Length);
                    int idx = ByteArrayToshort(bArr);
                    FlList.Add(i, idx);
                    bArr.Initialize();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        private void MakeSpeedList()
        {
            int i, Pos;
            byte[] bArr = new byte[2];

            try
            {
                for (i = 1; i <= 10; i++)
                {
                    // The same scheme with a 40-byte step: i = 1 gives 99, i = 2 gives 139, and i
                    // = 10 gives 459.
                    Pos = 100 + (((i * 40) - 40)) - 1;
                    Array.Copy(_Data, Pos, bArr, 0, bArr.Length);
                    int idx = ByteArrayToshort(bArr);
                    SpeedList.Add(i, idx);
                    bArr.Initialize();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the internal array itself, so writes through it change what every getter reads.
        /// </summary>
        public byte[] Data { get { return _Data; } }

        /// <summary>
        /// Rounds with the default to-even rule, so 2500.5 gives 2500 and 2501.5 gives 2502.
        /// </summary>
        public int MTOW { get { return (int)Math.Round(Math.Round(GetMaxTakeoffMass(), 0)); } }

        private float ByteArrayToSingle(byte[] Arr)
        {
            try
            {
                return (BitConverter.ToSingle(Arr, 0));
            }
            catch (Exception x)
            {
                throw new Exception("PPSData - clsAcftConfiguration", x);
            }

        }
        private int ByteArrayToInteger(byte[] Arr)
        {
            try
            {
                return (BitConverter.ToInt32(Arr, 0));
            }
            catch (Exception x)
            {
                throw new Exception("PPSData - clsAcftConfiguration", x);
            }

        }
        /// <summary>
        /// BitConverter reads in the machine's byte order. Arr must hold at least two bytes.
        /// </summary>
        private short ByteArrayToshort(byte[] Arr)
        {
            try
            {
                return (BitConverter.ToInt16(Arr, 0));
            }
            catch (Exception x)
            {
                throw new Exception("PPSData - clsAcftConfiguration", x);
            }

        }

        /// <summary>
        /// Valid keys are 1 to 10. Any other key throws KeyNotFoundException, which is wrapped.
        /// </summary>
        public int GetSpeed(int FlIndex)
        {
            try
            {
                return (SpeedList[FlIndex]);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetIdent()
        {
            int Start = 0;
            int Length = 7;
            try
            {
                return (GetStringValueFromData(Start, Length));
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Reads the 4 bytes at offset 4 as a Single.
        /// </summary>
        public float GetMaxTakeoffMass()
        {
            int Start = 4;
            int Length = 4;
            try
            {
                return (GetSingleValueFromData(Start, Length));
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetName()
        {
            int Start = 99;
            int Length = 20;
            try
            {
                return (GetStringValueFromData(Start, Length));
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public float GetCostPrHour()
        {
            int Start = 132;
            int Length = 4;
            try
            {
                return (GetSingleValueFromData(Start, Length));
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetRouteType()
        {
            int Start = 160;
            int Length = 1;
            try
            {
                return (GetStringValueFromData(Start, Length));
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Reads 4 ASCII characters at offset 187. TryParse leaves idx at 0 when the text is blank
        /// or not a number, so those cases return 0 rather than throwing.
        /// </summary>
        public int GetEROPSDistance()
        {
            int idx;
            int Start = 187;
            int Length = 4;
            try
            {
                int.TryParse(GetStringValueFromData(Start, Length), out idx);
                return idx;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public int GetEROPSMinutes()
        {
            int idx;
            int Start = 191;
            int Length = 4;
            try
            {
                int.TryParse(GetStringValueFromData(Start, Length), out idx);
                return idx;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public int GetETOPSDistance0()
        {
            int idx;
            int Start = 398;
            int Length = 4;
            try
            {
                int.TryParse(GetStringValueFromData(Start, Length), out idx);
                return idx;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Returns the raw 4 characters at offset 394 without parsing. Minutes and distance come in
        /// pairs 8 bytes apart: minutes at 394, 402 and 410, distance 4 bytes later at 398, 406 and
        /// 414.
        /// </summary>
        public string GetETOPSMinutes0()
        {
            string Str;
            int Start = 394;
            int Length = 4;
            try
            {
                Str = GetStringValueFromData(Start, Length);
                return Str;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public int GetETOPSDistance1()
        {
            int idx;
            int Start = 406;
            int Length = 4;
            try
            {
                int.TryParse(GetStringValueFromData(Start, Length), out idx);
                return idx;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetETOPSMinutes1()
        {
            string Str;
            int Start = 402;
            int Length = 4;
            try
            {
                Str = GetStringValueFromData(Start, Length);
                return Str;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public int GetETOPSDistance2()
        {
            int idx;
            int Start = 414;
            int Length = 4;
            try
            {
                int.TryParse(GetStringValueFromData(Start, Length), out idx);
                return idx;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetETOPSMinutes2()
        {
            string Str;
            int Start = 410;
            int Length = 4;
            try
            {
                Str = GetStringValueFromData(Start, Length);
                return Str;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        public string GetTailnumber()
        {
            int Start = 212;
            int Length = 10;
            try
            {
                return (GetStringValueFromData(Start, Length));
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Start + Length must stay within the 1000 bytes, or Array.Copy throws. Embedded NULs are
        /// stripped before trimming, so a field padded with zeros or spaces comes back as its text
        /// alone.
        /// </summary>
        private string GetStringValueFromData(int Start, int Length)
        {
            string Str = "";
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Data, Start, bArr, 0, Length);
                Str = Encoding.ASCII.GetString(bArr);
                Str = Str.Replace("\0", "").Trim();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return Str;
        }

        /// <summary>
        /// The Single is turned into text and converted back with the Visual Basic Conversions
        /// helper before it is returned.
        /// </summary>
        private float GetSingleValueFromData(int Start, int Length)
        {
            string Str = "";
            byte[] bArr = new byte[Length];
            try
            {
                Array.Copy(Data, Start, bArr, 0, Length);
                Str = ByteArrayToSingle(bArr).ToString();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return Conversions.ToSingle(Str);
        }
    }
}
