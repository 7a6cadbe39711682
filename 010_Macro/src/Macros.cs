/*
 * Turns a key event into a single byte by walking one long if/else-if chain over static string
 * arrays on the partial Macro class. Each array holds a hex scan code at index 3 and, in some
 * rows, a key name at index 0. GetKeyScanCode parses each row's index-3 string as base 16 on every
 * call and stops at the first row whose scan code fits, and whose name fits too where the row
 * checks it. Only that row then tests Status against S75 and S76, so row order decides the result
 * whenever several rows could accept the same input. Nothing is written; the method only reads
 * shared static fields, and the chain has no loop or cache.
 */
namespace Macro
{
	using System;
	
	public partial class Macro
	{
		/// <summary>
		/// Key is compared only in rows that test element 0 of their array; every other row ignores
		/// it, so any Key string with a fitting ScanCode matches there. Status must equal S75 or
		/// S76 exactly, because == on strings is an ordinal, case-sensitive comparison. Every value
		/// the rows can produce lies between 4 and 254, which leaves 0 free to mean that nothing
		/// was produced.
		/// </summary>
		public static byte GetKeyScanCode(string Key, string Status, int ScanCode)
		{
			// First row, scan code only. Because it is tested before everything else, a ScanCode
			// equal to B04's value gets 4 or 0x84 here whatever Key holds, and no later row is
			// examined even if it has the same scan code. Convert.ToInt32(s, 0x10) reads s as
			// hexadecimal and throws FormatException for text that is not hex, so a non-hex entry
			// in any row that is reached ends the call with an exception rather than a result.
			if (ScanCode == Convert.ToInt32(Macro.B04[3], 0x10))
			{
				// The press value is the low member of each row's pair; the release value follows.
				if (Status == Macro.S75)
					return 4;
				// 0x84 is 4 + 0x80 = 132. If Status matches neither S75 nor S76, control leaves
				// the whole else-if chain and reaches the final return 0; later rows are never
				// tried, even ones with the same scan code.
				if (Status == Macro.S76)
					return 0x84;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B59[3], 0x10) && Key == Macro.B59[0])
			{
				// This row and the next nine, B59 through B62, add a second condition, Key ==
				// element 0, so they match only when the scan code and the name both agree. When
				// the name differs, the whole else-if condition is false and the search moves on
				// to the next row. A Status mismatch works differently and stops the search. These
				// rows sit ahead of the scan-code-only rows from B05 onward, so if one of them
				// shares a scan code with a later row, a matching name wins here first.
				if (Status == Macro.S75)
					return 89;
				// 217 = 89 + 128. In every row with two branches, the release value is the press
				// value plus 128.
				if (Status == Macro.S76)
					return 217;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B5A[3], 0x10) && Key == Macro.B5A[0])
			{
				if (Status == Macro.S75)
					return 90;
				if (Status == Macro.S76)
					return 218;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B5B[3], 0x10) && Key == Macro.B5B[0])
			{
				if (Status == Macro.S75)
					return 91;
				if (Status == Macro.S76)
					return 219;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B5C[3], 0x10) && Key == Macro.B5C[0])
			{
				if (Status == Macro.S75)
					return 92;
				if (Status == Macro.S76)
					return 220;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B5D[3], 0x10) && Key == Macro.B5D[0])
			{
				if (Status == Macro.S75)
					return 93;
				if (Status == Macro.S76)
					return 221;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B5E[3], 0x10) && Key == Macro.B5E[0])
			{
				if (Status == Macro.S75)
					return 94;
				if (Status == Macro.S76)
					return 222;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B5F[3], 0x10) && Key == Macro.B5F[0])
			{
				if (Status == Macro.S75)
					return 95;
				if (Status == Macro.S76)
					return 223;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B60[3], 0x10) && Key == Macro.B60[0])
			{
				if (Status == Macro.S75)
					return 96;
				if (Status == Macro.S76)
					return 224;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B61[3], 0x10) && Key == Macro.B61[0])
			{
				if (Status == Macro.S75)
					return 97;
				if (Status == Macro.S76)
					return 225;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B62[3], 0x10) && Key == Macro.B62[0])
			{
				if (Status == Macro.S75)
					return 98;
				if (Status == Macro.S76)
					return 226;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B05[3], 0x10))
			{
				// From here to B58, rows match on scan code alone and accept any Key. Press values
				// rise with each row, starting at 5.
				if (Status == Macro.S75)
					return 5;
				if (Status == Macro.S76)
					return 0x85;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B06[3], 0x10))
			{
				if (Status == Macro.S75)
					return 6;
				// Release values are now written in decimal instead of hex. 134 is 6 + 128, the
				// same rule as 0x84 and 0x85 above.
				if (Status == Macro.S76)
					return 134;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B07[3], 0x10))
			{
				if (Status == Macro.S75)
					return 7;
				if (Status == Macro.S76)
					return 135;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B08[3], 0x10))
			{
				if (Status == Macro.S75)
					return 8;
				if (Status == Macro.S76)
					return 136;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B09[3], 0x10))
			{
				if (Status == Macro.S75)
					return 9;
				if (Status == Macro.S76)
					return 137;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B0A[3], 0x10))
			{
				if (Status == Macro.S75)
					return 10;
				if (Status == Macro.S76)
					return 138;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B0B[3], 0x10))
			{
				if (Status == Macro.S75)
					return 11;
				if (Status == Macro.S76)
					return 139;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B0C[3], 0x10))
			{
				if (Status == Macro.S75)
					return 12;
				if (Status == Macro.S76)
					return 140;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B0D[3], 0x10))
			{
				if (Status == Macro.S75)
					return 13;
				if (Status == Macro.S76)
					return 141;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B0E[3], 0x10))
			{
				if (Status == Macro.S75)
					return 14;
				if (Status == Macro.S76)
					return 142;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B0F[3], 0x10))
			{
				if (Status == Macro.S75)
					return 15;
				if (Status == Macro.S76)
					return 143;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B10[3], 0x10))
			{
				if (Status == Macro.S75)
					return 16;
				if (Status == Macro.S76)
					return 144;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B11[3], 0x10))
			{
				if (Status == Macro.S75)
					return 17;
				if (Status == Macro.S76)
					return 145;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B12[3], 0x10))
			{
				if (Status == Macro.S75)
					return 18;
				if (Status == Macro.S76)
					return 146;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B13[3], 0x10))
			{
				if (Status == Macro.S75)
					return 19;
				if (Status == Macro.S76)
					return 147;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B14[3], 0x10))
			{
				if (Status == Macro.S75)
					return 20;
				if (Status == Macro.S76)
					return 148;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B15[3], 0x10))
			{
				if (Status == Macro.S75)
					return 21;
				if (Status == Macro.S76)
					return 149;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B16[3], 0x10))
			{
				if (Status == Macro.S75)
					return 22;
				if (Status == Macro.S76)
					return 150;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B17[3], 0x10))
			{
				if (Status == Macro.S75)
					return 23;
				if (Status == Macro.S76)
					return 151;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B18[3], 0x10))
			{
				if (Status == Macro.S75)
					return 24;
				if (Status == Macro.S76)
					return 152;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B19[3], 0x10))
			{
				if (Status == Macro.S75)
					return 25;
				if (Status == Macro.S76)
					return 153;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B1A[3], 0x10))
			{
				if (Status == Macro.S75)
					return 26;
				if (Status == Macro.S76)
					return 154;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B1B[3], 0x10))
			{
				if (Status == Macro.S75)
					return 27;
				if (Status == Macro.S76)
					return 155;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B1C[3], 0x10))
			{
				if (Status == Macro.S75)
					return 28;
				if (Status == Macro.S76)
					return 156;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B1D[3], 0x10))
			{
				if (Status == Macro.S75)
					return 29;
				if (Status == Macro.S76)
					return 157;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B1E[3], 0x10))
			{
				if (Status == Macro.S75)
					return 30;
				if (Status == Macro.S76)
					return 158;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B1F[3], 0x10))
			{
				if (Status == Macro.S75)
					return 31;
				if (Status == Macro.S76)
					return 159;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B20[3], 0x10))
			{
				if (Status == Macro.S75)
					return 32;
				if (Status == Macro.S76)
					return 160;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B21[3], 0x10))
			{
				if (Status == Macro.S75)
					return 33;
				if (Status == Macro.S76)
					return 161;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B22[3], 0x10))
			{
				if (Status == Macro.S75)
					return 34;
				if (Status == Macro.S76)
					return 162;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B23[3], 0x10))
			{
				if (Status == Macro.S75)
					return 35;
				if (Status == Macro.S76)
					return 163;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B24[3], 0x10))
			{
				if (Status == Macro.S75)
					return 36;
				if (Status == Macro.S76)
					return 164;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B25[3], 0x10))
			{
				if (Status == Macro.S75)
					return 37;
				if (Status == Macro.S76)
					return 165;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B26[3], 0x10))
			{
				if (Status == Macro.S75)
					return 38;
				if (Status == Macro.S76)
					return 166;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B27[3], 0x10))
			{
				if (Status == Macro.S75)
					return 39;
				if (Status == Macro.S76)
					return 167;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B28[3], 0x10) && Key == Macro.B28[0])
			{
				// Every test before this one reparses its own array's hex string, so reaching this
				// row has already cost dozens of Convert.ToInt32 calls. The cost grows with a
				// row's position, since nothing is parsed once and kept.
				if (Status == Macro.S75)
					return 40;
				if (Status == Macro.S76)
					return 168;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B29[3], 0x10))
			{
				if (Status == Macro.S75)
					return 41;
				if (Status == Macro.S76)
					return 169;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B2A[3], 0x10))
			{
				if (Status == Macro.S75)
					return 42;
				if (Status == Macro.S76)
					return 170;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B2B[3], 0x10))
			{
				if (Status == Macro.S75)
					return 43;
				if (Status == Macro.S76)
					return 171;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B2C[3], 0x10))
			{
				if (Status == Macro.S75)
					return 44;
				if (Status == Macro.S76)
					return 172;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B2D[3], 0x10))
			{
				if (Status == Macro.S75)
					return 45;
				if (Status == Macro.S76)
					return 173;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B2E[3], 0x10))
			{
				if (Status == Macro.S75)
					return 46;
				if (Status == Macro.S76)
					return 174;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B2F[3], 0x10))
			{
				if (Status == Macro.S75)
					return 47;
				if (Status == Macro.S76)
					return 175;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B30[3], 0x10))
			{
				if (Status == Macro.S75)
					return 48;
				if (Status == Macro.S76)
					return 176;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B31[3], 0x10))
			{
				if (Status == Macro.S75)
					return 49;
				if (Status == Macro.S76)
					return 177;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B33[3], 0x10))
			{
				if (Status == Macro.S75)
					return 51;
				if (Status == Macro.S76)
					return 179;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B34[3], 0x10))
			{
				if (Status == Macro.S75)
					return 52;
				if (Status == Macro.S76)
					return 180;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B35[3], 0x10))
			{
				if (Status == Macro.S75)
					return 53;
				if (Status == Macro.S76)
					return 181;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B36[3], 0x10))
			{
				if (Status == Macro.S75)
					return 54;
				if (Status == Macro.S76)
					return 182;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B37[3], 0x10))
			{
				if (Status == Macro.S75)
					return 55;
				if (Status == Macro.S76)
					return 183;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B38[3], 0x10) && Key == Macro.B38[0])
			{
				// Unlike its neighbours, this row also requires Key to equal B38[0]. When only the
				// scan code fits, the search continues to B39 and later rows instead of returning
				// here.
				if (Status == Macro.S75)
					return 56;
				if (Status == Macro.S76)
					return 184;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B39[3], 0x10))
			{
				if (Status == Macro.S75)
					return 57;
				if (Status == Macro.S76)
					return 185;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B3A[3], 0x10))
			{
				if (Status == Macro.S75)
					return 58;
				if (Status == Macro.S76)
					return 186;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B3B[3], 0x10))
			{
				if (Status == Macro.S75)
					return 59;
				if (Status == Macro.S76)
					return 187;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B3C[3], 0x10))
			{
				if (Status == Macro.S75)
					return 60;
				if (Status == Macro.S76)
					return 188;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B3D[3], 0x10))
			{
				if (Status == Macro.S75)
					return 61;
				if (Status == Macro.S76)
					return 189;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B3E[3], 0x10))
			{
				if (Status == Macro.S75)
					return 62;
				if (Status == Macro.S76)
					return 190;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B3F[3], 0x10))
			{
				if (Status == Macro.S75)
					return 63;
				if (Status == Macro.S76)
					return 191;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B40[3], 0x10))
			{
				if (Status == Macro.S75)
					return 64;
				if (Status == Macro.S76)
					return 192;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B41[3], 0x10))
			{
				if (Status == Macro.S75)
					return 65;
				if (Status == Macro.S76)
					return 193;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B42[3], 0x10))
			{
				if (Status == Macro.S75)
					return 66;
				if (Status == Macro.S76)
					return 194;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B43[3], 0x10))
			{
				if (Status == Macro.S75)
					return 67;
				if (Status == Macro.S76)
					return 195;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B44[3], 0x10))
			{
				if (Status == Macro.S75)
					return 68;
				if (Status == Macro.S76)
					return 196;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B45[3], 0x10))
			{
				if (Status == Macro.S75)
					return 69;
				if (Status == Macro.S76)
					return 197;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B46[3], 0x10) && Key == Macro.B46[0])
			{
				// This is another name-checked row inside the scan-code-only run, as are B48 and
				// B4C below. Each one lets an input with the same scan code but a different Key
				// fall through to the rows after it.
				if (Status == Macro.S75)
					return 70;
				if (Status == Macro.S76)
					return 198;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B47[3], 0x10))
			{
				if (Status == Macro.S75)
					return 71;
				if (Status == Macro.S76)
					return 199;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B48[3], 0x10) && Key == Macro.B48[0])
			{
				// Example: a ScanCode equal to B48's value with Status S76 returns 200 (72 + 128)
				// only if Key also equals B48[0]. Otherwise B49 and the later rows are tested.
				if (Status == Macro.S75)
					return 72;
				if (Status == Macro.S76)
					return 200;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B49[3], 0x10))
			{
				if (Status == Macro.S75)
					return 73;
				if (Status == Macro.S76)
					return 201;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B4A[3], 0x10))
			{
				if (Status == Macro.S75)
					return 74;
				if (Status == Macro.S76)
					return 202;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B4B[3], 0x10))
			{
				if (Status == Macro.S75)
					return 75;
				if (Status == Macro.S76)
					return 203;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B4C[3], 0x10) && Key == Macro.B4C[0])
			{
				// If Key matches here but Status is neither S75 nor S76, the result is 0. That
				// stays true even when a later scan-code-only row carries the same scan code.
				if (Status == Macro.S75)
					return 76;
				if (Status == Macro.S76)
					return 204;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B4D[3], 0x10))
			{
				if (Status == Macro.S75)
					return 77;
				if (Status == Macro.S76)
					return 205;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B4E[3], 0x10))
			{
				if (Status == Macro.S75)
					return 78;
				if (Status == Macro.S76)
					return 206;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B4F[3], 0x10))
			{
				if (Status == Macro.S75)
					return 79;
				if (Status == Macro.S76)
					return 207;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B50[3], 0x10))
			{
				if (Status == Macro.S75)
					return 80;
				if (Status == Macro.S76)
					return 208;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B51[3], 0x10))
			{
				if (Status == Macro.S75)
					return 81;
				if (Status == Macro.S76)
					return 209;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B52[3], 0x10))
			{
				if (Status == Macro.S75)
					return 82;
				if (Status == Macro.S76)
					return 210;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B53[3], 0x10))
			{
				if (Status == Macro.S75)
					return 83;
				if (Status == Macro.S76)
					return 211;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B54[3], 0x10))
			{
				if (Status == Macro.S75)
					return 84;
				if (Status == Macro.S76)
					return 212;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B55[3], 0x10))
			{
				if (Status == Macro.S75)
					return 85;
				if (Status == Macro.S76)
					return 213;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B56[3], 0x10))
			{
				if (Status == Macro.S75)
					return 86;
				if (Status == Macro.S76)
					return 214;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B57[3], 0x10))
			{
				if (Status == Macro.S75)
					return 87;
				if (Status == Macro.S76)
					return 215;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B58[3], 0x10))
			{
				if (Status == Macro.S75)
					return 88;
				if (Status == Macro.S76)
					return 216;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B63[3], 0x10))
			{
				// B63 to B65 continue the scan-code-only pattern after B58, with press values 99
				// to 101 and release values 227 to 229. Press values 89 to 98 are returned by the
				// name-checked rows near the top.
				if (Status == Macro.S75)
					return 99;
				if (Status == Macro.S76)
					return 227;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B64[3], 0x10))
			{
				if (Status == Macro.S75)
					return 100;
				if (Status == Macro.S76)
					return 228;
			}
			else if (ScanCode == Convert.ToInt32(Macro.B65[3], 0x10))
			{
				if (Status == Macro.S75)
					return 101;
				if (Status == Macro.S76)
					return 229;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE01[3], 0x10) && Key == Macro.BE01[0])
			{
				// The BE01 to BE71 rows all check Key as well as the scan code. They return 112 to
				// 119 when pressed and 240 to 247 when released. If several of them share one scan
				// code, Key alone chooses among them, and the first row whose name matches wins.
				if (Status == Macro.S75)
					return 112;
				if (Status == Macro.S76)
					return 240;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE11[3], 0x10) && Key == Macro.BE11[0])
			{
				if (Status == Macro.S75)
					return 113;
				if (Status == Macro.S76)
					return 241;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE21[3], 0x10) && Key == Macro.BE21[0])
			{
				if (Status == Macro.S75)
					return 114;
				if (Status == Macro.S76)
					return 242;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE31[3], 0x10) && Key == Macro.BE31[0])
			{
				if (Status == Macro.S75)
					return 115;
				if (Status == Macro.S76)
					return 243;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE41[3], 0x10) && Key == Macro.BE41[0])
			{
				if (Status == Macro.S75)
					return 116;
				if (Status == Macro.S76)
					return 244;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE51[3], 0x10) && Key == Macro.BE51[0])
			{
				// As in the rows around it, a Key that differs from BE51[0] skips this row
				// entirely, so a name mismatch here can still end in a later row's result.
				if (Status == Macro.S75)
					return 117;
				if (Status == Macro.S76)
					return 245;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE61[3], 0x10) && Key == Macro.BE61[0])
			{
				if (Status == Macro.S75)
					return 118;
				if (Status == Macro.S76)
					return 246;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BE71[3], 0x10) && Key == Macro.BE71[0])
			{
				if (Status == Macro.S75)
					return 119;
				if (Status == Macro.S76)
					return 247;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BFF3[3], 0x10))
			{
				// BFF3 to BFF7 go back to matching on scan code alone. Their press values run from
				// 120 to 124 and their release values from 248 to 252, again press + 128.
				if (Status == Macro.S75)
					return 120;
				if (Status == Macro.S76)
					return 248;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BFF4[3], 0x10))
			{
				if (Status == Macro.S75)
					return 121;
				if (Status == Macro.S76)
					return 249;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BFF5[3], 0x10))
			{
				if (Status == Macro.S75)
					return 122;
				if (Status == Macro.S76)
					return 250;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BFF6[3], 0x10))
			{
				if (Status == Macro.S75)
					return 123;
				if (Status == Macro.S76)
					return 251;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BFF7[3], 0x10))
			{
				if (Status == Macro.S75)
					return 124;
				if (Status == Macro.S76)
					return 252;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BFF1[3], 0x10))
			{
				// This row ignores the press/release distinction: S75 and S76 both give 126
				// (0x7E). Any other Status still falls through to return 0.
				if (Status == Macro.S76 || Status == Macro.S75)
					return 126;
			}
			else if (ScanCode == Convert.ToInt32(Macro.BFF2[3], 0x10))
			{
				// BFF2 likewise returns one value for both statuses. That value is 254, which is
				// 126 + 128, so the bit-7 pair for this code is split across two rows chosen by
				// scan code rather than by Status.
				if (Status == Macro.S76 || Status == Macro.S75)
					return 254;
			}
			// Reached in two cases. Either no row's scan code fits (together with its name, where
			// the row checks one), or the first fitting row saw a Status other than S75 and S76.
			// The result is the same in both cases, so a caller cannot tell them apart.
			return 0;
		}
	}
}
