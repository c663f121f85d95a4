/*
 * Converts text to and from a Base64-style form marked with a leading #, built by hand from an
 * alphabet string, a 256-entry decode table and byte-shift helpers; there is also a plain Base64
 * helper over ASCII bytes. ASEncode and ASDecode wrap EncodeStr64 and DecodeStr64, which group
 * characters in threes and symbols in fours through EncodeQuantum and DecodeQuantum. Each
 * character is treated as one byte code taken from Strings.Asc. DecodeStr64 rebuilds the shared
 * decode table on every call before using it.
 */
using Microsoft.VisualBasic;
using System;
using System.Text;

namespace SelnoTix.Legacy
{
	public class Encryption
	{
		/// <summary>
		/// Turns the text into ASCII bytes and returns their standard Base64 text; characters
		/// outside ASCII become question marks before encoding.
		/// </summary>
		public static string EncodeToURL(string input)
		{
			byte[] bytesToEncode = new ASCIIEncoding().GetBytes(input);
			string encodedText = Convert.ToBase64String(bytesToEncode);
			return encodedText;
		}

		public static string DecodeFromURL(string input)
		{
			return input;
		}

		public static string ASEncode(string ClearText)
		{
			// Scrambled text is marked with a leading [#]
			return "#" + EncodeStr64(ref ClearText);
		}

		public static string ASDecode(string ScrambleText)
		{
			// Null or empty input is returned as given, and text without the leading marker is
			// taken as plain and also returned unchanged.
			if (Strings.Len(ScrambleText) < 1)
				return ScrambleText;
			// Scrambled text is marked with a leading [#]
			if (Strings.Mid(ScrambleText, 1, 1) == "#")
			{
				string sData = Strings.Mid(ScrambleText, 2);
				return DecodeStr64(ref sData);
			}
			return ScrambleText;
		}

		/// <summary>
		/// Encodes each full group of three characters into four symbols. Any one or two leftover
		/// characters are then encoded with zero bytes filling out the group, and the unused
		/// symbols are replaced with =. For a 5-character input, one full group gives 4 symbols and
		/// the 2 leftovers give 3 symbols plus =, 8 in all. Empty input gives an empty string.
		/// </summary>
		public static string EncodeStr64(ref string sInput)
		{
			string eStr64 = null;
			string sPadding = "";
			byte[] bytDatIn = new byte[3];
			short i;

			int inplen = Strings.Len(sInput);
			int j = 0;
			int l = inplen / 3;

			for (j = 0; j <= l - 1; j++)
			{
				for (i = 0; i <= 2; i++)
				{
					bytDatIn[i] = (byte)Strings.Asc(Strings.Mid(sInput, j * 3 + i + 1, 1));
				}
				eStr64 = eStr64 + EncodeQuantum(ref bytDatIn);
			}

			switch (inplen % 3)
			{
				case 0:
					{
						sPadding = "";
						break;
					}

				case 1:
					{
						bytDatIn[0] = (byte)Strings.Asc(Strings.Mid(sInput, inplen, 1));
						bytDatIn[1] = 0;
						bytDatIn[2] = 0;
						sPadding = EncodeQuantum(ref bytDatIn);
						sPadding = Strings.Left(sPadding, 2) + "==";
						break;
					}

				case 2:
					{
						bytDatIn[0] = (byte)Strings.Asc(Strings.Mid(sInput, inplen - 1, 1));
						bytDatIn[1] = (byte)Strings.Asc(Strings.Mid(sInput, inplen, 1));
						bytDatIn[2] = 0;
						sPadding = EncodeQuantum(ref bytDatIn);
						sPadding = Strings.Left(sPadding, 3) + "=";
						break;
					}
			}

			return eStr64 + sPadding;
		}

		/// <summary>
		/// Maps each character to its 6-bit value and decodes every complete set of four into three
		/// characters. For each = (value 64) in the fourth or third place, one trailing character
		/// is dropped. Values left over after the last complete set of four are ignored.
		/// </summary>
		public static string DecodeStr64(ref string sEncoded)
		{
			string dData;
			byte[] bytDat = new byte[4];
			byte bytInp;
			short i = 0;

			dData = "";
			MakeDecTab();
			int sLen = Strings.Len(sEncoded);
			for (int j = 1; j <= sLen; j++)
			{
				bytInp = (byte)Strings.Asc(Strings.Mid(sEncoded, j, 1));
				bytInp = (byte)aDecTab[bytInp];
				if (bytInp >= 0)
				{
					bytDat[i] = bytInp;
					i = (short)(i + 1);
					if (i == 4)
					{
						dData = dData + DecodeQuantum(ref bytDat);
						if (bytDat[3] == 64)
							dData = Strings.Left(dData, Strings.Len(dData) - 1);
						if (bytDat[2] == 64)
							dData = Strings.Left(dData, Strings.Len(dData) - 1);
						i = 0;
					}
				}
			}

			return dData;
		}

		/// <summary>
		/// Turns three bytes into four characters of sEncTab, each picked by a 6-bit index plus
		/// one, because Strings.Mid is 1-based.
		/// </summary>
		private static string EncodeQuantum(ref byte[] b)
		{
			string eQuant = "";

			short t;
			short s = 2;
			t = (short)(SHR(b[0], ref s) & 63);
			t = 63;
			eQuant = eQuant + Strings.Mid(sEncTab, t + 1, 1);

			s = 4;
			short sh = 4;
			t = (short)(SHL((byte)(b[0] & 3), ref s) | SHR(b[1], ref sh) & 15);
			eQuant = eQuant + Strings.Mid(sEncTab, t + 1, 1);

			s = 2;
			sh = 6;
			t = (short)(SHL((byte)(b[1] & 15), ref s) | SHR(b[2], ref sh) & 3);
			eQuant = eQuant + Strings.Mid(sEncTab, t + 1, 1);
			t = (short)(b[2] & 63);
			eQuant = eQuant + Strings.Mid(sEncTab, t + 1, 1);

			return eQuant;
		}

		/// <summary>
		/// Joins four 6-bit values into three 8-bit ones. The first takes all of d[0] and the top
		/// two bits of d[1]; the second takes the low four bits of d[1] and the top four of d[2];
		/// the third takes the low two bits of d[2] and all of d[3]. Each is turned back into a
		/// character by Strings.Chr.
		/// </summary>
		private static string DecodeQuantum(ref byte[] d)
		{
			string dQuant;
			int t;

			short s = 2;
			short sh = 4;
			t = SHL(d[0], ref s) | SHR(d[1], ref sh) & 3;
			dQuant = Strings.Chr(t).ToString();

			s = 4;
			sh = 2;
			t = SHL((byte)(d[1] & 15), ref s) | SHR(d[2], ref sh) & 15;
			dQuant = dQuant + Strings.Chr(t);

			s = 6;
			t = SHL((byte)(d[2] & 3), ref s) | d[3];
			dQuant = dQuant + Strings.Chr(t);

			return dQuant;
		}

		/// <summary>
		/// Fills every entry with -1, then gives A-Z the values 0-25, a-z 26-51, 0-9 52-61, + 62, /
		/// 63 and = 64. DecodeStr64 checks for the 64 to spot padding.
		/// </summary>
		private static void MakeDecTab()
		{
			short i;

			for (i = 0; i <= 255; i++)
				aDecTab[i] = -1;

			short j = 0;
			for (i = (short)Strings.Asc("A"); i <= (short)Strings.Asc("Z"); i++)
			{
				aDecTab[i] = j;
				j = (short)(j + 1);
			}

			for (i = (short)Strings.Asc("a"); i <= (short)Strings.Asc("z"); i++)
			{
				aDecTab[i] = j;
				j = (short)(j + 1);
			}

			for (i = (short)Strings.Asc("0"); i <= (short)Strings.Asc("9"); i++)
			{
				aDecTab[i] = j;
				j = (short)(j + 1);
			}

			i = (short)Strings.Asc("+");
			aDecTab[i] = j;
			j = (short)(j + 1);
			i = (short)Strings.Asc("/");
			aDecTab[i] = j;
			j = (short)(j + 1);
			i = (short)Strings.Asc("=");
			aDecTab[i] = j;
		}

		private static byte SHL(byte bytValue, ref short intShift)
		{
			// returns bytValue shifted left by intShift bits
			byte result = 0;

			// Multiplies by 2 to the power of the shift and keeps the remainder mod 256, so bits
			// pushed past bit 7 are lost: SHL(200, 2) is 800 mod 256 = 32. A shift of 0 returns
			// the value, and any shift outside 0 to 7 returns 0. The shift is passed by ref but
			// never changed.
			if (intShift > 0 & intShift < 8) 
			{
				result = (byte)Math.Round(bytValue * Math.Pow(2D, (double)intShift) % 256D);
			} 
			else if(intShift == 0) 
			{
				result = bytValue;
			}
			else 
			{
				result = 0;
			}
			return result;
		}

		private static byte SHR(byte bytValue, ref short intShift)
		{
			// returns bytValue shifted right by intShift bits
			byte result = 0;

			// Divides by 2 to the power of the shift, and the cast to byte truncates: SHR(201, 2)
			// is 50.25, giving 50.
			if (intShift > 0 & intShift < 8) 
			{
				 result = (byte)((uint)bytValue / Math.Round(Math.Pow(2D, (double)intShift)));
			} 
			else if(intShift == 0) 
			{
				result = bytValue;
			} 
			else 
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Shared by all callers and refilled by MakeDecTab at the start of each DecodeStr64 call.
		/// </summary>
		private static short[] aDecTab = new short[256];
		/// <summary>
		/// The symbol for 6-bit value n is the character at 1-based position n + 1.
		/// </summary>
		private const string sEncTab = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
	}
}
