/*
 * Turns strings into hexadecimal text and back, using the trimmed, sorted characters of the
 * application's company name as key. Encryption adds a key character's code to each source
 * character's code, using the key code minus one on every third character, and writes each sum as
 * hex digits. Decryption reads the text in two-digit pairs and subtracts the same amounts. Both
 * methods walk the key backwards from its last character and wrap back to the end, so they must
 * keep the same key order and the same every-third rule.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Collections;
namespace VeldeRel
{
	public class bcCrypto
	{
		
		/// <summary>
		/// Holds the key characters in sorted order, filled once by the constructor. An empty
		/// company name leaves it empty, and then both methods throw on their first key lookup for
		/// any non-empty input.
		/// </summary>
		System.Collections.ArrayList arrPr;
		
		public bcCrypto()
		{
			GetPr();
		}
		private void GetPr()
		{
			try
			{
				arrPr = new System.Collections.ArrayList();
				string strTemp = Application.CompanyName.Trim().ToString();
				arrPr.AddRange(strTemp.ToCharArray());
				arrPr.Sort();
			}
			catch (System.Exception excep)
			{
				throw excep;
			}
		}
		/// <summary>
		/// Worked step: source 'A' (65) with key character 'a' (97) gives 162, written as "A2".
		/// intk cycles through 0, 1 and 2, so the characters at indexes 2, 5, 8 and so on use the
		/// key code minus one. intJ counts down through the key and wraps back to its end.
		/// </summary>
		public string EncryptString(string strSource)
		{
			int intI, intJ;
			string sReturn = "";
			string sHex = "";
			short intk = 0;
			try
			{
				intJ = arrPr.Count;
                for (intI = 0; intI <= strSource.Length - 1; intI++)
				{
					if (intk < 2)
					{
                        sHex = Conversion.Hex(Strings.AscW(strSource[intI]) + Strings.AscW((char)arrPr[intJ - 1]));
						intk++;
					}
					else
					{
                        sHex = Conversion.Hex(Strings.AscW(strSource[intI]) + (Strings.AscW((char)arrPr[intJ - 1]) - 1));
						intk = 0;
					}
					// PadLeft keeps a sum below 16 at two digits, so 10 is written as "0A" and the
					// pair reading in DecryptString stays aligned.
					sReturn += sHex.PadLeft(2, Convert.ToChar("0"));
					intJ--;
					if (intJ <= 0)
					{
						intJ = arrPr.Count;
					}
				}
			}
			catch (System.Exception excep)
			{
				sReturn = "";
				throw excep;
			}
			
			return sReturn;
		}
		
		/// <summary>
		/// Reverses EncryptString. Strings.Mid is 1-based, so intI starts at 1 and steps by 2 over
		/// each hex pair, subtracting the key code (minus one on every third pair) in the same key
		/// order. An empty input returns null, because sReturn starts as null and nothing is
		/// appended to it.
		/// </summary>
		public string DecryptString(string strSource)
		{
			int intI, intJ;
			string sReturn = null;
			short intk = 0;
			try
			{
				intJ = arrPr.Count;
				for (intI = 1; intI <= strSource.Length; intI += 2)
				{
					if (intk < 2)
					{
                        sReturn += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, intI, 2)) - Strings.AscW((char)arrPr[intJ - 1]))).ToString();
						intk++;
					}
					else
					{
                        sReturn += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, intI, 2)) - (Strings.AscW((char)arrPr[intJ - 1]) - 1))).ToString();
						intk = 0;
					}
					intJ--;
					if (intJ <= 0)
					{
						intJ = arrPr.Count;
					}
				}
			}
			catch (System.Exception excep)
			{
				sReturn = "";
				throw excep;
			}
			return sReturn;
		}
		/// <summary>
		/// Parses hex digits without a prefix, in either case; characters other than 0-9 and A-F
		/// are skipped, not rejected. For "A2": 'A' gives 65-55=10, then 10*16+2=162.
		/// </summary>
		private static int UnHex(string strR)
		{
			int UnHexValue = 0;
			try
			{
				strR = Strings.UCase(strR);
				for (int ix = 1; ix <= Strings.Len(strR); ix++)
				{
					string s = Strings.Mid(strR, ix, 1);
                    string s1 = s;
                    switch (s1) {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
				        case "F":
                            UnHexValue = 16 * UnHexValue + (Strings.AscW(s) - Strings.AscW("7"));
                            break;
                        case "0":
                        case "1":
                        case "2":
                        case "3":
                        case "4":
                        case "5":
                        case "6":
                        case "7":
                        case "8":
                        case "9":
                            UnHexValue = 16 * UnHexValue + (int)Conversion.Val(s);
                            break;
                    }
				}
			}
			catch (System.Exception excep)
			{
				throw excep;
			}
			return UnHexValue;
		}
	}
}
